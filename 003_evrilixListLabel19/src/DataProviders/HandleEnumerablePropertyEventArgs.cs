using System;

namespace evrilix.ListLabel19.DataProviders
{
	/// <summary>
	/// Provides data for the HandleEnumerableProperty event.
	/// </summary>
	public sealed class HandleEnumerablePropertyEventArgs : EventArgs
	{
		/// <summary>
		/// The setter is internal, so handlers can read the path but not change it.
		/// </summary>
		string _propertyPath;

		/// <summary>
		/// Forces callers to use the constructor that supplies a path.
		/// </summary>
		private HandleEnumerablePropertyEventArgs()
		{
		}

		internal HandleEnumerablePropertyEventArgs(string propertyPath, bool cancelRecursion)
		{
			this.PropertyPath = propertyPath;
			// Starts with the caller's value. Handlers may overwrite it through the public setter.
			CancelRecursion = cancelRecursion;
		}

		/// <summary>
		/// Gets the path of the enumerable property.
		/// </summary>
		public string PropertyPath
		{
			get { return _propertyPath; }
			internal set { this._propertyPath = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the field should be recursively added.
		/// </summary>
		public bool CancelRecursion { get; set; }
	}
}
