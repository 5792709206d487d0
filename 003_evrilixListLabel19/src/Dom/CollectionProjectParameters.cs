using System;
using System.Text;
using System.CodeDom;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of arbitrary project parameters.
	/// </summary>
	public class CollectionProjectParameters : DomCollectionBase
	{
		#region Constructors
		/// <summary>
		/// Wraps the given item; InitializeList builds the parameter wrappers from it.
		/// </summary>
		internal CollectionProjectParameters(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				// Each child is wrapped together with its "Name" property, which the name lookups
				// compare against.
				this.Insert(i, new ProjectParameter(DomItem[i],DomItem[i].GetProperty("Name")));
			}
		}

		#endregion // Methods (Internal)

		/// <summary>
		/// Gets a specified parameter.
		/// </summary>
		/// <param name="index">
		/// The parameter index (first index is 0).
		/// </param>
		/// <returns>
		/// The project parameter
		/// </returns>
		/// <exception cref="IndexOutOfRangeException">
		/// Index is out of range.
		/// </exception>
		new public ProjectParameter this[int index]
		{
			get
			{
				// Only the upper bound is checked here; that case throws IndexOutOfRangeException.
				if (index > InnerList.Count - 1)
					throw new IndexOutOfRangeException();
				else
					return (ProjectParameter)InnerList[index];
			}

		}


		/// <summary>
		/// Gets a specified parameter.
		/// </summary>
		/// <param name="itemName">
		/// The project parameter name.
		/// </param>
		/// <returns>
		/// Project parameter (Null if item not found)
		/// </returns>
		new public ProjectParameter this[string itemName]
		{
			get
			{
				return GetItem(itemName);
			}

		}

		/// <summary>
		/// Gets a specified parameter.
		/// </summary>
		/// <param name="parameter">
		/// The project parameter name.
		/// </param>
		/// <returns>
		/// Project parameter
		/// </returns>
		public ProjectParameter this[LlProjectParameter parameter]
		{
			get
			{
				// Turns the enum value into its parameter name and looks that name up.
				return GetItem(ProjectParameters.ProjectParameterEnum.GetString(parameter));
			}

		}

		/// <summary>
		/// Gets a specified parameter.
		/// </summary>
		/// <param name="itemName">
		/// The project parameter name.
		/// </param>
		/// <returns>
		/// Project parameter
		/// </returns>
		private ProjectParameter GetItem(string itemName)
		{
			// Linear search that returns the first parameter whose Name matches exactly, case
			// included. It returns null when no parameter matches.
			foreach (ProjectParameter item in this)
			{
				if (item.Name == itemName)
					return item;
			}

			return null;
		}


		/// <summary>
		/// Returns an enumerator that can iterate through a project parameter collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a project parameter collection.
		/// </returns>
		new public CollectionEnumerator<ProjectParameter> GetEnumerator()
		{
			return new CollectionEnumerator<ProjectParameter>(this);
		}
	}
}
