/*
 * Shared touch types: an event handler delegate, an empty event-args class and six touch action
 * kinds, from Entered through Cancelled.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;

namespace NordeZa.Effects.Touch
{
    public delegate void TouchActionEventHandler(object sender, TouchActionEventArgs args);

    public class TouchActionEventArgs : System.EventArgs
    {
    }

    public enum TouchActionType
    {
        Entered,
        Pressed,
        Moved,
        Released,
        Exited,
        Cancelled
    }
}
