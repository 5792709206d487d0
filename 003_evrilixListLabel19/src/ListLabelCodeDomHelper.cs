/*
 * Builds CodeDom statements that rebuild a List & Label object tree as source code; DomItem and
 * DomCollectionBase call these helpers while walking their properties and subitems. The only state
 * they share is the caller's objectNames Hashtable, which maps each generated variable name to an
 * object id, so later names and lookups depend on what earlier calls registered. For each
 * collection item the caller first picks a name with GetObjectName, then emits a declaration from
 * DeclareVariables, then lets the item emit its property assignments through WriteValue. AddOption
 * brackets a whole generation run with statements that switch an option on and back off.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.CodeDom;
using evrilix.ListLabel19.Dom;
using evrilix.ListLabel19;
namespace evrilix.ListLabel19
{
    internal static class ListLabelCodeDomHelper
    {
        internal static void AddOption(CodeMemberMethod method, string prefix, string key, string value)
        {
            // The key is emitted as the bare identifier text, such as
            // LlOption.NoAutoPropertyCorrection, and the value as a raw snippet, so "1" is written
            // unquoted.
            CodeExpression[] ParentCoreValues = {
                                                    new CodeArgumentReferenceExpression(key),
                                                    new CodeSnippetExpression(value)
                                                };
            // Produces a statement of the form prefix.ParentComponent.Core.LlSetOption(key,
            // value).
            CodeMethodInvokeExpression addOptionExpression = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(prefix + ".ParentComponent.Core"), "LlSetOption", ParentCoreValues);
            method.Statements.Add(addOptionExpression);
        }

        internal static object GetObjectNameFromID(ref Hashtable ht, object objectID)
        {
            Object akey = null;
            // Reverse lookup by comparing the values as strings; it returns null when no entry
            // matches. Every object that is not an ObjectBase is stored with id -1, so an id
            // shared by several names gives whichever key the Hashtable enumerates first.
            foreach (DictionaryEntry de in ht)
            {
                if (objectID.ToString() == de.Value.ToString())
                {
                    akey = de.Key;
                    break;
                }
            }
            return akey;
        }

        internal static void WriteLinkToMethod(CodeMemberMethod method, object parentObjectName, object linkToObjectName, int linkMode)
        {
            CodeExpression[] vLinkToMethodParameters = {
                                                           new CodeVariableReferenceExpression(linkToObjectName.ToString()),
                                                           new CodePrimitiveExpression(linkMode)
                                                       };
            CodeMethodInvokeExpression linkToMethodExpression = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(parentObjectName.ToString()), "LinkTo", vLinkToMethodParameters);
            method.Statements.Add(linkToMethodExpression);
        }

        /// <summary>
        /// Builds a variable name from the last dotted segment of obj.ToString(), for example
        /// "evrilix.X.Dom.ObjectText" becomes "objObjectText".
        /// </summary>
        internal static string GetObjectName(object obj, ref Hashtable objectNames, bool CreateNewObjectName)
        {
            if (objectNames == null) { objectNames = new Hashtable(); }
            // Stays -1 unless the object is both a DomItem and an ObjectBase.
            int rootobjectid = -1;
            ObjectBase rootobject;
            if (obj is DomItem && obj is ObjectBase)
            {
                rootobject = (ObjectBase)obj;
                if (rootobject != null)
                {
                    rootobjectid = rootobject.Id;
                }
            }

            string objname = obj.ToString();
            // When there is no dot, LastIndexOf returns -1, so pos is 0 and the whole string is
            // used.
            int pos = objname.LastIndexOf(".") + 1;
            Object ObjShortName = "obj" + objname.Substring(pos, objname.Length - pos);

            if (CreateNewObjectName)
            {
                if (objectNames.ContainsKey(ObjShortName))
                {
                    int counter = 1;
                    // Counts every existing key that contains the short name, starting from 1.
                    // With objObjectText and objObjectText2 registered, counter reaches 3 and the
                    // new name becomes objObjectText3.
                    foreach (DictionaryEntry de in objectNames)
                    {
                        if (de.Key.ToString().IndexOf(ObjShortName.ToString()) != -1)
                        {
                            counter++;
                        }
                    }
                    ObjShortName = ObjShortName + counter.ToString();
                }
                // Hashtable.Add throws on a duplicate key. When CreateNewObjectName is false the
                // name is returned without being registered.
                objectNames.Add(ObjShortName, rootobjectid);
            }
            return ObjShortName.ToString();
        }
        internal static bool WriteValue(CodeMemberMethod mtd, PropertyInfo p, object value, string objectname)
        {
            // Returning false tells the caller that no assignment was emitted.
            if (p.CanRead == false) { return false; }
            if (value == null) { return false; }

            int GuardExceptionValue;
            if (p.PropertyType.FullName.IndexOf("LlProjectParameterFlag") > 0)
            {
                try
                {
                    GuardExceptionValue = System.Convert.ToInt32(value);
                    // Values of LlProjectParameterFlag properties with bit 4 set are skipped. A
                    // value that cannot be converted is written normally.
                    if ((GuardExceptionValue & 4) == 4) { return false; }
                }
                catch (FormatException) { }
            }
            string PropertyName = p.Name;
            CodePropertyReferenceExpression prope = new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(objectname.ToString()), PropertyName);

            CodeAssignStatement so = null;
            if (value.GetType().BaseType.FullName == "System.Enum")
            {
                CodeFieldReferenceExpression fieldExpression = null;
                CodeExpression fieldSequenceExpression = null;

                CodeTypeReferenceExpression refexpress = new CodeTypeReferenceExpression(value.GetType().FullName);
                // A flags value prints as a comma-separated list, so "A, B" becomes Type.A |
                // Type.B, built up as a left-nested OR chain.
                foreach (String str in value.ToString().Split(','))
                {
                    fieldExpression = new CodeFieldReferenceExpression(refexpress, "" + str.Trim());

                    if (fieldSequenceExpression == null)
                    {
                        fieldSequenceExpression = fieldExpression;
                    }
                    else
                    {
                        fieldSequenceExpression = new CodeBinaryOperatorExpression(fieldSequenceExpression, CodeBinaryOperatorType.BitwiseOr, fieldExpression);
                    }
                }

                so = new CodeAssignStatement(prope, fieldSequenceExpression);
            }
            else if (p.PropertyType.FullName == "System.Drawing.Color")
            {
                Color c = (Color)value;
                // The color is emitted as its packed ARGB integer inside a FromArgb call.
                int k = c.ToArgb();
                so = new CodeAssignStatement(prope, new CodeSnippetExpression(string.Format("System.Drawing.Color.FromArgb({0})", k)));
            }
            else
            {
                so = new CodeAssignStatement(prope, new CodePrimitiveExpression(value));
            }

            mtd.Statements.Add(so);
            return true;
        }

        internal static bool WriteValue(CodeMemberMethod mtd, CodeExpression right, CodeExpression left)
        {
            if (right == null) { return false; }
            if (left == null) { return false; }
            // The first parameter becomes the assignment target and the second its assigned value,
            // whatever their names say.
            CodeAssignStatement so = new CodeAssignStatement(right, left);
            mtd.Statements.Add(so);
            return true;
        }

        internal static CodeVariableDeclarationStatement DeclareVariables(string DataType, string Name, string proName, CodeExpressionCollection collection)
        {
            CodeTypeReference cdt = new CodeTypeReference(DataType);
            CodeVariableDeclarationStatement cvds = new CodeVariableDeclarationStatement(cdt, Name);
            // This reference has no target object, so proName is written as bare text. That lets a
            // caller pass "name,prefix" to emit two constructor arguments in one go.
            CodePropertyReferenceExpression cpr = new CodePropertyReferenceExpression();
            CodeObjectCreateExpression coce = new CodeObjectCreateExpression(cdt, cpr);
            cpr.PropertyName = proName;
            // Any expressions in the collection follow the proName argument, in their original
            // order.
            if (collection != null)
            {
                foreach (CodeExpression cdx in collection)
                {
                    coce.Parameters.Add(cdx);
                }
            }
            coce.CreateType = cdt;
            cvds.InitExpression = coce;
            return cvds;
        }

        internal static CodeVariableDeclarationStatement DeclareVariables(string DataType, string Name, CodeExpressionCollection collection)
        {
            CodeTypeReference cdt = new CodeTypeReference(DataType);
            CodeVariableDeclarationStatement cvds = new CodeVariableDeclarationStatement(cdt, Name);
            // Unlike the overload above, there is no leading text argument. The constructor
            // receives only the collection's expressions, such as the chart or gauge type followed
            // by the prefix snippet.
            CodeObjectCreateExpression coce = new CodeObjectCreateExpression(cdt, new CodeExpression[] { });
            if (collection != null)
            {
                foreach (CodeExpression cdx in collection)
                {
                    coce.Parameters.Add(cdx);
                }
            }
            coce.CreateType = cdt;
            cvds.InitExpression = coce;
            return cvds;
        }
    }
}
