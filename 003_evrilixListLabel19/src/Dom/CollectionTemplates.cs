using System;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of project templates.
	/// </summary>
	public class CollectionTemplates : DomCollectionBase
	{
		#region Constructors
		internal CollectionTemplates(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a Template.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new Template(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)

		/// <summary>
		/// Creates a new template
		/// </summary>
		/// <returns>
		/// A new template
		/// </returns>
		public Template AddNew()
		{
			// The Template constructor that takes the collection adds the new template to it.
			return new Template(this);
		}

		/// <summary>
		/// Gets a specific project template.
		/// </summary>
		/// <param name="index">
		/// Index out of range (minimum 0, maximum Count -1).
		/// </param>
		/// <returns>
		///  The specified template
		/// </returns>
		new public Template this[int index]
		{
			get
			{
				// Out-of-range indices are not checked here; they fail in InnerList.
				return (Template)InnerList[index];
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through a template collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a template collection.
		/// </returns>
		new public CollectionEnumerator<Template> GetEnumerator()
		{
			return new CollectionEnumerator<Template>(this);
		}

	}

}
