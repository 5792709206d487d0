using System;
using System.Windows.Forms;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// Event arguments for the EditDesignerObject event.
	/// </summary>
	public class EditDesignerObjectEventArgs : EventArgs, IDisposable
	{
		private IntPtr _hWnd;
		private DesignerWindow _designerWindow;
		private bool disposed = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="EditDesignerObjectEventArgs"/> class.
		/// </summary>
		/// <param name="hWnd">The handle of this that specifies the parent window.</param>
		public EditDesignerObjectEventArgs(IntPtr hWnd)
		{
			_hWnd = hWnd;
		}

		#region Public properties
		/// <summary>
		/// Gets window handle of the designer window.
		/// </summary>
		public IWin32Window DesignerWindow
		{
			get
			{
				// The wrapper is created on first access only. Arguments whose handler never asks
				// for it hold nothing to dispose.
				if (_designerWindow == null)
				{
					_designerWindow = new DesignerWindow(_hWnd);
				}
				return _designerWindow;
			}
		}
		/// <summary>
		/// Whether the designer settings have been changed.
		/// </summary>
		public bool HasChanged { get; set; }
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
		~EditDesignerObjectEventArgs()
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
					// Only a wrapper that was actually created is disposed. The finalizer path
					// leaves it untouched.
					if (_designerWindow != null)
						_designerWindow.Dispose();
				}
				disposed = true;
			}
		}
		#endregion
	}
}
