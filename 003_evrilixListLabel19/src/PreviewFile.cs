using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// A preview file (*.LL) opened through the storage API. Enumerating it yields its pages in
    /// order; Dispose closes the storage.
    /// </summary>
    public class PreviewFile : IEnumerable, IDisposable
    {
        private IntPtr _storage;

        /// <summary>
        /// Opens the preview file.
        /// </summary>
        /// <param name="fileName">Path of the preview file.</param>
        /// <param name="readOnly">True to open the file without write access.</param>
        public PreviewFile(string fileName, bool readOnly)
        {
            _storage = LlCore.LlStgsysStorageOpen(fileName, string.Empty, readOnly, true);
            if (_storage == IntPtr.Zero)
                throw new LLSTG_NoStorage_Exception(fileName);
        }

        ~PreviewFile()
        {
            Dispose(false);
        }

        internal IntPtr Handle
        {
            get
            {
                if (_storage == IntPtr.Zero)
                    throw new ObjectDisposedException("PreviewFile");
                return _storage;
            }
        }

        /// <summary>
        /// Number of pages in the file.
        /// </summary>
        public int PageCount
        {
            get { return LlCore.LlStgsysGetPageCount(Handle); }
        }

        public IEnumerator GetEnumerator()
        {
            return new PreviewFileEnumerator(this);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_storage != IntPtr.Zero)
            {
                LlCore.LlStgsysStorageClose(_storage);
                _storage = IntPtr.Zero;
            }
        }
    }

    /// <summary>
    /// Walks the pages of a preview file. Page indices of the storage API start at 1.
    /// </summary>
    public class PreviewFileEnumerator : IEnumerator
    {
        private readonly PreviewFile _file;
        private int _pageIndex;

        internal PreviewFileEnumerator(PreviewFile file)
        {
            _file = file;
        }

        public PreviewPage Current
        {
            get
            {
                if (_pageIndex < 1 || _pageIndex > _file.PageCount)
                    throw new InvalidOperationException();
                return new PreviewPage(_file, _pageIndex);
            }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            if (_pageIndex > _file.PageCount)
                return false;
            _pageIndex++;
            return _pageIndex <= _file.PageCount;
        }

        public void Reset()
        {
            _pageIndex = 0;
        }
    }

    /// <summary>
    /// One page of a preview file.
    /// </summary>
    public class PreviewPage
    {
        private readonly PreviewFile _file;
        private readonly int _pageIndex;

        internal PreviewPage(PreviewFile file, int pageIndex)
        {
            _file = file;
            _pageIndex = pageIndex;
        }

        /// <summary>
        /// Orientation and paper size of the page, from the printer values stored with it. The
        /// size is in hundredths of an inch.
        /// </summary>
        public PageSettings PageSettings
        {
            get
            {
                IntPtr storage = _file.Handle;
                PageSettings settings = new PageSettings();
                settings.Landscape = LlCore.LlStgsysGetPageOptionValue(storage, _pageIndex, LlStgsysOption.Orientation) == (int)LlOrientation.Landscape;
                int dpiX = LlCore.LlStgsysGetPageOptionValue(storage, _pageIndex, LlStgsysOption.Printer_PixelsPerInch_X);
                int dpiY = LlCore.LlStgsysGetPageOptionValue(storage, _pageIndex, LlStgsysOption.Printer_PixelsPerInch_Y);
                if (dpiX > 0 && dpiY > 0)
                {
                    int width = LlCore.LlStgsysGetPageOptionValue(storage, _pageIndex, LlStgsysOption.Printer_PhysicalPages_X) * 100 / dpiX;
                    int height = LlCore.LlStgsysGetPageOptionValue(storage, _pageIndex, LlStgsysOption.Printer_PhysicalPages_Y) * 100 / dpiY;
                    // PaperSize takes portrait measures; Landscape turns the page.
                    settings.PaperSize = new PaperSize("Custom", Math.Min(width, height), Math.Max(width, height));
                }
                return settings;
            }
        }

        /// <summary>
        /// Draws the page onto the whole visible area of the graphics, keeping its aspect ratio.
        /// </summary>
        public void Draw(Graphics graphics)
        {
            RectangleF bounds = graphics.VisibleClipBounds;
            PointF[] corners = { bounds.Location, new PointF(bounds.Right, bounds.Bottom) };
            graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.Page, corners);
            Rectangle deviceRect = Rectangle.FromLTRB((int)corners[0].X, (int)corners[0].Y, (int)corners[1].X, (int)corners[1].Y);

            IntPtr hdc = graphics.GetHdc();
            try
            {
                LlCore.LlStgsysDrawPage(_file.Handle, hdc, IntPtr.Zero, false, (RECT)deviceRect, _pageIndex, true);
            }
            finally
            {
                graphics.ReleaseHdc(hdc);
            }
        }
    }
}
