/*
 * Checks the change timer singleton. The constructor sets a one second interval and subscribes to
 * the change and next-change events, and Dispose stops the timer, unsubscribes and reloads
 * settings, because each fact gets a new instance while the timer outlives it. With auto change
 * allowed, two changes and a next change time must arrive and the thread must stop when disabled;
 * with a zero idle limit no change may arrive.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using NorteNor.ApplicationThreads;
using NorteNor.Properties;
using Xunit;

namespace NorteNor.Tests
{
    public class TimerTests : IDisposable
    {
        private int _changes;
        private DateTime? _nextChange;

        public TimerTests()
        {
            Settings.Default.ChangeInterval = TimeSpan.FromSeconds(1);
            Thread_TimerChange.Instance.ChangeWallpaper += OnChange;
            Thread_TimerChange.Instance.SetNextChangeDateTime += OnNextChange;
        }

        public void Dispose()
        {
            Thread_TimerChange.Instance.Enabled(false);
            Thread_TimerChange.Instance.ChangeWallpaper -= OnChange;
            Thread_TimerChange.Instance.SetNextChangeDateTime -= OnNextChange;
            // Reload drops the interval and flags set here without saving, so later facts see the
            // stored values.
            Settings.Default.Reload();
        }

        private void OnChange(object sender, EventArgs e)
        {
            _changes++;
        }

        private void OnNextChange(object sender, NextChangeEventArgs e)
        {
            _nextChange = e.NextChange;
        }

        /// <summary>
        /// Pumps window messages and sleeps 20 ms each turn, ending at the deadline or as soon as
        /// the change count reaches changes.
        /// </summary>
        private void RunFor(TimeSpan time, int changes)
        {
            DateTime end = DateTime.Now + time;
            while (DateTime.Now < end && _changes < changes)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void TheTimerAsksForAChangeEveryIntervalAndTellsTheNextOne()
        {
            Settings.Default.DisableAutoChange = false;

            Thread_TimerChange.Instance.Enabled(true);
            // At a one second interval two changes come after about two seconds; ten seconds only
            // caps a timer that never fires.
            RunFor(TimeSpan.FromSeconds(10), 2);
            Thread_TimerChange.Instance.Enabled(false);

            // Exactly 2, because the wait ends at 2 and the timer is disabled right after.
            Assert.Equal(2, _changes);
            Assert.True(_nextChange.HasValue);
            Assert.False(Thread_TimerChange.Instance.isAlive());
        }

        [Fact]
        public void NoChangeWhileTheMouseHasBeenIdleLongerThanDisableInterval()
        {
            Settings.Default.DisableAutoChange = true;
            // With a zero limit any idle time exceeds it, so no change may come in 2.5 s although
            // two intervals pass.
            Settings.Default.DisableInterval = TimeSpan.Zero;

            Thread_TimerChange.Instance.Enabled(true);
            RunFor(TimeSpan.FromSeconds(2.5), 1);

            Assert.Equal(0, _changes);
        }
    }
}
