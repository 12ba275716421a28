using NorteNor.Common;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace NorteNor.ApplicationThreads
{
    class Thread_TimerChange
    {
        /// <summary>
        /// This event is invoked when the wallpaper must be changed.
        /// </summary>
        public event EventHandler ChangeWallpaper;

        /// <summary>
        /// Event for change the value of the state of the thread.
        /// </summary>
        public event EventHandler<ChangeStateEventArgs> StateEvent;

        /// <summary>
        /// Event raised when the date of the next change is set.
        /// </summary>
        public event EventHandler<NextChangeEventArgs> SetNextChangeDateTime;

        /// <summary>
        /// The instance of the class.
        /// </summary>
        static Thread_TimerChange _theUniqueInstance = new Thread_TimerChange();

        /// <summary>
        /// The timer to check the next wallpaper.
        /// </summary>
        private System.Windows.Forms.Timer _timer;

        /// <summary>
        /// The position of the mouse.
        /// </summary>
        private Point _lastMousePosition = new Point();

        /// <summary>
        /// The date of the last change.
        /// </summary>
        private DateTime? _lastChange = null;

        /// <summary>
        /// The next change.
        /// </summary>
        private DateTime? _nextChange = null;

        /// <summary>
        /// The Date and Time of the last mouse movement.
        /// </summary>
        private DateTime _timeLastMousePosition;

        /// <summary>
        /// The TimeSpan of With how time the mouse stay at the same place.
        /// </summary>
        private TimeSpan _timeSpanLastMousePosition;

        /// <summary>
        /// Get the next change date.
        /// </summary>
        public DateTime? NextChange
        {
            get
            {
                return _nextChange;
            }
            private set 
            {
                _nextChange = value;

                // Invoke the Event
                if (SetNextChangeDateTime != null && value != null)
                {
                    SetNextChangeDateTime(this, new NextChangeEventArgs(value.Value));
                }
            }
        }

        /// <summary>
        /// Get the current instance.
        /// </summary>
        public static Thread_TimerChange Instance
        {
            get
            {
                return _theUniqueInstance;
            }
        }

        /// <summary>
        /// The private constructor of the class.
        /// </summary>
        private Thread_TimerChange()
        {
            this._timer = new Timer();
            _timer.Tick += new EventHandler(_timer_Tick);
            this._timer.Interval = 1000;
        }

        /// <summary>
        /// Function that check the mouse position.
        /// </summary>
        private void CheckMousePosition()
        {
            Point currentMousePosition = Cursor.Position;

            if (_lastMousePosition == currentMousePosition)
            {
                _timeSpanLastMousePosition = System.DateTime.Now - _timeLastMousePosition;
            }
            else
            {
                _lastMousePosition = currentMousePosition;
                _timeLastMousePosition = System.DateTime.Now;
                _timeSpanLastMousePosition = TimeSpan.Zero;
            }

            System.Diagnostics.Debug.WriteLine(" Time Last Mouse Position -> " + _timeSpanLastMousePosition.ToString() + " / " + Properties.Settings.Default.DisableInterval.ToString());

        }

        /// <summary>
        /// Function that reset the time of the last change.
        /// </summary>
        public void Reset_LastChange()
        {
            if (!_timer.Enabled)
            {
                return;
            }
            _lastChange = DateTime.Now;
        }

        /// <summary>
        /// The Tick of the timer.
        /// This function is called when the timer is in tick.
        /// </summary>
        /// <param name="sender">The instance of the class.</param>
        /// <param name="e">The parameter of the event.</param>
        void _timer_Tick(object sender, EventArgs e)
        {
            CheckMousePosition();

            if (!_lastChange.HasValue)
            {
                _lastChange = DateTime.Now;
            }

            DateTime maxDateChange = _lastChange.Value;
            DateTime nowDate = System.DateTime.Now;

            TimeSpan lastTimeChange = nowDate - maxDateChange;
            TimeSpan ts = Properties.Settings.Default.ChangeInterval - lastTimeChange;
            DateTime theNextChange = nowDate + ts;

            if (_nextChange == null || theNextChange != _nextChange)
            {
                NextChange = theNextChange;
            }

#if DEBUG
            Debug.WriteLine(" NOW : " + nowDate.ToString() + " - LASTCHANGE " + maxDateChange.ToString());
            Debug.WriteLine(" + " + FctTime.TimeSpan2Str(lastTimeChange));
            Debug.WriteLine(" + " + FctTime.TimeSpan2Str(ts));
            Debug.WriteLine(" + " + theNextChange.ToString());
            Debug.WriteLine(" + INTERVAL " + FctTime.TimeSpan2Str(Properties.Settings.Default.ChangeInterval));
#endif

            if (lastTimeChange >= Properties.Settings.Default.ChangeInterval)
            {
                _lastChange = DateTime.Now;
                
                if (!Properties.Settings.Default.DisableAutoChange || _timeSpanLastMousePosition < Properties.Settings.Default.DisableInterval)
                {
                    OnChangeWallpaper();
                }
#if DEBUG
                Debug.WriteLine("CHANGE");
                return;
#endif
            }
#if DEBUG
            Debug.WriteLine("NO CHANGE");
#endif
        }

        /// <summary>
        /// Function that change the value of the thread timer.
        /// </summary>
        /// <param name="theVal">The new value of the timer.</param>
        public void Enabled(bool theVal)
        {
            if (theVal)
            {
                Start();
            }
            else
            {
                this.Stop();
            }
        }

        /// <summary>
        /// Function that raise the state event.
        /// </summary>
        private void OnStateEvent()
        {
            if (StateEvent != null)
            {
                StateEvent(this, new ChangeStateEventArgs(this.isAlive()));
            }
        }

        /// <summary>
        /// Function that raise the event when the wallpaper must be changed.
        /// </summary>
        private void OnChangeWallpaper()
        {
            if (ChangeWallpaper != null)
            {
                ChangeWallpaper(this, null);
            }
        }

        /// <summary>
        /// Start the timer.
        /// </summary>
        public void Start()
        {
            this._timer.Start();
            OnStateEvent();
        }

        /// <summary>
        /// Stop the timer.
        /// </summary>
        public void Stop()
        {
            this._timer.Stop();
            OnStateEvent();
        }

        /// <summary>
        /// Check if the timer is alive.
        /// </summary>
        /// <returns>Is the timer alive ?</returns>
        public bool isAlive()
        {
            return this._timer.Enabled;
        }
    }

    public class ChangeStateEventArgs : EventArgs
    {
        private bool _state;

        public bool State
        {
            get
            {
                return _state;
            }
        }

        public ChangeStateEventArgs(bool state)
        {
            _state = state;
        }
    }

    public class NextChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The new datetime
        /// </summary>
        private DateTime _nextChange;

        /// <summary>
        /// Get the new datetime.
        /// </summary>
        public DateTime NextChange
        {
            get
            {
                return _nextChange;
            }
        }

        public NextChangeEventArgs(DateTime nextChange)
        {
            _nextChange = nextChange;
        }
    }
}
