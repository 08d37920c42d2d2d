/*
 * Wraps one System.Timers.Timer per instance. InitTimer sets the interval and the reset mode and
 * subscribes the handler, then StartTimer and StopTimer switch it on and off.
 */
using System;
using System.Timers;

namespace NordeZa.Services.AdvancedTimer
{
    /// <summary>
    /// IAdvancedTimer over a System.Timers.Timer; the handler runs on the thread pool.
    /// </summary>
    public class AdvancedTimer : IAdvancedTimer
    {
        private readonly Timer _timer = new Timer();

        public void InitTimer(int interval, EventHandler handler, bool autoReset = true)
        {
            // The interval is in milliseconds and must be above zero, or the Timer setter throws.
            _timer.Interval = interval;
            _timer.AutoReset = autoReset;
            // Each InitTimer call adds one more subscription, and earlier handlers keep firing.
            _timer.Elapsed += (sender, args) => handler(sender, args);
        }

        public void StartTimer()
        {
            _timer.Start();
        }

        public void StopTimer()
        {
            _timer.Stop();
        }

        public bool IsTimerEnabled => _timer.Enabled;

        public int Interval
        {
            // The cast drops any fractional milliseconds.
            get => (int)_timer.Interval;
            set => _timer.Interval = value;
        }
    }
}
