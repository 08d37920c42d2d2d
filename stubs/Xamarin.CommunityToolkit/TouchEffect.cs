// Stand-in for Xamarin.CommunityToolkit TouchEffect (not served here): a tap on the view runs Command; pressed looks are only stored.
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.Effects
{
    public static class TouchEffect
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null, propertyChanged: UpdateTap);
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(TouchEffect), null, propertyChanged: UpdateTap);
        public static readonly BindableProperty PressedScaleProperty =
            BindableProperty.CreateAttached("PressedScale", typeof(double), typeof(TouchEffect), 1d);
        public static readonly BindableProperty PressedOpacityProperty =
            BindableProperty.CreateAttached("PressedOpacity", typeof(double), typeof(TouchEffect), 1d);
        public static readonly BindableProperty AnimationDurationProperty =
            BindableProperty.CreateAttached("AnimationDuration", typeof(int), typeof(TouchEffect), 0);

        static readonly BindableProperty TapProperty =
            BindableProperty.CreateAttached("Tap", typeof(TapGestureRecognizer), typeof(TouchEffect), null);

        public static ICommand GetCommand(BindableObject view) => (ICommand)view.GetValue(CommandProperty);
        public static void SetCommand(BindableObject view, ICommand value) => view.SetValue(CommandProperty, value);
        public static object GetCommandParameter(BindableObject view) => view.GetValue(CommandParameterProperty);
        public static void SetCommandParameter(BindableObject view, object value) => view.SetValue(CommandParameterProperty, value);
        public static double GetPressedScale(BindableObject view) => (double)view.GetValue(PressedScaleProperty);
        public static void SetPressedScale(BindableObject view, double value) => view.SetValue(PressedScaleProperty, value);
        public static double GetPressedOpacity(BindableObject view) => (double)view.GetValue(PressedOpacityProperty);
        public static void SetPressedOpacity(BindableObject view, double value) => view.SetValue(PressedOpacityProperty, value);
        public static int GetAnimationDuration(BindableObject view) => (int)view.GetValue(AnimationDurationProperty);
        public static void SetAnimationDuration(BindableObject view, int value) => view.SetValue(AnimationDurationProperty, value);

        // Gives the view one tap recognizer carrying the effect's command and parameter.
        static void UpdateTap(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is View view))
            {
                return;
            }
            var tap = (TapGestureRecognizer)view.GetValue(TapProperty);
            if (tap == null)
            {
                if (GetCommand(view) == null)
                {
                    return;
                }
                tap = new TapGestureRecognizer();
                view.SetValue(TapProperty, tap);
                view.GestureRecognizers.Add(tap);
            }
            tap.Command = GetCommand(view);
            tap.CommandParameter = GetCommandParameter(view);
        }
    }
}
