using System.CodeDom;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of layers of the current project or layout task.
	/// </summary>
	public class CollectionLayers : DomCollectionBase
	{
		#region Constructors
		internal CollectionLayers(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a Layer.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new Layer(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)

		#region Methods (Public)

		/// <summary>
		/// Rebuilds this list as a copy of the source without its template layers.
		/// </summary>
		public override void CopyFrom(DomCollectionBase source)
		{
			if (Helper.ObjectsAreOfEqualType(this,source) == false)
			{
				throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");
			}

			CollectionLayers dom = source as CollectionLayers;
			if (this.Count != 0)
			{
				Clear();
			}


			// Generate inital objects
			int j = 0;
			// First pass: creates an empty item of the matching type for every layer that does not
			// come from a template. j is the index in the destination list.
			for (int i = 0; i < source.Count; i++)
			{
				// FromTemplate is compared as the string "True", so any other value counts as a
				// layer that gets copied.
				if (dom[i].FromTemplate != "True")
				{	// Do not copy template layers
					NewItem(j, source.GetItem(i).InternalObjectType);
					j++;
				}
			}

			// Reloads the wrappers so that GetItem can reach the items just created.
			InitializeList();

			// Second pass: skips the same layers as the first, so j points again at the item
			// created for source layer i.
			j = 0;
			for (int i = 0; i < source.Count; i++)
			{	// Now copy props
				if (dom[i].FromTemplate != "True")
				{	// Do not copy template layers
					DomItem item = GetItem(j);
					item.CopyFrom(source.GetItem(i));
					j++;
				}
			}

		}

		/// <summary>
		/// Gets a specific layer from the collection.
		/// </summary>
		/// <param name="index">
		/// The layer index.
		/// </param>
		/// <returns>
		///  The specified layer.
		/// </returns>
		new public Layer this[int index]
		{
			get
			{
				return (Layer)InnerList[index];
			}
		}

		/// <summary>
		/// Creates a new drill-down layer.
		/// </summary>
		/// <returns>
		/// A new drill-down layer object
		/// </returns>
		public Layer AddNew()
		{
			// The Layer constructor that takes the collection adds the new layer to it.
			return new Layer(this);
		}

		/// <summary>
		/// Gets a layer by name.
		/// </summary>
		/// <param name="layerName">
		/// Layer name to retrieve
		/// </param>
		/// <returns>
		///  The specified layer or null if there is no layer with this name (layer, template, backup layer).
		/// </returns>
		protected Layer GetLayer(string layerName)
		{
			// Returns the first layer with an exactly matching Name, or null.
			foreach (Layer item in this)
			{
				if (item.Name == layerName)
					return item;
			}

			return null;
		}

		/// <summary>
		/// Gets a layer by name.
		/// </summary>
		/// <param name="layerName">
		/// Layer name to retrieve
		/// </param>
		/// <returns>
		///  The specified layer or null if there is no layer with this name (layer, template, backup layer).
		/// </returns>
		new public Layer this[string layerName]
		{
			get
			{
				return GetLayer(layerName);
			}
		}
		#endregion // Methods (Public)


		/// <summary>
		/// Returns an enumerator that can iterate through a layer collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a layer collection.
		/// </returns>
		new public CollectionEnumerator<Layer> GetEnumerator()
		{
			return new CollectionEnumerator<Layer>(this);
		}
	}

}
