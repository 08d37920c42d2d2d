// Stand-in for AiForms.Layouts WrapLayout (not served here): lays its children out in rows, wrapping at the width.
using System;
using Xamarin.Forms;

namespace AiForms.Layouts
{
    public class WrapLayout : Layout<View>
    {
        public static readonly BindableProperty SpacingProperty =
            BindableProperty.Create(nameof(Spacing), typeof(double), typeof(WrapLayout), 0d, propertyChanged: Relayout);
        public static readonly BindableProperty IsSquareProperty =
            BindableProperty.Create(nameof(IsSquare), typeof(bool), typeof(WrapLayout), false, propertyChanged: Relayout);

        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
        public bool IsSquare { get => (bool)GetValue(IsSquareProperty); set => SetValue(IsSquareProperty, value); }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(Arrange(widthConstraint, null));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            Arrange(width, (child, r) => LayoutChildIntoBoundingRegion(child, new Rectangle(x + r.X, y + r.Y, r.Width, r.Height)));
        }

        // Places each visible child after the previous one, starting a new row when the width is used up.
        Size Arrange(double width, Action<View, Rectangle> place)
        {
            double left = 0, top = 0, rowHeight = 0, usedWidth = 0;
            foreach (var child in Children)
            {
                if (!child.IsVisible)
                {
                    continue;
                }
                var request = child.Measure(width, double.PositiveInfinity, MeasureFlags.IncludeMargins).Request;
                double w = Math.Min(request.Width, width);
                double h = IsSquare ? w : request.Height;
                if (left > 0 && left + w > width)
                {
                    left = 0;
                    top += rowHeight + Spacing;
                    rowHeight = 0;
                }
                place?.Invoke(child, new Rectangle(left, top, w, h));
                usedWidth = Math.Max(usedWidth, left + w);
                left += w + Spacing;
                rowHeight = Math.Max(rowHeight, h);
            }
            return new Size(usedWidth, top + rowHeight);
        }

        static void Relayout(BindableObject bindable, object oldValue, object newValue)
        {
            ((WrapLayout)bindable).InvalidateLayout();
        }
    }
}
