using System;
using System.Drawing;

using evrilix.ListLabel19.DesignerExtensions;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// Event arguments for the DrawDesignerObject event.
	/// </summary>
	public class DrawDesignerObjectEventArgs : EventArgs, IDisposable
	{
		/// <summary>
		/// Built from the device context in the constructor. Only an explicit Dispose releases it.
		/// </summary>
		private Graphics _Graphics;
		private Rectangle _ClipRectangle;

		private bool _printFinished;
		private bool _isDesignMode;
		private bool disposed = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="DrawDesignerObjectEventArgs"/> class.
		/// </summary>
		/// <param name="hDC">The handle of this that specifies which (scaled) device context is used for drawing.</param>
		/// <param name="refhDC">The handle of this that specifies which unscaled device context is used for reference for sizing
		/// texts in the designer object.</param>
		/// <param name="clipRectangle">The client rectangle for drawing.</param>
		/// <param name="printFinished">Whether the print has finished.</param>
		/// <param name="isDesignMode">Whether the event is raised in design mode.</param>
		/// <param name="scale">Whether scale GDI+ shape/text according ClipRectangle or not.</param>
		public DrawDesignerObjectEventArgs(IntPtr hDC, IntPtr refhDC, Rectangle clipRectangle, bool printFinished, bool isDesignMode, bool scale)
		{
			_ClipRectangle = clipRectangle;
			// The Graphics is created once, here. Setting ClipRectangle later neither rebuilds nor
			// re-clips it.
			_Graphics = GDIPlusHelper.GetGraphicsFromhDC(hDC, refhDC, clipRectangle, scale);

			_printFinished = printFinished;
			_isDesignMode = isDesignMode;
		}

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
		~DrawDesignerObjectEventArgs()
		{
			Dispose(false);
		}
		/// <summary>
		/// Frees resources.
		/// </summary>
		/// <param name="disposing">true if is disposing.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Only the explicit Dispose path frees the Graphics, and the finalizer path does
			// nothing. Once disposed is set, further calls are ignored.
			if (disposing && !disposed)
			{
				_Graphics.Dispose();
				disposed = true;
			}
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets Graphics for this event.
		/// </summary>
		public Graphics Graphics
		{
			// After Dispose this still returns the same, now disposed, Graphics.
			get { return _Graphics; }
		}
		/// <summary>
		/// Gets and sets the clip rectangle.
		/// </summary>
		public Rectangle ClipRectangle
		{
			get { return _ClipRectangle; }
			set { _ClipRectangle = value; }
		}
		/// <summary>
		/// Gets or sets whether print has finished.
		/// </summary>
		public bool PrintFinished
		{
			set { _printFinished = value; }
			get { return _printFinished; }
		}
		/// <summary>
		/// Gets whether it's in design mode.
		/// </summary>
		public bool IsDesignMode
		{
			get { return _isDesignMode; }
		}
		#endregion
	}
}
