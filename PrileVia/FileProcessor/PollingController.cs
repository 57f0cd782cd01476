using System.Threading;

namespace PrileVia.FileProcessor
{
    /// <summary>
    /// Calls the callback once, an interval after each StartPollingInterval. The callback starts
    /// the next interval itself when its lap is done, so laps never overlap.
    /// </summary>
    public class PollingController
    {
        private int _Interval;
        private PollingCallback _Callback;
        private Timer _Timer;

        /// <param name="interval">The interval in seconds.</param>
        public PollingController(int interval, PollingCallback callback)
        {
            _Interval = interval;
            _Callback = callback;
            _Timer = new Timer(TimerElapsed, null, Timeout.Infinite, Timeout.Infinite);
        }

        public void StartPollingInterval()
        {
            _Timer.Change(_Interval * 1000, Timeout.Infinite);
        }

        private void TimerElapsed(object state)
        {
            _Callback.Execute();
        }
    }
}
