using System;
using System.CodeDom;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Property collection (list) of linear axes for the chart (<see cref="PropertyShapeChartBase.YAxis"/>).
	/// </summary>
	public class CollectionPropertyShapeAxis : DomCollectionBase
	{
		#region Constructors
		internal CollectionPropertyShapeAxis(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors

		public void Clear()
		{
		}

		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a PropertyShapeYAxis.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new PropertyShapeYAxis(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)


		new public PropertyShapeYAxis this[int index]
		{
			get
			{
				return (PropertyShapeYAxis)InnerList[index];
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through a shapes collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a shapes collection.
		/// </returns>
		new public CollectionEnumerator<PropertyShapeYAxis> GetEnumerator()
		{
			return new CollectionEnumerator<PropertyShapeYAxis>(this);
		}

		#region CopyFrom
		/// <summary>
		/// Existing axes are kept and overwritten. Only the axes beyond this list's Count are
		/// created. For source 3 and this 1, items 1 and 2 are created.
		/// </summary>
		public override void CopyFrom(DomCollectionBase source)
		{
			if (Helper.ObjectsAreOfEqualType(this, source) == false)
			{
				throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");
			}

			// Generate inital objects
			if (source.Count > this.Count)
			{
			for (int i = this.Count; i < source.Count; i++)
			{
				NewItem(i, source.GetItem(i).InternalObjectType);
			}
			}
			
			// Reloads the wrappers so that the axes just created can be reached by index.
			InitializeList();

			// Now copy props
			for (int i = 0; i < source.Count; i++)
			{
				// The properties of axis i are copied onto axis i, for every source axis.
				DomItem item = GetItem(i);
				item.CopyFrom(source.GetItem(i));
			}

		}
		#endregion // CopyFrom
	}
}
