/*
 * Prints the pages of a stored preview file through the standard PrintDocument pipeline.
 * OnBeginPrint loads the file if needed and moves to the first page. OnQueryPageSettings copies
 * that page's orientation and paper size, and OnPrintPage draws the page and advances, continuing
 * while pages remain.
 */
using evrilix.ListLabel19;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.IO;

namespace evrilix.ListLabel19
{
	[Description("A print document descendant that allows to display the output in .NET's PrintPreviewControl.")]
	[DefaultProperty("PreviewFilename")]
	[ToolboxBitmap(typeof(resfinder), "evrilix.ListLabel19.ListLabel.bmp")]
	[ToolboxItem(true)]
	[ToolboxItemFilter("System.Windows.Forms")]
	[DesignTimeVisible(true)]
	[DesignerCategory("Windows Forms")]
	public class ListLabelDocument : System.Drawing.Printing.PrintDocument, IDisposable
	{
		public ListLabelDocument()
		{
		}

		public ListLabelDocument(string previewFilename)
		{
			_previewFilename = previewFilename;
		}

		public ListLabelDocument(PreviewFile previewFile)
		{
			PreviewFile = previewFile;
		}

		/// <summary>
		/// The document disposes its PreviewFile, including one handed to the constructor, so the
		/// caller must not use that file after disposing the document.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (PreviewFile != null)
					PreviewFile.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private string _previewFilename;

		[Description("Filename of the preview file")]
		public string PreviewFilename
		{
			get { return _previewFilename; }
			set
			{
				// Clearing PreviewFile makes the next OnBeginPrint load the file from the new
				// name.
				PreviewFile = null;
				_previewFilename = value;
			}
		}

		[Description("Filename of the preview file")]
		[Browsable(false)]
		public PreviewFile PreviewFile { get; set; }

		private PreviewFileEnumerator _enumerator;

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			if (PreviewFile == null)
				if (File.Exists(PreviewFilename))
				{
					PreviewFile = new PreviewFile(PreviewFilename, true);
				}
				else
				{
					// Printing is cancelled when no preview file is set and the named file does
					// not exist, or when the file has no pages.
					e.Cancel = true;
					return;
				}

			_enumerator = (PreviewFileEnumerator)PreviewFile.GetEnumerator();
			if (!_enumerator.MoveNext())
			{
				e.Cancel = true;
				return;
			}

			base.OnBeginPrint(e);
		}

		protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
		{
			e.PageSettings.Landscape = _enumerator.Current.PageSettings.Landscape;
			e.PageSettings.PaperSize = _enumerator.Current.PageSettings.PaperSize;

			base.OnQueryPageSettings(e);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			_enumerator.Current.Draw(e.Graphics);

			// HasMorePages follows MoveNext, so the last page ends the job, and the next
			// OnQueryPageSettings sees the page that follows.
			e.HasMorePages = _enumerator.MoveNext();

			base.OnPrintPage(e);
		}
	}
}
