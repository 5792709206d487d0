/*
 * Reads, replaces and appends plain text in a WPF RichTextBox through TextRange objects over its
 * FlowDocument.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace EPortoGui.Classes
{
	public static class XamlHelper
	{
		public static string GetTextFromRichTextBox(RichTextBox richTextBox)
		{
			string content = string.Empty;
			TextRange textRange = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
			return textRange.Text;
		}

		public static void InsertTextIntoRichTextBox(RichTextBox richTextBox, string text)
		{
			// The range covers the whole document, so setting Text replaces all content and
			// formatting.
			TextRange textRange = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
			textRange.Text = text;
		}

		public static void AppendTextToRichTextBox(RichTextBox richTextBox, string text)
		{
			// An empty range at the document end; the text is inserted with a leading newline, so
			// it starts on a new line.
			TextRange textRange = new TextRange(richTextBox.Document.ContentEnd, richTextBox.Document.ContentEnd);
			textRange.Text = "\n" + text;
		}
	}
}
