using System.CodeDom;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a a list of orphaned shapes.
	/// </summary>
	public class CollectionForegroundShapesItems : DomCollectionBase
	{
		#region Constructors
		internal CollectionForegroundShapesItems(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a foreground shape.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new PropertyForegroundShapesItem(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)

		new public PropertyForegroundShapesItem this[int index]
		{
			get
			{
				// Out-of-range indices are not checked here; they fail in InnerList.
				return (PropertyForegroundShapesItem)InnerList[index];
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through a foreground shapes collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a foreground shapes collection.
		/// </returns>
		new public CollectionEnumerator<PropertyForegroundShapesItem> GetEnumerator()
		{
			return new CollectionEnumerator<PropertyForegroundShapesItem>(this);
		}
	}

}
