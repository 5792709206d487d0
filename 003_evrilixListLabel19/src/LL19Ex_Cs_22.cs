/*
 * Defines the exception hierarchy for the List & Label wrapper. ListLabelException is the common
 * base. Each derived class stands for one negative native return code or for a wrapper-level
 * condition. LLException.CheckReturn passes non-negative results straight back. For a negative
 * code it fetches the error text with LlCore.LlGetErrortext and throws the matching class with
 * that text. It returns -998 and -996 as warnings instead of throwing, and turns any unmatched
 * code into LL_General_Exception. Every class here is serializable and forwards its four
 * constructors to the base, so a catch of ListLabelException covers all of them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
#pragma warning disable 1591
namespace evrilix.ListLabel19
{
	/// <summary>
	/// Base exception for all List &amp; Label exceptions.
	/// </summary>
	[Serializable()]
	public class ListLabelException : System.Exception
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ListLabelException() : base() { ; }
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Exception message</param>
		public ListLabelException(String message) : base(message) { ; }
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Exception message</param>
		/// <param name="innerException">Inner exception</param>
		public ListLabelException(String message, Exception innerException) : base(message, innerException) { ; }
		/// <summary>
		/// Constructor for serialization.
		/// </summary>
		protected ListLabelException(SerializationInfo info, StreamingContext context) : base(info, context) { ; }

		/// <summary>
		/// Gets an Object that references serialized data.
		/// </summary>
		/// <param name="info">Contains serialized object data and provides an extensible mechanism for the 
		/// formatter to save object data.</param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The custom entries are written before the base call. SerializationInfo.AddValue
			// throws when a name is added twice, so these keys must stay distinct from the names
			// the base method writes.
			info.AddValue("ErrorMessage", this.Message);
			// StackTrace is null for an exception that was created but never thrown. In that case
			// only the message entry is added.
			if (this.StackTrace != null)
				info.AddValue("StackTrace", this.StackTrace.ToString());
			// The base call stores the standard exception state. When the object is rebuilt, the
			// protected serialization constructor passes that state back to System.Exception.
			base.GetObjectData(info, context);
		}
	}

	/// <summary>
	/// LL Exception: no parent component assigned to host component.
	/// </summary>
	[Serializable()]
	public class NoParentComponentException : ListLabelException
	{
		/// <summary>
		/// No case in CheckReturn creates this type. Its message is whatever the throwing code
		/// passes, or the framework default when the parameterless constructor is used.
		/// </summary>
		public NoParentComponentException() : base() { ; }
		public NoParentComponentException(String message) : base(message) { ; }
		public NoParentComponentException(String message, Exception innerException) : base(message, innerException) { ; }
		/// <summary>
		/// Deserializing a [Serializable] exception looks up this (SerializationInfo,
		/// StreamingContext) constructor, so each derived class repeats it and chains it to the
		/// base one.
		/// </summary>
		protected NoParentComponentException(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -1, JOb handle wrong
    /// </summary>
	[Serializable()]
	public class LL_Bad_JobHandle_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -1. It passes the text from LlGetErrortext to the one-string
		/// constructor, so Message holds the engine's own description.
		/// </summary>
		public LL_Bad_JobHandle_Exception() : base() { ; }
		public LL_Bad_JobHandle_Exception(String message) : base(message) { ; }
		public LL_Bad_JobHandle_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		/// <summary>
		/// Only the formatter reaches this constructor. It simply hands the stored data to
		/// ListLabelException.
		/// </summary>
		protected LL_Bad_JobHandle_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -2 (a task is in progress)
    /// </summary>
	[Serializable()]
	public class LL_Task_Active_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn raises this for -2. Like every mapped class, it is built with the
		/// single-message constructor and never receives an inner exception from that path.
		/// </summary>
		public LL_Task_Active_Exception() : base() { ; }
		public LL_Task_Active_Exception(String message) : base(message) { ; }
		public LL_Task_Active_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Task_Active_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -3 (wrong object type)
    /// </summary>
	[Serializable()]
	public class LL_Bad_Objecttype_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown by CheckReturn for -3, carrying the engine text for that code as its message.
		/// </summary>
		public LL_Bad_Objecttype_Exception() : base() { ; }
		public LL_Bad_Objecttype_Exception(String message) : base(message) { ; }
		public LL_Bad_Objecttype_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Bad_Objecttype_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -4 (print job error)
    /// </summary>
	[Serializable()]
	public class LL_Printing_Job_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -4. Callers that need the code itself get only the type,
		/// because the numeric value is not stored on the exception.
		/// </summary>
		public LL_Printing_Job_Exception() : base() { ; }
		public LL_Printing_Job_Exception(String message) : base(message) { ; }
		public LL_Printing_Job_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Printing_Job_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -5 (no box)
    /// </summary>
    [Serializable()]
	public class LL_No_Box_Exception : ListLabelException
	{
		/// <summary>
		/// Created by CheckReturn for -5 with the looked-up error text.
		/// </summary>
		public LL_No_Box_Exception() : base() { ; }
		public LL_No_Box_Exception(String message) : base(message) { ; }
		public LL_No_Box_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_Box_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -6 (already printing)
    /// </summary>
    [Serializable()]
	public class LL_Already_Printing_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -6. The switch lists each code at most once, so each code
		/// maps to exactly one class.
		/// </summary>
		public LL_Already_Printing_Exception() : base() { ; }
		public LL_Already_Printing_Exception(String message) : base(message) { ; }
		public LL_Already_Printing_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Already_Printing_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -7 (not printing)
    /// </summary>
    [Serializable()]
	public class LL_Not_Yet_Printing_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -7 by CheckReturn. It is the last code in the first unbroken run, -1 to -7.
		/// </summary>
		public LL_Not_Yet_Printing_Exception() : base() { ; }
		public LL_Not_Yet_Printing_Exception(String message) : base(message) { ; }
		public LL_Not_Yet_Printing_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Not_Yet_Printing_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -10 (no project)
    /// </summary>
    [Serializable()]
	public class LL_No_Project_Exception : ListLabelException
	{
		/// <summary>
		/// Used for -10. The codes -8 and -9 have no class and no case, so CheckReturn reports them
		/// as LL_General_Exception.
		/// </summary>
		public LL_No_Project_Exception() : base() { ; }
		public LL_No_Project_Exception(String message) : base(message) { ; }
		public LL_No_Project_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_Project_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -11 (no printer)
    /// </summary>
    [Serializable()]
	public class LL_No_Printer_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -11 with the text from LlGetErrortext.
		/// </summary>
		public LL_No_Printer_Exception() : base() { ; }
		public LL_No_Printer_Exception(String message) : base(message) { ; }
		public LL_No_Printer_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_Printer_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -12 (printing)
    /// </summary>
    [Serializable()]
	public class LL_Printing_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown for -12. It is a separate type from the -4 and -6 printing-related classes, so
		/// each must be caught individually or through the base.
		/// </summary>
		public LL_Printing_Exception() : base() { ; }
		public LL_Printing_Exception(String message) : base(message) { ; }
		public LL_Printing_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Printing_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -13 (exporting)
    /// </summary>
    [Serializable()]
	public class LL_Exporting_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn maps -13 to this class.
		/// </summary>
		public LL_Exporting_Exception() : base() { ; }
		public LL_Exporting_Exception(String message) : base(message) { ; }
		public LL_Exporting_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Exporting_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -14 (needs vb)
    /// </summary>
    [Serializable()]
	public class LL_Needs_VB_Exception : ListLabelException
	{
		/// <summary>
		/// Created for -14 by CheckReturn, using the engine's message text.
		/// </summary>
		public LL_Needs_VB_Exception() : base() { ; }
		public LL_Needs_VB_Exception(String message) : base(message) { ; }
		public LL_Needs_VB_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Needs_VB_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -15 (bad printer)
    /// </summary>
    [Serializable()]
	public class LL_Bad_Printer_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -15.
		/// </summary>
		public LL_Bad_Printer_Exception() : base() { ; }
		public LL_Bad_Printer_Exception(String message) : base(message) { ; }
		public LL_Bad_Printer_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Bad_Printer_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -16 (no preview mode)
    /// </summary>
    [Serializable()]
	public class LL_No_PreviewMode_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -16 with the looked-up message.
		/// </summary>
		public LL_No_PreviewMode_Exception() : base() { ; }
		public LL_No_PreviewMode_Exception(String message) : base(message) { ; }
		public LL_No_PreviewMode_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_PreviewMode_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -17 (no preview files)
    /// </summary>
    [Serializable()]
	public class LL_No_PreviewFiles_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -17.
		/// </summary>
		public LL_No_PreviewFiles_Exception() : base() { ; }
		public LL_No_PreviewFiles_Exception(String message) : base(message) { ; }
		public LL_No_PreviewFiles_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_PreviewFiles_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -18 (parameter)
    /// </summary>
    [Serializable()]
	public class LL_Parameter_Exception : ListLabelException
	{
		/// <summary>
		/// Used by CheckReturn for -18. Because it derives from ListLabelException and not
		/// ArgumentException, a catch of ArgumentException does not catch it.
		/// </summary>
		public LL_Parameter_Exception() : base() { ; }
		public LL_Parameter_Exception(String message) : base(message) { ; }
		public LL_Parameter_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Parameter_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -19 (bad expression)
    /// </summary>
    [Serializable()]
	public class LL_Bad_Expression_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown for -19. It is a different type from the -20 and -23 expression classes.
		/// </summary>
		public LL_Bad_Expression_Exception() : base() { ; }
		public LL_Bad_Expression_Exception(String message) : base(message) { ; }
		public LL_Bad_Expression_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Bad_Expression_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -20 (bad expr mode)
    /// </summary>
    [Serializable()]
	public class LL_Bad_ExprMode_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn maps -20 here.
		/// </summary>
		public LL_Bad_ExprMode_Exception() : base() { ; }
		public LL_Bad_ExprMode_Exception(String message) : base(message) { ; }
		public LL_Bad_ExprMode_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Bad_ExprMode_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -22 (cfg not found)
    /// </summary>
    [Serializable()]
	public class LL_CfgNotFound_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -22. Code -21 has no case and falls through to LL_General_Exception.
		/// </summary>
		public LL_CfgNotFound_Exception() : base() { ; }
		public LL_CfgNotFound_Exception(String message) : base(message) { ; }
		public LL_CfgNotFound_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_CfgNotFound_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -23 (expression)
    /// </summary>
    [Serializable()]
	public class LL_Expression_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -23.
		/// </summary>
		public LL_Expression_Exception() : base() { ; }
		public LL_Expression_Exception(String message) : base(message) { ; }
		public LL_Expression_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Expression_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -24 (cfg bad file)
    /// </summary>
    [Serializable()]
	public class LL_CfgBadFile_Exception : ListLabelException
	{
		/// <summary>
		/// Created for -24 with the engine text.
		/// </summary>
		public LL_CfgBadFile_Exception() : base() { ; }
		public LL_CfgBadFile_Exception(String message) : base(message) { ; }
		public LL_CfgBadFile_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_CfgBadFile_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -25 (bad job name)
    /// </summary>
    [Serializable()]
	public class LL_BadJobName_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -25.
		/// </summary>
		public LL_BadJobName_Exception() : base() { ; }
		public LL_BadJobName_Exception(String message) : base(message) { ; }
		public LL_BadJobName_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_BadJobName_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -27 (unknown object)
    /// </summary>
    [Serializable()]
	public class LL_UnknownObject_Exception : ListLabelException
	{
		/// <summary>
		/// Used for -27. Code -26 has no case and becomes LL_General_Exception.
		/// </summary>
		public LL_UnknownObject_Exception() : base() { ; }
		public LL_UnknownObject_Exception(String message) : base(message) { ; }
		public LL_UnknownObject_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_UnknownObject_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -28 (no table object)
    /// </summary>
    [Serializable()]
	public class LL_No_TableObject_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -28.
		/// </summary>
		public LL_No_TableObject_Exception() : base() { ; }
		public LL_No_TableObject_Exception(String message) : base(message) { ; }
		public LL_No_TableObject_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_TableObject_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -29 (no object)
    /// </summary>
    [Serializable()]
	public class LL_No_Object_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -29 with the text returned by LlGetErrortext.
		/// </summary>
		public LL_No_Object_Exception() : base() { ; }
		public LL_No_Object_Exception(String message) : base(message) { ; }
		public LL_No_Object_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_Object_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -30 (no text object)
    /// </summary>
    [Serializable()]
	public class LL_No_TextObject_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn maps -30 to this class.
		/// </summary>
		public LL_No_TextObject_Exception() : base() { ; }
		public LL_No_TextObject_Exception(String message) : base(message) { ; }
		public LL_No_TextObject_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_TextObject_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -31 (unknown)
    /// </summary>
    [Serializable()]
	public class LL_Unknown_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown for -31 specifically. It is distinct from the LL_General_Exception fallback that
		/// CheckReturn uses for codes with no case.
		/// </summary>
		public LL_Unknown_Exception() : base() { ; }
		public LL_Unknown_Exception(String message) : base(message) { ; }
		public LL_Unknown_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Unknown_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -32 (bad mode)
    /// </summary>
    [Serializable()]
	public class LL_Bad_Mode_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -32.
		/// </summary>
		public LL_Bad_Mode_Exception() : base() { ; }
		public LL_Bad_Mode_Exception(String message) : base(message) { ; }
		public LL_Bad_Mode_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Bad_Mode_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -33 (cfg bad mode)
    /// </summary>
    [Serializable()]
	public class LL_CfgBadMode_Exception : ListLabelException
	{
		/// <summary>
		/// Created for -33. It sits alongside the other configuration classes for -22, -24, -38,
		/// -39 and -60.
		/// </summary>
		public LL_CfgBadMode_Exception() : base() { ; }
		public LL_CfgBadMode_Exception(String message) : base(message) { ; }
		public LL_CfgBadMode_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_CfgBadMode_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -34 (only with one table)
    /// </summary>
    [Serializable()]
	public class LL_OnlyWithOneTable_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -34.
		/// </summary>
		public LL_OnlyWithOneTable_Exception() : base() { ; }
		public LL_OnlyWithOneTable_Exception(String message) : base(message) { ; }
		public LL_OnlyWithOneTable_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_OnlyWithOneTable_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -35 (unknown variable)
    /// </summary>
    [Serializable()]
	public class LL_UnknownVariable_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -35 with the engine message.
		/// </summary>
		public LL_UnknownVariable_Exception() : base() { ; }
		public LL_UnknownVariable_Exception(String message) : base(message) { ; }
		public LL_UnknownVariable_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_UnknownVariable_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -36 (unknown field)
    /// </summary>
    [Serializable()]
	public class LL_UnknownField_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn maps -36 here.
		/// </summary>
		public LL_UnknownField_Exception() : base() { ; }
		public LL_UnknownField_Exception(String message) : base(message) { ; }
		public LL_UnknownField_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_UnknownField_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -37 (unknown sort order)
    /// </summary>
    [Serializable()]
	public class LL_UnknownSortOrder_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown for -37 by CheckReturn.
		/// </summary>
		public LL_UnknownSortOrder_Exception() : base() { ; }
		public LL_UnknownSortOrder_Exception(String message) : base(message) { ; }
		public LL_UnknownSortOrder_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_UnknownSortOrder_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -38 (no printer cfg)
    /// </summary>
    [Serializable()]
	public class LL_NoPrinterCfg_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -38.
		/// </summary>
		public LL_NoPrinterCfg_Exception() : base() { ; }
		public LL_NoPrinterCfg_Exception(String message) : base(message) { ; }
		public LL_NoPrinterCfg_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_NoPrinterCfg_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -39 (save printer cfg)
    /// </summary>
    [Serializable()]
	public class LL_SavePrinterCfg_Exception : ListLabelException
	{
		/// <summary>
		/// Used for -39 with the looked-up text.
		/// </summary>
		public LL_SavePrinterCfg_Exception() : base() { ; }
		public LL_SavePrinterCfg_Exception(String message) : base(message) { ; }
		public LL_SavePrinterCfg_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_SavePrinterCfg_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -40 (reserved)
    /// </summary>
    [Serializable()]
	public class LL_Reserved_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -40, the same way it handles any other mapped code.
		/// </summary>
		public LL_Reserved_Exception() : base() { ; }
		public LL_Reserved_Exception(String message) : base(message) { ; }
		public LL_Reserved_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Reserved_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -41 (no valid pages)
    /// </summary>
    [Serializable()]
	public class LL_NoValidPages_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -41.
		/// </summary>
		public LL_NoValidPages_Exception() : base() { ; }
		public LL_NoValidPages_Exception(String message) : base(message) { ; }
		public LL_NoValidPages_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_NoValidPages_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -42 (not in host printer mode)
    /// </summary>
    [Serializable()]
	public class LL_NotInHostPrinterMode_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn maps -42 to this class.
		/// </summary>
		public LL_NotInHostPrinterMode_Exception() : base() { ; }
		public LL_NotInHostPrinterMode_Exception(String message) : base(message) { ; }
		public LL_NotInHostPrinterMode_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_NotInHostPrinterMode_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -43 (not finished)
    /// </summary>
    [Serializable()]
	public class LL_NotFinished_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown for -43 with the engine's description as Message.
		/// </summary>
		public LL_NotFinished_Exception() : base() { ; }
		public LL_NotFinished_Exception(String message) : base(message) { ; }
		public LL_NotFinished_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_NotFinished_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -44 (buffer too small)
    /// </summary>
    [Serializable()]
	public class LL_BufferTooSmall_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -44.
		/// </summary>
		public LL_BufferTooSmall_Exception() : base() { ; }
		public LL_BufferTooSmall_Exception(String message) : base(message) { ; }
		public LL_BufferTooSmall_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_BufferTooSmall_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -45 (bad code page)
    /// </summary>
    [Serializable()]
	public class LL_BadCodePage_Exception : ListLabelException
	{
		/// <summary>
		/// Created for -45.
		/// </summary>
		public LL_BadCodePage_Exception() : base() { ; }
		public LL_BadCodePage_Exception(String message) : base(message) { ; }
		public LL_BadCodePage_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_BadCodePage_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -46 (cannot create temp file)
    /// </summary>
    [Serializable()]
	public class LL_CannotCreateTempFile_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -46.
		/// </summary>
		public LL_CannotCreateTempFile_Exception() : base() { ; }
		public LL_CannotCreateTempFile_Exception(String message) : base(message) { ; }
		public LL_CannotCreateTempFile_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_CannotCreateTempFile_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -47 (no destination)
    /// </summary>
    [Serializable()]
	public class LL_NoDestination_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -47 with the text from LlGetErrortext.
		/// </summary>
		public LL_NoDestination_Exception() : base() { ; }
		public LL_NoDestination_Exception(String message) : base(message) { ; }
		public LL_NoDestination_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_NoDestination_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -48 (no chart)
    /// </summary>
    [Serializable()]
	public class LL_NoChart_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn maps -48 here.
		/// </summary>
		public LL_NoChart_Exception() : base() { ; }
		public LL_NoChart_Exception(String message) : base(message) { ; }
		public LL_NoChart_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_NoChart_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -49 (too many concurrent print jobs)
    /// </summary>
    [Serializable()]
	public class LL_TooManyConcurrentPrintJobs_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown for -49. It is the last code before the first gap in the -50s.
		/// </summary>
		public LL_TooManyConcurrentPrintJobs_Exception() : base() { ; }
		public LL_TooManyConcurrentPrintJobs_Exception(String message) : base(message) { ; }
		public LL_TooManyConcurrentPrintJobs_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_TooManyConcurrentPrintJobs_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -51 (no web server license)
    /// </summary>
    [Serializable()]
	public class LL_NoWebServerLicense_Exception : ListLabelException
	{
		/// <summary>
		/// Used for -51. Code -50 has no case and becomes LL_General_Exception.
		/// </summary>
		public LL_NoWebServerLicense_Exception() : base() { ; }
		public LL_NoWebServerLicense_Exception(String message) : base(message) { ; }
		public LL_NoWebServerLicense_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_NoWebServerLicense_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -53 (drawing not found)
    /// </summary>
    [Serializable()]
	public class LL_DrawingNotFound_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -53. Code -52 falls through to the general exception.
		/// </summary>
		public LL_DrawingNotFound_Exception() : base() { ; }
		public LL_DrawingNotFound_Exception(String message) : base(message) { ; }
		public LL_DrawingNotFound_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_DrawingNotFound_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -55 (bad database structure)
    /// </summary>
    [Serializable()]
	public class LL_BadDatabaseStructure_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -55. Code -54 has no case.
		/// </summary>
		public LL_BadDatabaseStructure_Exception() : base() { ; }
		public LL_BadDatabaseStructure_Exception(String message) : base(message) { ; }
		public LL_BadDatabaseStructure_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_BadDatabaseStructure_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -56 (unknown property)
    /// </summary>
    [Serializable()]
	public class LL_UnknownProperty_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn maps -56 to this class.
		/// </summary>
		public LL_UnknownProperty_Exception() : base() { ; }
		public LL_UnknownProperty_Exception(String message) : base(message) { ; }
		public LL_UnknownProperty_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_UnknownProperty_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -57 (invalid operation)
    /// </summary>
    [Serializable()]
	public class LL_InvalidOperation_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown for -57. It derives from ListLabelException and not
		/// System.InvalidOperationException, so catches of the framework type do not see it.
		/// </summary>
		public LL_InvalidOperation_Exception() : base() { ; }
		public LL_InvalidOperation_Exception(String message) : base(message) { ; }
		public LL_InvalidOperation_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_InvalidOperation_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -59 (file exists)
    /// </summary>
    [Serializable()]
	public class LL_FileExists_Exception : ListLabelException
	{
		/// <summary>
		/// Used for -59. Code -58 has no case and ends in LL_General_Exception.
		/// </summary>
		public LL_FileExists_Exception() : base() { ; }
		public LL_FileExists_Exception(String message) : base(message) { ; }
		public LL_FileExists_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_FileExists_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -60 (save cfg)
    /// </summary>
    [Serializable()]
	public class LL_SaveCfg_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -60, the highest engine code before the jump to -99.
		/// </summary>
		public LL_SaveCfg_Exception() : base() { ; }
		public LL_SaveCfg_Exception(String message) : base(message) { ; }
		public LL_SaveCfg_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_SaveCfg_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -99 (user aborted)
    /// </summary>
    [Serializable()]
	public class LL_User_Aborted_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -99. Code -99 goes through the same throw path as genuine failures, so it
		/// reaches any catch of ListLabelException.
		/// </summary>
		public LL_User_Aborted_Exception() : base() { ; }
		public LL_User_Aborted_Exception(String message) : base(message) { ; }
		public LL_User_Aborted_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_User_Aborted_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -100 (bad dlls)
    /// </summary>
    [Serializable()]
	public class LL_Bad_DLLs_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -100, the first of the codes from -100 to -105.
		/// </summary>
		public LL_Bad_DLLs_Exception() : base() { ; }
		public LL_Bad_DLLs_Exception(String message) : base(message) { ; }
		public LL_Bad_DLLs_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Bad_DLLs_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -101 (no lang dll)
    /// </summary>
    [Serializable()]
	public class LL_No_Lang_DLL_Exception : ListLabelException
	{
		/// <summary>
		/// Created for -101 with the looked-up text.
		/// </summary>
		public LL_No_Lang_DLL_Exception() : base() { ; }
		public LL_No_Lang_DLL_Exception(String message) : base(message) { ; }
		public LL_No_Lang_DLL_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_Lang_DLL_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -102 (no memory)
    /// </summary>
    [Serializable()]
	public class LL_No_Memory_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn maps -102 here. It is unrelated to System.OutOfMemoryException.
		/// </summary>
		public LL_No_Memory_Exception() : base() { ; }
		public LL_No_Memory_Exception(String message) : base(message) { ; }
		public LL_No_Memory_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_Memory_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -104 (exception)
    /// </summary>
    [Serializable()]
	public class LL_Exception_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown for -104. Code -103 has no case and becomes LL_General_Exception.
		/// </summary>
		public LL_Exception_Exception() : base() { ; }
		public LL_Exception_Exception(String message) : base(message) { ; }
		public LL_Exception_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Exception_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -105 (license violation)
    /// </summary>
    [Serializable()]
	public class LL_LicenseViolation_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -105, the last code in the engine range.
		/// </summary>
		public LL_LicenseViolation_Exception() : base() { ; }
		public LL_LicenseViolation_Exception(String message) : base(message) { ; }
		public LL_LicenseViolation_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_LicenseViolation_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1000 (no storage)
    /// </summary>
    [Serializable()]
	public class LLSTG_NoStorage_Exception : ListLabelException
	{
		/// <summary>
		/// Codes from -1000 to -1010 are handled by the same switch as the engine codes. This class
		/// covers -1000, and nothing but the type separates this range from the engine range.
		/// </summary>
		public LLSTG_NoStorage_Exception() : base() { ; }
		public LLSTG_NoStorage_Exception(String message) : base(message) { ; }
		public LLSTG_NoStorage_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_NoStorage_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1001 (bad version)
    /// </summary>
    [Serializable()]
	public class LLSTG_BadVersion_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -1001.
		/// </summary>
		public LLSTG_BadVersion_Exception() : base() { ; }
		public LLSTG_BadVersion_Exception(String message) : base(message) { ; }
		public LLSTG_BadVersion_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_BadVersion_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1002 (read)
    /// </summary>
    [Serializable()]
	public class LLSTG_Read_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -1002 with the text from LlGetErrortext.
		/// </summary>
		public LLSTG_Read_Exception() : base() { ; }
		public LLSTG_Read_Exception(String message) : base(message) { ; }
		public LLSTG_Read_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_Read_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1003 (write)
    /// </summary>
    [Serializable()]
	public class LLSTG_Write_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn maps -1003 to this class.
		/// </summary>
		public LLSTG_Write_Exception() : base() { ; }
		public LLSTG_Write_Exception(String message) : base(message) { ; }
		public LLSTG_Write_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_Write_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1004 (unknown system)
    /// </summary>
    [Serializable()]
	public class LLSTG_UnknownSystem_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown for -1004.
		/// </summary>
		public LLSTG_UnknownSystem_Exception() : base() { ; }
		public LLSTG_UnknownSystem_Exception(String message) : base(message) { ; }
		public LLSTG_UnknownSystem_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_UnknownSystem_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1005 (bad handle)
    /// </summary>
    [Serializable()]
	public class LLSTG_BadHandle_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -1005.
		/// </summary>
		public LLSTG_BadHandle_Exception() : base() { ; }
		public LLSTG_BadHandle_Exception(String message) : base(message) { ; }
		public LLSTG_BadHandle_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_BadHandle_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1006 (end of list)
    /// </summary>
    [Serializable()]
	public class LLSTG_EndOfList_Exception : ListLabelException
	{
		/// <summary>
		/// Created for -1006. It is still thrown as an exception by CheckReturn, unlike -998 and
		/// -996, which are returned as plain values.
		/// </summary>
		public LLSTG_EndOfList_Exception() : base() { ; }
		public LLSTG_EndOfList_Exception(String message) : base(message) { ; }
		public LLSTG_EndOfList_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_EndOfList_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1007 (bad job)
    /// </summary>
    [Serializable()]
	public class LLSTG_BadJob_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn throws this for -1007.
		/// </summary>
		public LLSTG_BadJob_Exception() : base() { ; }
		public LLSTG_BadJob_Exception(String message) : base(message) { ; }
		public LLSTG_BadJob_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_BadJob_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1008 (access denied)
    /// </summary>
    [Serializable()]
	public class LLSTG_AccessDenied_Exception : ListLabelException
	{
		/// <summary>
		/// Raised for -1008. It is not related to UnauthorizedAccessException.
		/// </summary>
		public LLSTG_AccessDenied_Exception() : base() { ; }
		public LLSTG_AccessDenied_Exception(String message) : base(message) { ; }
		public LLSTG_AccessDenied_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_AccessDenied_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1009 (bad storage)
    /// </summary>
    [Serializable()]
	public class LLSTG_BadStorage_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn maps -1009 here.
		/// </summary>
		public LLSTG_BadStorage_Exception() : base() { ; }
		public LLSTG_BadStorage_Exception(String message) : base(message) { ; }
		public LLSTG_BadStorage_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_BadStorage_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LLSTG Exception: retVal = -1010 (cannot get meta file)
    /// </summary>
    [Serializable()]
	public class LLSTG_CannotGetMetaFile_Exception : ListLabelException
	{
		/// <summary>
		/// Thrown for -1010, the last case before the -998 and -996 warnings that CheckReturn
		/// returns unchanged.
		/// </summary>
		public LLSTG_CannotGetMetaFile_Exception() : base() { ; }
		public LLSTG_CannotGetMetaFile_Exception(String message) : base(message) { ; }
		public LLSTG_CannotGetMetaFile_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LLSTG_CannotGetMetaFile_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: thrown by the data binding when a data source yields no data
    /// </summary>
    [Serializable()]
	public class LL_NoData_Exception : ListLabelException
	{
		/// <summary>
		/// CheckReturn has no case for this class, so any instance comes from a direct throw
		/// elsewhere with its own message.
		/// </summary>
		public LL_NoData_Exception() : base() { ; }
		public LL_NoData_Exception(String message) : base(message) { ; }
		public LL_NoData_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_NoData_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: thrown when the web designer is not available
    /// </summary>
    [Serializable()]
	public class LL_NoWebDesigner_Exception : ListLabelException
	{
		/// <summary>
		/// Like LL_NoData_Exception, it is not produced by any return code in CheckReturn.
		/// </summary>
		public LL_NoWebDesigner_Exception() : base() { ; }
		public LL_NoWebDesigner_Exception(String message) : base(message) { ; }
		public LL_NoWebDesigner_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_NoWebDesigner_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}
}
#pragma warning restore 1591
