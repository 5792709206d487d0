namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Wraps a multi-dimensional row/column array in the object model into a collection-list
	/// so that the caller may access the array using [..,..] index syntax.
	/// </summary>
	/// <typeparam name="T">The base type for all elements.</typeparam>
	public abstract class DomArrayBase<T> : DomItem where T : DomItem
	{

		/// <summary>
		/// Shares the parent and handle of the given item, so the array and that item address the
		/// same object.
		/// </summary>
		internal DomArrayBase(DomItem item)
			: base(item.Parent, item.Handle)
		{
		}

		/// <summary>
		/// Gets the number of columns / rows in the array.
		/// </summary>
		/// <value>
		/// The number of elements in the array.
		/// </value>
		public virtual int Length
		{
			get 
			{
				// Length is the number of child items of this object.
				return this.ItemCount;
			}
		}

		/// <summary>
		/// Gets a cell from the array (no strong typing).
		/// </summary>
		/// <param name="index">The cell index.</param>
		/// <returns>The object at the specified index.</returns>
		public DomItem BaseGetItem(int index)
		{
			return base[index];
		}

		/// <summary>
		/// Gets a cell from the array.
		/// </summary>
		/// <param name="index">The cell index.</param>
		/// <returns>The cell.</returns>
		public abstract T this[int index]
		{
			get;
		}
	}



}
