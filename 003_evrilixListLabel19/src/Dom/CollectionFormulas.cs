using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Collections;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of formula strings.
	/// </summary>
	public class CollectionFormulas : DomCollectionBase
	{
		#region Constructors
		/// <summary>
		/// Wraps the given item; the list stays empty until InitializeList fills it from that
		/// item's children.
		/// </summary>
		internal CollectionFormulas(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors

		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list from the children's "Contents" property, so that entry i holds
		/// the formula of child i.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, DomItem[i].GetProperty("Contents"));
			}
		}
		#endregion // Methods (Internal)

		/// <summary>
		/// Appends the specified string to the grouping list
		/// </summary>
		/// <param name="value">Grouping formula string</param>
		public void Add(string value)
		{
			// The new subobject goes in at position 0, and the cached list gets the same position,
			// so both stay in the same order.
			DomItem item = domItem.CreateSubobject(0, "Grouping");
			item.SetProperty("Contents", value);
			List.Insert(0, value);
		}


		/// <summary>
		/// Gets a grouping formula
		/// </summary>
		/// <param name="index">
		/// Index of the grouping formula (first item has the index 0)
		/// </param>
		/// <returns>
		/// Grouping formula string
		/// </returns>
		public string this[int index]
		{
			// Only the upper bound is checked here; that case throws IndexOutOfRangeException.
			get
			{
				if (index > InnerList.Count - 1)
					throw new IndexOutOfRangeException();
				else
					return (string)InnerList[index];
			}
		}


		/// <summary>
		/// Emits one Add call per formula, in reverse list order (Add inserts at the front), on the
		/// object named by prefix.
		/// </summary>
		override internal void GenerateCode(CodeMemberMethod method, string prefix, ref Hashtable objectNames)
		{
			for (int i = Count - 1; i >= 0; i--)
			{
				string element = this[i];
				CodeExpression[] parameters = new CodeExpression[] { new CodePrimitiveExpression(element) };
				CodeMethodInvokeExpression codeMethodInvoke = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(prefix), "Add", parameters);
				method.Statements.Add(codeMethodInvoke);
			}

		}

		/// <summary>
		/// Replaces this list's formulas with those of a list of the same type.
		/// </summary>
		public override void CopyFrom(DomCollectionBase source)
		{
			if (Helper.ObjectsAreOfEqualType(this, source) == false)
			{
				throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");
			}

			Clear();

			CollectionFormulas src = source as CollectionFormulas;
			// Add always inserts at the front, so walking the source backwards keeps its order.
			// For source [a, b, c], adding c, then b, then a gives [a, b, c].
			for (int i = src.Count - 1; i >= 0; i--)	// Add in reverse order
			{
				try
				{
					// An entry whose expression is rejected is dropped, so the copy may end up
					// shorter than the source.
					Add(src[i]);
				}
				catch (LL_Expression_Exception)
				{
					// Invalid expression, skip this entry
				}
			}
		}




		/// <summary>
		/// Returns an enumerator that can iterate through the grouping formulas.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through the grouping formulas.
		/// </returns>
		new public CollectionEnumerator<string> GetEnumerator()
		{
			return new CollectionEnumerator<string>(this);
		}

	}

}
