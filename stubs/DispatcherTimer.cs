// Stand-in for UWP's Windows.UI.Xaml.DispatcherTimer, which runs only on Windows, so that
// src/DataGenerator.cs can run under the tests here. It holds only the members DataGenerator
// uses. Ticks come from a thread-pool timer, but a lock lets only one run at a time, as on
// UWP's single UI thread, and no tick starts once Stop has returned.
using System;
using System.Threading;

namespace Windows.UI.Xaml
{
    public class DispatcherTimer
    {
        private readonly object gate = new object();
        private Timer timer;

        public TimeSpan Interval { get; set; }

        public event EventHandler<object> Tick;

        public void Start()
        {
            lock (gate)
            {
                timer?.Dispose();
                // This constructor hands the new Timer itself to OnTimer as its state.
                timer = new Timer(OnTimer);
                timer.Change(Interval, Interval);
            }
        }

        public void Stop()
        {
            lock (gate)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        private void OnTimer(object state)
        {
            lock (gate)
            {
                // A callback of a timer that Stop or a later Start has replaced raises nothing.
                if (state == timer)
                    Tick?.Invoke(this, null);
            }
        }
    }
}
