using System;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of drill-down links.
	/// </summary>
	public class CollectionDrillDownLinks : DomCollectionBase
	{
		#region Constructors
		internal CollectionDrillDownLinks(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a DrillDownLink.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new DrillDownLink(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)

		/// <summary>
		/// Gets a drill-down link.
		/// </summary>
		/// <param name="index">
		/// Index of the link.
		/// </param>
		/// <returns>
		/// The drill-down link
		/// </returns>
		new public DrillDownLink this[int index]
		{
			get
			{
				// Out-of-range indices are not checked here; they fail in InnerList.
				return (DrillDownLink)InnerList[index];
			}

		}

		/// <summary>
		/// Creates a new drill-down link.
		/// </summary>
		/// <returns>
		/// A new drill link.
		/// </returns>
		public DrillDownLink AddNew()
		{
			// The DrillDownLink constructor that takes the collection adds the new link to it.
			return new DrillDownLink(this);
		}

		/// <summary>
		/// Returns an enumerator that can iterate through a drill-down link collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a drill-down link collection.
		/// </returns>
		new public CollectionEnumerator<DrillDownLink> GetEnumerator()
		{
			return new CollectionEnumerator<DrillDownLink>(this);
		}

	}

}
