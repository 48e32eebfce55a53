/*
 * Implements a one-shot timeout on System.Timers.Timer. When the interval passes while the timer
 * is enabled, it disables itself and then either runs the callback or, if none is set, shows the
 * message and kills the process. Restart pushes the deadline back, and Stop cancels it.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Web;
namespace PelnoVo
{
    internal class WatchDog: System.Timers.Timer
    {
        public delegate void WatchDogCallback();
        public WatchDogCallback timeoutCallback;
        private double _timeout;
        private string _timeoutMessage = "WATCHDOG TimedOut";

        /// <summary>
        /// Always throws, so a watchdog can only be built with a message and an interval.
        /// </summary>
        public WatchDog() { throw new System.SystemException("WatchDog requires an argument"); }
        public WatchDog(string timeOutMessage, double intervalInMilliseconds) : base(intervalInMilliseconds)
        {
            timeoutCallback = null;
            _timeout = intervalInMilliseconds;
            _timeoutMessage = timeOutMessage;
            this.Elapsed += new System.Timers.ElapsedEventHandler(WatchDog_Elapsed);
            this.Enabled = true;
        }

        public WatchDog(string timeOutMessage, double intervalInMilliseconds, WatchDogCallback callback) : base(intervalInMilliseconds)
        {
            // If callback is null, the field stays null and a timeout takes the kill path.
            timeoutCallback += callback;
            _timeout = intervalInMilliseconds;
            _timeoutMessage = timeOutMessage;
            this.Elapsed += new System.Timers.ElapsedEventHandler(WatchDog_Elapsed);
            this.Enabled = true;
        }

        public void Restart ()
        {
            // Setting Interval on a running timer restarts its countdown, so with 5000 ms each
            // call buys another five seconds. Enabled is not touched, so a stopped or already
            // fired watchdog stays off.
            this.Interval =_timeout;
        }

        public void Stop()
        {
            this.Enabled = false;
        }

        private void WatchDog_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            // An Elapsed already queued on a pool thread can still arrive after Stop, so Enabled
            // is checked again here.
            if (this.Enabled == true)
            {
                if (this.timeoutCallback == null)
                {
                    this.Enabled = false;
                    // MessageBox.Show blocks this timer thread until the box is dismissed, and
                    // only then is the process killed.
                    MessageBox.Show(_timeoutMessage);
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                    return;
                }

                this.Enabled = false;
                timeoutCallback();
            }

        }
    };
}
