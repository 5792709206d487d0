using System;
using System.CodeDom;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of color ranges for a <see cref="PropertyFillingColorRange"/> object.
	/// </summary>
	public class CollectionColorRangeItems : DomCollectionBase
	{
		#region Constructors
		internal CollectionColorRangeItems(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a ColorRangeItem.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new ColorRangeItem(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)


		/// <summary>
		/// Gets the specified color range.
		/// </summary>
		/// <param name="index">Index is out of range.</param>
		/// <returns>The specified color range.</returns>
		new public ColorRangeItem this[int index]
		{
			get
			{
				// Only the upper bound is checked here; that case throws IndexOutOfRangeException.
				if (index > InnerList.Count - 1)
					throw new IndexOutOfRangeException();
				else
					return (ColorRangeItem)InnerList[index];
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through a color range collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a color range collection.
		/// </returns>
		new public CollectionEnumerator<ColorRangeItem> GetEnumerator()
		{
			return new CollectionEnumerator<ColorRangeItem>(this);
		}
	}

}
