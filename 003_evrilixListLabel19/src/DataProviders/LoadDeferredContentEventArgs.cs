using System;

namespace evrilix.ListLabel19.DataProviders
{
	/// <summary>
	/// Provides data for the LoadDeferredContent event.
	/// </summary>
	public sealed class LoadDeferredContentEventArgs : EventArgs
	{
		/// <summary>
		/// Keeps callers on the two-argument constructor. Both properties remain settable
		/// afterwards.
		/// </summary>
		private LoadDeferredContentEventArgs()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="source">The datasource.</param>
		/// <param name="propertyName">The name of the property.</param>
		public LoadDeferredContentEventArgs(object source, String propertyName)
		{
			Source = source;
			PropertyName = propertyName;
		}

		/// <summary>
		/// Gets or sets the datasource.
		/// </summary>
		public object Source { get; set; }
		
		/// <summary>
		/// Gets or sets the property name.
		/// </summary>
		public String PropertyName { get; set; }
	}
}
