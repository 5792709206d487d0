using System.CodeDom;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a a list of backdrop shapes in a <see cref="PropertyBackgroundShapes"/> object.
	/// </summary>
	public class CollectionBackgroundShapesItems : DomCollectionBase
	{
		#region Constructors
		internal CollectionBackgroundShapesItems(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a backdrop shape.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new PropertyBackgroundShapesItem(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)

		new public PropertyBackgroundShapesItem this[int index]
		{
			get
			{
				// Out-of-range indices are not checked here; they fail in InnerList.
				return (PropertyBackgroundShapesItem)InnerList[index];
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through a backdrop shape collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a backdrop shape collection.
		/// </returns>
		new public CollectionEnumerator<PropertyBackgroundShapesItem> GetEnumerator()
		{
			return new CollectionEnumerator<PropertyBackgroundShapesItem>(this);
		}
	}

}
