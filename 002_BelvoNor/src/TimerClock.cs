/*
 * A countdown clock. A one-second Windows Forms timer lowers the remaining seconds and rewrites an
 * mm:ss label. The start button toggles the timer, while the reset button or a new StartValue
 * reloads the full time. TimerEnabled keeps the timer and the start button's Set image in step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelvoNor
{
    /// <summary>
    /// A countdown of StartValue minutes, started and stopped by one button and put back by the
    /// other.
    /// </summary>
    public class TimerClock : UserControl
    {
        private readonly Timer _timer = new Timer { Interval = 1000 };
        private readonly Label _timeLabel = new Label { AutoSize = true, Location = new Point(0, 10) };
        private readonly ImageButton _startButton = new ImageButton { BaseImageName = "startTimer", Size = new Size(32, 32), BackgroundImageLayout = ImageLayout.Zoom };
        private readonly ImageButton _resetButton = new ImageButton { BaseImageName = "resetTimer", Size = new Size(32, 32), BackgroundImageLayout = ImageLayout.Zoom };
        /// <summary>
        /// -1 means no value has been given yet, so the first StartValue, even 0, counts as a
        /// change and resets the clock.
        /// </summary>
        private int _startValue = -1;
        private int _secondsLeft;

        public TimerClock()
        {
            _startButton.Location = new Point(190, 16);
            _resetButton.Location = new Point(230, 16);
            Controls.AddRange(new Control[] { _timeLabel, _startButton, _resetButton });
            // While running, a press stops the clock. While stopped, a press starts it only if
            // time is left, so at 00:00 it stays off.
            _startButton.Click += (s, e) => TimerEnabled = !_timer.Enabled && _secondsLeft > 0;
            _resetButton.Click += (s, e) => Reset();
            _timer.Tick += timer_Tick;
        }

        /// <summary>
        /// The minutes to count down; a new value resets a stopped clock, the same value changes
        /// nothing.
        /// </summary>
        public int StartValue
        {
            set
            {
                // A running clock keeps counting down its old time, and the new minutes apply at
                // the next reset.
                if (value == _startValue) return;
                _startValue = value;
                if (!_timer.Enabled) Reset();
            }
        }

        public bool TimerEnabled
        {
            set
            {
                _timer.Enabled = value;
                _startButton.Set = value;
            }
        }

        public Font TimerFont
        {
            set { _timeLabel.Font = value; }
        }

        private void Reset()
        {
            TimerEnabled = false;
            // Negative minutes count as zero: StartValue 5 gives 300 seconds, and -3 gives 0.
            _secondsLeft = Math.Max(0, _startValue) * 60;
            ShowTime();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // At 1 second left the tick shows 00:00 and stops the timer. The clamp keeps the count
            // from going below zero.
            _secondsLeft--;
            if (_secondsLeft <= 0)
            {
                _secondsLeft = 0;
                TimerEnabled = false;
            }
            ShowTime();
        }

        private void ShowTime()
        {
            // Minutes are not capped at 59: 90 minutes shows 90:00, and 125 seconds shows 02:05.
            _timeLabel.Text = string.Format("{0:00}:{1:00}", _secondsLeft / 60, _secondsLeft % 60);
        }
    }
}
