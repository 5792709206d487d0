using System;
using System.CodeDom;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of icon ranges for a <see cref="PropertyFillingIconRange"/> object.
	/// </summary>
	public class CollectionIconRangeItems : DomCollectionBase
	{
		#region Constructors
		internal CollectionIconRangeItems(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as an IconRangeItem.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new IconRangeItem(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)


		/// <summary>
		/// Gets the specified icon range.
		/// </summary>
		/// <param name="index">Index is out of range.</param>
		/// <returns>The specified icon range.</returns>
		new public IconRangeItem this[int index]
		{
			get
			{
				// Only the upper bound is checked here; that case throws IndexOutOfRangeException.
				if (index > InnerList.Count - 1)
					throw new IndexOutOfRangeException();
				else
					return (IconRangeItem)InnerList[index];
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through an icon range collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through an icon range collection.
		/// </returns>
		new public CollectionEnumerator<IconRangeItem> GetEnumerator()
		{
			return new CollectionEnumerator<IconRangeItem>(this);
		}
	}

}
