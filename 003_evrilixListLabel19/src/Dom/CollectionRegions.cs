using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Collections;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of regions, that is areas that are repeated several times,
	/// or simple invisible templates that specify the order of added objects.
	/// </summary>
	public class CollectionRegions : DomCollectionBase
	{
		#region Constructors
		internal CollectionRegions(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a Region.
		/// </summary>
		internal override void InitializeList()
		{
			InnerList.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new Region(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)

		#region Methods (Public)

		/// <summary>
		/// Removes every region except the last one, so one region always remains. On an empty
		/// list, last is -1 and nothing is removed.
		/// </summary>
		public void Clear()
		{
			// Takes a snapshot first, because Remove changes InnerList while the loop runs.
			Region[] toRemove = new Region[InnerList.Count];
			InnerList.CopyTo(toRemove);

			int last = InnerList.Count - 1;
			for (int i = 0; i < last; i++)
			{	// Leave the last region alive
				Remove(toRemove[i]);
			}

		}

		/// <summary>
		/// The code below assumes that exactly one region remains after Clear.
		/// </summary>
		public override void CopyFrom(DomCollectionBase source)
		{
			if (Helper.ObjectsAreOfEqualType(this, source) == false)
			{
				throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");
			}

			if (this.Count != 1)
			{
				this.Clear();
			}

			// Generate inital objects
			for (int i = 0; i < source.Count - 1; i++)
			{
				NewItem(i, source.GetItem(i).InternalObjectType);
			}

			// Reloads the wrappers so that all regions, old and new, can be reached by index.
			InitializeList();

			// Copies the properties of all Count source regions, including the one onto the region
			// that was kept.
			for (int i = 0; i < source.Count; i++)
			{	// Now copy props
				DomItem item = GetItem(i);
				item.CopyFrom(source.GetItem(i));
			}

		}

		override internal void GenerateCode(CodeMemberMethod method, string prefix, ref Hashtable objectNames)
		{
			string objectName = "";

			// A single region needs no Clear in the generated code, since Clear keeps one region
			// anyway.
			if (Count > 1)
			{
				// "Clear()" is emitted as a field reference so that it comes out in the generated
				// text as a call.
				CodeExpression methodInvoke = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(prefix), "Clear()");
				method.Statements.Add(methodInvoke);
			}

			IEnumerator enumValue = this.GetEnumerator();

			while (enumValue.MoveNext())
			{
				Region domElement = (Region)enumValue.Current;
				objectName = ListLabelCodeDomHelper.GetObjectName(domElement, ref objectNames, true);

				CodeExpressionCollection arguments = null;
				// Declares a variable for each region under a unique name taken from objectNames,
				// then emits that region's own code against it.
				CodeVariableDeclarationStatement variable =
					ListLabelCodeDomHelper.DeclareVariables(domElement.GetType().ToString(),
					objectName, prefix, arguments);

				if (variable != null)
					method.Statements.Add(variable);

				if (domElement != null)
					domElement.GenerateCode(method, objectName, objectNames);
			}

		}
		#endregion // Methods (Public)

		/// <summary>
		/// Gets a region.
		/// </summary>
		/// <param name="index">
		///	 Index of the region.
		/// </param>
		/// <returns>
		/// The region
		/// </returns>
		new public Region this[int index]
		{
			get
			{
				return (Region)InnerList[index];
			}

		}

		/// <summary>
		/// Creates a new, empty region
		/// </summary>
		/// <returns>
		/// A new, empty region
		/// </returns>
		public Region AddNew()
		{
			return new Region(this);
		}

		/// <summary>
		/// Gets a specified region.
		/// </summary>
		/// <param name="regionName">
		/// Name of region to retrieve
		/// </param>
		/// <returns>
		/// The specified region or null (no such region)
		/// </returns>
		protected Region GetRegion(string regionName)
		{
			// Returns the first region with an exactly matching Name, or null.
			foreach (Region item in this)
			{
				if (item.Name == regionName)
					return item;
			}

			return null;
		}

		/// <summary>
		/// Gets a specified region.
		/// </summary>
		/// <param name="regionName">
		/// Name of region to retrieve
		/// </param>
		/// <returns>
		/// The specified region or null (no such region)
		/// </returns>
		new public Region this[string regionName]
		{
			get
			{
				return GetRegion(regionName);
			}

		}


		/// <summary>
		/// Returns an enumerator that can iterate through a region collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a region collection.
		/// </returns>
		new public CollectionEnumerator<Region> GetEnumerator()
		{
			return new CollectionEnumerator<Region>(this);
		}

	}

}
