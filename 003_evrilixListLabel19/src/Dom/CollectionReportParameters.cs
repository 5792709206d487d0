namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a list of report parameters. The list may be accessed by its integer
	/// index or the parameter name.
	/// </summary>
	public class CollectionReportParameters : DomCollectionBase
	{
		#region Constructors
		internal CollectionReportParameters(DomItem item)
			: base(item)
		{
		}
		#endregion // Constructors
	
		#region Methods (Internal)
		/// <summary>
		/// Rebuilds the cached list so that entry i wraps child i as a ReportParameter.
		/// </summary>
		internal override void InitializeList()
		{
			this.Clear();
			int count = DomItem.ItemCount;
			for (int i = 0; i < count; ++i)
			{
				this.Insert(i, new ReportParameter(DomItem[i]));
			}
		}
		#endregion // Methods (Internal)

		/// <summary>
		/// Adds a new report parameter definition.
		/// </summary>
		/// <returns>
		/// A new report parameter.
		/// </returns>
		public ReportParameter AddNew()
		{
			// The ReportParameter constructor that takes the collection adds the new parameter to
			// it.
			return new ReportParameter(this);
		}

		/// <summary>
		/// Gets a specific report parameter.
		/// </summary>
		/// <param name="index">
		/// The parameter index (first index is 0).
		/// </param>
		/// <returns>
		/// The report parameter
		/// </returns>
		new public ReportParameter this[int index]
		{
			get
			{
				// Out-of-range indices are not checked here; they fail in InnerList.
				return (ReportParameter)InnerList[index];
			}

		}

		/// <summary>
		/// Returns an enumerator that can iterate through a report parameter collection.
		/// </summary>
		/// <returns>
		/// An enumerator that can iterate through a report parameter collection.
		/// </returns>
		new public CollectionEnumerator<ReportParameter> GetEnumerator()
		{
			return new CollectionEnumerator<ReportParameter>(this);
		}
	}
}
