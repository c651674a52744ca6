/*
 * Draws a small filled triangle near the right edge of an adorned element to show a sort
 * direction, pointing up for ascending and down for descending. The direction is held per
 * instance, while the two triangle shapes are static and shared by all instances, and each
 * constructor parses them again.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace ValdaTia.Helper
{
    public class HeaderMark : Adorner
    {
        private ListSortDirection lsd;
        public ListSortDirection LSD { get => lsd; set => lsd = value;  }

        static private Geometry ascGeometry;
        static private Geometry ascMark { get => ascGeometry; set => ascGeometry = value; }

        static private Geometry descGeometry;
        static private Geometry descMark { get => descGeometry; set => descGeometry = value; }

        public HeaderMark(UIElement uie, ListSortDirection lsd) : base(uie)
        {
            LSD = lsd;

            ascMark = Geometry.Parse("M 0 4 L 3.5 0 L 7 4 Z");
            descMark = Geometry.Parse("M 0 0 L 3.5 4 L 7 0 Z");
        }

        protected override void OnRender(DrawingContext drawCtx)
        {
            base.OnRender(drawCtx);

            // An element narrower than 20 pixels has no room for the 7 pixel triangle placed 15
            // pixels from its right edge, so nothing is drawn.
            if (AdornedElement.RenderSize.Width < 20) return;

            // Moves the origin to 15 pixels left of the right edge and roughly centers the 4 pixel
            // tall triangle vertically.
            drawCtx.PushTransform(new TranslateTransform(
                AdornedElement.RenderSize.Width - 15,
                (AdornedElement.RenderSize.Height - 5) / 2));

            Geometry geom = ascMark;
            if (LSD == ListSortDirection.Descending)
                geom = descMark;
            drawCtx.DrawGeometry(Brushes.DodgerBlue, null, geom);
            // Pop undoes the PushTransform above, so later drawing on this context is not shifted.
            drawCtx.Pop();
        }
    }
}
