using System;
using System.Windows.Forms;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// Event arguments for the CreateDesignerObject event.
	/// </summary>
	public class CreateDesignerObjectEventArgs : EventArgs, IDisposable
	{
		private IntPtr _hWnd;
		private DesignerWindow _designerWindow;
		private bool disposed = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="CreateDesignerObjectEventArgs"/> class.
		/// </summary>
		/// <param name="hWnd">The handle of this that specifies the parent window.</param>
		public CreateDesignerObjectEventArgs(IntPtr hWnd)
		{
			_hWnd = hWnd;
		}

		#region Public properties
		/// <summary>
		/// Gets designer window.
		/// </summary>
		public IWin32Window DesignerWindow
		{
			get
			{
				// The wrapper is created on first access only, so an unused window leaves nothing
				// to dispose.
				if (_designerWindow == null)
				{
					_designerWindow = new DesignerWindow(_hWnd);
				}
				return _designerWindow;
			}
		}
		#endregion
		#region IDisposable implementation
		/// <summary>
		/// Frees resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Destructor.
		/// </summary>
		~CreateDesignerObjectEventArgs()
		{
			Dispose(false);
		}
		/// <summary>
		/// Frees resources.
		/// </summary>
		/// <param name="disposing">true if is disposing.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					// Only a wrapper already created is disposed. The finalizer path skips it.
					if (_designerWindow != null)
						_designerWindow.Dispose();
				}
				disposed = true;
			}
		}
		#endregion
	}
}
