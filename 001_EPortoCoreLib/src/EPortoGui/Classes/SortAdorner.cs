/*
 * Draws a small black triangle on an adorned element to show the sort direction.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace EPortoGui.Classes
{
	public class SortAdorner : Adorner
	{
		public ListSortDirection Direction { get; private set; }

		/// <summary>
		/// The ascending triangle points down with its base at the top; the descending one points
		/// up.
		/// </summary>
		private static readonly Geometry ascGeometry = Geometry.Parse("M 0,0 L 10,0 L 5,5 Z");
		private static readonly Geometry descGeometry = Geometry.Parse("M 0,5 L 10,5 L 5,0 Z");

		/// <summary>
		/// Initializes a new instance of the <see cref="SortAdorner"/> class.
		/// </summary>
		public SortAdorner(UIElement element, ListSortDirection dir)
			: base(element)
		{
			this.Direction = dir;
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);

			// Elements narrower than 20 get no triangle.
			if (this.AdornedElement.RenderSize.Width < 20)
			{
				return;
			}

			// Places the 10×5 triangle so it ends 5 px before the right edge and is centred
			// vertically. For a 100×25 element the offset is (85,10).
			drawingContext.PushTransform(new TranslateTransform(this.AdornedElement.RenderSize.Width - 15, (this.AdornedElement.RenderSize.Height - 5) / 2));
			drawingContext.DrawGeometry(Brushes.Black, null, this.Direction == ListSortDirection.Ascending ? ascGeometry : descGeometry);
			drawingContext.Pop();
		}
	}
}
