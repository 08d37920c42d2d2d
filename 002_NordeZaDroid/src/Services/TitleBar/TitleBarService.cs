/*
 * Android implementation of the title-bar actions, both acting on the activity taken from
 * Forms.Context: closing finishes it and removes its task from recents, while minimizing moves the
 * task to the background.
 */
using System.Threading.Tasks;
using NordeZa.Services.TitleBar;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(NordeZa.Droid.Services.TitleBar.TitleBarService))]

namespace NordeZa.Droid.Services.TitleBar
{
    public class TitleBarService : ITitleBarService
    {
        public void CloseApp()
        {
            Android.App.Activity activity = (Android.App.Activity)Forms.Context;
            activity.FinishAndRemoveTask();
        }

        public Task MinimizeApp()
        {
            Android.App.Activity activity = (Android.App.Activity)Forms.Context;
            activity.MoveTaskToBack(true);
            return Task.FromResult(0);
        }
    }
}
