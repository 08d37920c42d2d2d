/*
 * Provides an attached double property, Left, that sets only a View's left margin. A change runs
 * LeftPropertyChanged, which calls SetLeft to rebuild Margin while keeping the current top, right
 * and bottom.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace NordeZa.Utils
{
    public static class Margin
    {
        public static readonly BindableProperty LeftProperty = BindableProperty.CreateAttached("Left", typeof(double), typeof(Margin), 0.0, propertyChanged: LeftPropertyChanged);

        static void LeftPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            SetLeft(bindable, (double)newValue);
        }

        public static void SetLeft(BindableObject element, double value)
        {
            if (element is View view)
            {
                var current = (Thickness)view.GetValue(View.MarginProperty);
                view.Margin = new Thickness(value, current.Top, current.Right, current.Bottom);
            }
        }

        /// <summary>
        /// Reads the View's actual margin rather than the stored attached value, so margin changes
        /// made elsewhere show up; non-View elements get the default 0.0.
        /// </summary>
        public static double GetLeft(BindableObject element)
        {
            if (element is View view)
            {
                return ((Thickness)view.GetValue(View.MarginProperty)).Left;
            }
            return (double)LeftProperty.DefaultValue;
        }
    }
}
