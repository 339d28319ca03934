/*
 * Adds up wall-clock time over one or more Start-to-Pause or Start-to-Stop intervals and exposes
 * the total as a TimeSpan. Start after Pause resumes adding to the total, while Start at any other
 * time resets it to zero. Pause and Stop each add the time since the last Start, but Stop right
 * after Pause only clears the paused flag, so the paused gap is never counted. WriteToDebug and
 * WriteToDebugWarning send the total through SPF tracing in the Performance category.
 */
using System;

namespace System.Timers
{
    public class StopWatch
    {
        private DateTime mobjDateStart;
        private DateTime mobjDateStop;
        private bool mblnIsPaused;
        private TimeSpan mobjTimeSpan;

        public StopWatch()
        {
            mblnIsPaused = false;
            mobjTimeSpan = System.TimeSpan.Zero;
        }

        public void Start()
        {
            // Example: Start, 2 s, Pause, any wait, Start, 3 s, Stop gives a TimeSpan of 5 s.
            if (IsPaused)
                mblnIsPaused = false;
            else
                mobjTimeSpan = System.TimeSpan.Zero;
            mobjDateStop = default(DateTime);
            mobjDateStart = DateTime.Now;
        }

        public void Stop()
        {
            // Stopping while paused keeps the total from the Pause, since no interval is running.
            if (IsPaused)
            {
                mblnIsPaused = false;
                return;
            }
            mobjDateStop = DateTime.Now;
            mobjTimeSpan = mobjTimeSpan.Add(mobjDateStop.Subtract(mobjDateStart));
        }

        public void Pause()
        {
            mblnIsPaused = true;
            mobjDateStop = DateTime.Now;
            mobjTimeSpan = mobjTimeSpan.Add(mobjDateStop.Subtract(mobjDateStart));
        }

        public bool IsPaused
        {
            get
            {
                return mblnIsPaused;
            }
        }

        public TimeSpan TimeSpan
        {
            get
            {
                return mobjTimeSpan;
            }
        }

        public override string ToString()
        {
            // TotalSeconds includes fractions, so 1.5 seconds prints as "1.5" in the current
            // culture.
            return this.TimeSpan.TotalSeconds.ToString();
        }

        public void WriteToDebug()
        {
            this.WriteToDebug("Time Taken");
        }

        public void WriteToDebug(string pstrOperation)
        {
            SPF.Diagnostics.Tracing.Verbose(SPF.Diagnostics.TracingTypes.Performance, pstrOperation, this.ToString());
        }

        public void WriteToDebugWarning(string pstrOperation)
        {
            // Milliseconds is only the 0–999 millisecond part of the total, so 2.5 s shows as 500
            // here.
            SPF.Diagnostics.Tracing.Warning(SPF.Diagnostics.TracingTypes.Performance, pstrOperation + ": " + this.TimeSpan.Milliseconds.ToString(), this.ToString());
        }
    }

}
