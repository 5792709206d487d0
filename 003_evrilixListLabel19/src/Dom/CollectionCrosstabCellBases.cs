using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Collections;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of crosstab cell bases. This may contain <see cref="CrosstabCellGroupLabel"/> or
	/// <see cref="CrosstabCellSumLabel"/> objects.
	/// </summary>
	public class CollectionCrosstabCellBases : DomCollectionBase
	{
		/// <summary>
		/// Decides which concrete cell type every entry is wrapped as and cast to; None leaves the
		/// list unfilled.
		/// </summary>
		private EnumCrosstabCellType cellType;
		#region Constructors
		internal CollectionCrosstabCellBases(DomItem item, EnumCrosstabCellType type)
			: base(item)
		{
			cellType = type;
		}
		#endregion // Constructors

		#region Methods (Public)

		#region CopyFrom
		/// <summary>
		/// Copies item by item onto entries that already exist. No items are created, so this list
		/// must already hold at least source.Count entries.
		/// </summary>
		public override void CopyFrom(DomCollectionBase source)
		{
			if (Helper.ObjectsAreOfEqualType(this, source) == false)
			{
				throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");
			}

			for (int i = 0; i < source.Count; i++)
			{
				DomItem item = GetItem(i);
				item.CopyFrom(source.GetItem(i));
			}
		}
		#endregion // CopyFrom
		#endregion // Methods (Public)


		#region Methods (Internal)
		/// <summary>
		/// For each cell, emits a typed variable that is assigned from a cast of prefix[index],
		/// then emits that cell's own code against the variable.
		/// </summary>
		override internal void GenerateCode(CodeMemberMethod method, string prefix, ref Hashtable objectNames)
		{
			IEnumerator enumValue = this.GetEnumerator();

			int index = 0;
			while (enumValue.MoveNext())
			{
				DomItem domItem = (DomItem)enumValue.Current;

				// we indexed access, so we need a variable
				string objectName = ListLabelCodeDomHelper.GetObjectName(domItem, ref objectNames, true);

				// The declared type is the runtime type, so the generated variable matches
				// CrosstabCellGroupLabel or CrosstabCellSumLabel.
				CodeTypeReference typeRef = new CodeTypeReference(domItem.GetType());
				CodeVariableDeclarationStatement statement = new
					CodeVariableDeclarationStatement(typeRef, objectName);
				method.Statements.Add(statement);

				// add indexing code
				CodeExpression[] indices = new CodeExpression[] { new CodeSnippetExpression(index.ToString()) };
				CodeIndexerExpression indexer = new CodeIndexerExpression(new CodeVariableReferenceExpression(prefix), indices);
				CodeCastExpression cast = new CodeCastExpression(domItem.GetType(), indexer);

				CodeSnippetExpression snippet = new CodeSnippetExpression(statement.Name);

				ListLabelCodeDomHelper.WriteValue(method, snippet, cast);


				// index counts every enumerated entry, so generated indices follow list positions.
				index++;
				if (domItem != null)
					domItem.GenerateCode(method, objectName, objectNames);
			}

		}


		/// <summary>
		/// Fills the list with wrappers of the type set by cellType. With None the list is left as
		/// it is.
		/// </summary>
		internal override void InitializeList()
		{
			if (cellType == EnumCrosstabCellType.None)
				return ;
			
			this.Clear();
			int count = this.DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				switch (cellType)
				{
					case EnumCrosstabCellType.GroupLabel:
						this.Insert(i, new CrosstabCellGroupLabel(this.DomItem[i]));
						break;
					case EnumCrosstabCellType.SumLabel:
						this.Insert(i, new CrosstabCellSumLabel(this.DomItem[i]));
						break;
				}

			}
		}
		#endregion // Methods (Internal)

		/// <summary>
		/// Gets a crosstab cell base.
		/// </summary>
		/// <param name="index">
		/// The cell index.
		/// </param>
		/// <returns>
		/// The crosstab cell base
		/// </returns>
		new public CrosstabCellBase this[int index]
		{
			get
			{
				// Only the upper bound is checked. For a cellType other than the two handled, the
				// indexer returns null.
				if (index > InnerList.Count - 1)
					throw new IndexOutOfRangeException();
				else
				{
					switch (cellType)
					{
						case EnumCrosstabCellType.GroupLabel:
							return (CrosstabCellGroupLabel)InnerList[index];
						case EnumCrosstabCellType.SumLabel:
							return (CrosstabCellSumLabel)InnerList[index];
					}
					return null;
				}
			}
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the cell bases
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through the cell bases
		/// </returns>
		new public CrosstabCellBaseEnumerator GetEnumerator()
		{
			// The enumerator casts by the same cellType that the indexer uses.
			return new CrosstabCellBaseEnumerator(this, cellType);
		}

		/// <summary>
		/// Represents an enumerator that iterates through a <see cref="CollectionCrosstabCellBases"/> collection.
		/// </summary>
		public class CrosstabCellBaseEnumerator : System.Collections.IEnumerator
		{
			private System.Collections.IEnumerator baseEnumerator;
			private System.Collections.IEnumerable temp;
			private EnumCrosstabCellType cellType;

			internal CrosstabCellBaseEnumerator(CollectionCrosstabCellBases mappings, EnumCrosstabCellType type)
			{
				// Enumerates the collection through its non-generic IEnumerable view.
				this.temp = (System.Collections.IEnumerable)(mappings);
				this.baseEnumerator = temp.GetEnumerator();
				cellType = type;
			}

			/// <summary>
			/// Gets the element in the collection at the current position of the enumerator.
			/// </summary>
			/// <value>
			/// The element in the collection at the current position of the enumerator.
			/// </value>
			public CrosstabCellBase Current
			{
				get
				{
					// Current yields null for any cellType other than GroupLabel or SumLabel.
					switch (cellType)
					{
						case EnumCrosstabCellType.GroupLabel:
							return (CrosstabCellGroupLabel)(this.baseEnumerator.Current);
						case EnumCrosstabCellType.SumLabel:
							return (CrosstabCellSumLabel)(this.baseEnumerator.Current);
					}
					return null;
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					return(this.baseEnumerator.Current);
				}
			}

			/// <summary>
			/// Advances the enumerator to the next element of the collection
			/// </summary>
			/// <returns>
			/// true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.
			/// </returns>
			public bool MoveNext()
			{
				return(this.baseEnumerator.MoveNext());
			}

			bool System.Collections.IEnumerator.MoveNext()
			{
				return(this.baseEnumerator.MoveNext());
			}

			/// <summary>
			/// Sets the enumerator to its initial position, which is before the first element in the collection.
			/// </summary>
			public void Reset()
			{
				this.baseEnumerator.Reset();
			}

			void System.Collections.IEnumerator.Reset()
			{
				this.baseEnumerator.Reset();
			}
		}
	}

}
