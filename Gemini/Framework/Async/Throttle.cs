/*
 * Debounces calls: every Tick restarts a DispatcherTimer, so the target runs only after a full
 * timeout passes with no further Tick. It runs on the dispatcher of the thread that created the
 * Throttle. Timer_Tick stops the timer before invoking, so each quiet period fires the target
 * once.
 */
using System;
using System.Windows.Threading;
using elrolia.Util.Annotations;

namespace Gemini.Framework.Async
{
    public class Throttle
    {
        [NotNull]
        private readonly Action _target;
        [NotNull]
        private readonly DispatcherTimer _timer;

        public Throttle(TimeSpan timeout, [NotNull] Action target)
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            _target = target;
            _timer = new DispatcherTimer { Interval = timeout };
            _timer.Tick += Timer_Tick;
        }

        public void Tick()
        {
            _timer.Stop();
            _timer.Start();
        }

        private void Timer_Tick(object sender, [NotNull] EventArgs e)
        {
            _timer.Stop();
            _target();
        }
    }
}
