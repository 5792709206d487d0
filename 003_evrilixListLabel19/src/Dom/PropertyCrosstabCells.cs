using System.CodeDom;
using System.Collections;
using System.Reflection;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents the formatting settings for the data cells of a crosstab.
	/// </summary>
	public class PropertyCrosstabCells : DomItem
	{
		/// <summary>
		/// Shares the parent and handle of the given item. Cells are addressed through
		/// "Cell[column,row]" names.
		/// </summary>
		internal PropertyCrosstabCells(DomItem item)
			: base(item.Parent, item.Handle)
		{
		}
		
		#region Methods (Internal)
		/// <summary>
		/// Walks the grid row by row. j counts columns until the first null cell, then goes back to
		/// 0 for the next row. The walk stops at the first row i whose cell [0, i] is null.
		/// </summary>
		internal override void GenerateCode(CodeMemberMethod method, string prefix, Hashtable objectNames)
		{
			int i = 0;
			int j = 0;

			// The indexer returns null for unknown cells, and that null is what ends both loops.
			while (this[j, i] != null)
			{
				while (this[j, i] != null)
				{
					CodeExpression[] indices = new CodeExpression[2];
					indices[0] = new CodeSnippetExpression(j.ToString());
					indices[1] = new CodeSnippetExpression(i.ToString());
					CodeIndexerExpression indexer = new CodeIndexerExpression(new CodeVariableReferenceExpression(prefix), indices);

					// Only properties that can be both read and written are emitted. Each non-null
					// value is written as a string literal.
					PropertyInfo[] props = this[j, i].GetType().GetProperties();
					foreach (PropertyInfo objMethodInfo in props)
					{
						if ((objMethodInfo.CanWrite) && (objMethodInfo.CanRead))
						{
							object value = objMethodInfo.GetValue(this[j, i], null);
							if (value != null)
							{
								CodeFieldReferenceExpression fieldInfoRefExpr = new CodeFieldReferenceExpression(indexer, objMethodInfo.Name);
								CodePrimitiveExpression valueExpr = new CodePrimitiveExpression(value.ToString());
								ListLabelCodeDomHelper.WriteValue(method, fieldInfoRefExpr, valueExpr);
							}
						}

					}
					j++;
				}
				j = 0;
				i++;
			}
		}
		#endregion // Methods (Internal)

		#region CopyFrom
		/// <summary>
		/// Copies cell by cell over the source's grid, which is walked the same way as in
		/// GenerateCode.
		/// </summary>
		public override void CopyFrom(DomItem source)
		{
			if (Helper.ObjectsAreOfEqualType(this, source) == false)
			{
				throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");
			}

			PropertyCrosstabCells src = source as PropertyCrosstabCells;
			int i = 0;
			int j = 0;

			while (src[j, i] != null)
			{
				while (src[j, i] != null)
				{
					// Source cells without a matching cell in this grid are skipped.
					CrosstabCellContent target = this[j, i];
					if (target != null)
					{
						target.CopyFrom(src[j, i]);
					}
					j++;
				}
				j = 0;
				i++;
			}
		}
		#endregion // CopyFrom



		/// <summary>
		/// Gets the crosstab contents settings for all crosstab cells.
		/// </summary>
		public CrosstabCellContent All
		{
			get
			{
				// "Cell[,]" with both indices empty addresses the settings shared by all cells.
				DomItem value = GetObject("Cell[,]", true);
				if (value != null)
				{
					return new CrosstabCellContent(value);
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the crosstab contents settings for a specified column index.
		/// </summary>
		/// <param name="columnLevel">
		/// The column index.
		/// </param>
		/// <returns>
		/// The crosstab cell content at the specified position.
		/// </returns>
		/// <exception cref="LL_UnknownProperty_Exception">
		/// A cell at the specified column index does not exist
		/// </exception>
		public CrosstabCellContent Column(int columnLevel)
		{
			// An empty row index selects the settings for the whole column.
			DomItem value = GetObject("Cell[" + columnLevel + ",]", true);
			if (value != null)
			{
				return new CrosstabCellContent(value);
			}
			return null;
		}

		/// <summary>
		/// Gets the crosstab contents settings for a specified row index.
		/// row.
		/// </summary>
		/// <param name="rowLevel">
		/// The row index.
		/// </param>
		/// <returns>
		/// The crosstab cell content at the specified position.
		/// </returns>
		/// <exception cref="LL_UnknownProperty_Exception">
		/// A cell at the specified row index does not exist
		/// </exception>
		public CrosstabCellContent Row(int rowLevel)
		{
			// An empty column index selects the settings for the whole row.
			DomItem value = GetObject("Cell[," + rowLevel + "]", true);
			if (value != null)
			{
				return new CrosstabCellContent(value);
			}
			return null;
		}

		/// <summary>
		/// Gets the crosstab contents settings for a crosstab cell with specific cell coordinates.
		/// </summary>
		/// <param name="columnLevel">
		/// The column index.
		/// </param>
		/// <param name="rowLevel">
		/// The row index.
		/// </param>
		/// <value>Crosstab cell content settings.</value>
		/// <returns>
		/// The crosstab cell content at the specified position.
		/// </returns>
		public CrosstabCellContent this[int columnLevel, int rowLevel]
		{
			get
			{
				try
				{
					// A cell that does not exist yields null instead of an exception, so the grid
					// walks above can stop at the end.
					DomItem value = GetObject("Cell[" + columnLevel + "," + rowLevel + "]", true);
					if (value != null)
					{
						return new CrosstabCellContent(value);
					}
					return null;
				}
				catch (LL_UnknownProperty_Exception)
				{
					return null;
				}
			}
		}
	}

}
