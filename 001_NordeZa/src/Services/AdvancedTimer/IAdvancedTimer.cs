/*
 * Timer contract: InitTimer supplies the interval, the handler and the auto-reset flag, Start and
 * Stop control the timer, and IsTimerEnabled reports whether it is enabled.
 */
using System;

namespace NordeZa.Services.AdvancedTimer
{
    public interface IAdvancedTimer
    {
        void InitTimer(int interval, EventHandler handler, bool autoReset = true);
        void StartTimer();
        void StopTimer();
        bool IsTimerEnabled { get; }

        int Interval { get; set; }
    }
}
