/*
 * A user control that draws a volume level as a row of bars, each taller than the one to its left.
 * Value, MinValue and MaxValue keep the level inside its range. GetBars turns the control's size,
 * percent margins and bar settings into one rectangle per step. With MinValue 0, the first Value
 * bars are active. With a negative MinValue, only the bar for Value is active, and the bar for
 * zero gets its own color. Drawing uses CreateGraphics on Paint, on Resize and when Value changes;
 * the other setters draw only in design mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BelvoNor
{
    public partial class VolumeIndicator : UserControl
    {
        private Color _defaultInActiveBarColor = Color.Gray;
        private Color _defaultActiveBarColor = Color.Black;
        private Color _defaultZeroBarColor = Color.LightGray;

        private const float DefaultTopMargin = 0f;
        private const float DefaultBottomMargin = 0f;
        private const float DefaultLeftMargin = 0f;
        private const float DefaultRightMargin = 0f;
        /// <summary>
        /// Bar width as a percent of each bar's slot; 75 leaves a quarter of the slot as a gap.
        /// </summary>
        private const float DefaultBarWidth = 75f;
        private const float DefaultMinBarHeight = 5f;

        /// <summary>
        /// Margins are percents of the control's width or height, not pixels.
        /// </summary>
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float BarWidth { get; set; }
        public float MinBarHeight { get; set; }

        private Color _activeBarColor;
        private Color _inActiveBarColor;
        private Color _zeroBarColor;

        private int _minValue;
        private int _maxValue;
        private int _value;

        /// <summary>
        /// Returns percentValue percent of value, so Percent(75, 15.8) gives 11.85.
        /// </summary>
        private float Percent(float percentValue, float value)
        { return (value * percentValue) / 100; }

        public VolumeIndicator()
        {
            InitializeComponent();

            this._maxValue = 10;
            this._minValue = 0;
            this._value = 5;
            this._inActiveBarColor = this._defaultInActiveBarColor;
            this._activeBarColor = this._defaultActiveBarColor;
            this._zeroBarColor = this._defaultZeroBarColor;
            TopMargin = DefaultTopMargin;
            BottomMargin = DefaultBottomMargin;
            LeftMargin = DefaultLeftMargin;
            RightMargin = DefaultRightMargin;
            BarWidth = DefaultBarWidth;
            MinBarHeight = DefaultMinBarHeight;
        }

        public Color ActiveBarColor
        {
            get { return this._activeBarColor; }
            // With false, Repaint draws only in design mode; at run time the new color shows on
            // the next Paint, Resize or Value change.
            set { this._activeBarColor = value; this.Repaint(false); }
        }

        public Color InActiveBarColor
        {
            get { return this._inActiveBarColor; }
            set { this._inActiveBarColor = value; this.Repaint(false); }
        }
        public Color ZeroBarColor
        {
            get { return this._zeroBarColor; }
            set { this._zeroBarColor = value; this.Repaint(false); }
        }


        public int MinValue
        {
            get
            { return this._minValue; }
            set
            {
                // Positive minimums are ignored, so MinValue stays at or below zero. Value is
                // raised first so it never falls under the new minimum.
                if (value > 0) { return; }
                if (this.Value < value)
                { this.Value = value; }
                this._minValue = value;
                this.Repaint(false);
            }
        }

        public int MaxValue
        {
            get
            { return this._maxValue; }

            set
            {
                // Lowers Value to the new maximum before storing it.
                if (this.Value > value)
                {
                    this.Value = value;
                }
                this._maxValue = value;
                this.Repaint(false);
            }
        }

        public int Value
        {
            get
            { return this._value; }
            set
            {
                // An out-of-range value is dropped without error and the old value stays.
                if (value > MaxValue || value < MinValue)
                { return; }

                this._value = value;
                this.Repaint(true);
            }
        }

        private void VolumeIndicator_Paint(object sender, PaintEventArgs e)
        {
            this.Repaint(true);
        }

        private void Repaint(bool force)
        {
            if (force || this.DesignMode)
            {
                // CreateGraphics needs a window handle, so nothing is drawn before the control is
                // created.
                if (!this.Created) { return; }

                using Graphics g = CreateGraphics();
                using var activeBar = new SolidBrush(this.ActiveBarColor);
                using var inActiveBar = new SolidBrush(this.InActiveBarColor);
                using var zeroBar = new SolidBrush(this.ZeroBarColor);

                if (this.MinValue == 0)
                {
                    // One bar per step. With Min 0, Max 10 and Value 5, all 10 bars are filled
                    // inactive and then the first 5 are drawn over as active. The count checks
                    // skip a fill when its list is empty, as at Value 0.
                    var allRectangles = this.GetBars(MaxValue - MinValue);
                    var activeRectangles = allRectangles.Take(this.Value);
                    if (!allRectangles.ToList().Count().Equals(0))
                    { g.FillRectangles(inActiveBar, allRectangles.ToArray()); }

                    if (!activeRectangles.ToList().Count.Equals(0))
                    { g.FillRectangles(activeBar, activeRectangles.ToArray()); }
                    return;
                }
                else
                {
                    if (this.MinValue < 0)
                    {
                        // One bar per integer from MinValue to MaxValue. With Min -5 and Max 5
                        // there are 11 bars, zero is index 5, and Value 2 lights index 7. Active
                        // is drawn last, so it covers the zero bar when Value is 0.
                        var allRects = this.GetBars(MaxValue - MinValue + 1);
                        var rect = allRects[Value - MinValue];
                        g.FillRectangles(inActiveBar, allRects.ToArray());
                        g.FillRectangle(zeroBar, allRects[0 - MinValue]);
                        g.FillRectangle(activeBar, rect);
                    }
                    else
                    { throw new Exception("MinValue cannot be greater then 0"); }
                }
            }
        }

        public List<RectangleF> GetBars(Int32 numberOfBars)
        {
            // Each bar gets an equal slot of the width left after margins. With the default 158 by
            // 99 size, zero margins and 10 bars, the slot is 15.8, the bar is 11.85 wide, the
            // working height is 99 and the shortest bar is 4.95.
            float ZeroBarWidth = (this.Width - Percent(this.LeftMargin + this.RightMargin, this.Width)) / numberOfBars;
            float BarWidth1 = Percent(this.BarWidth, ZeroBarWidth);
            float workingHeight = this.Height - Percent(this.TopMargin + this.BottomMargin, this.Height);
            float percentHeight = Percent(this.MinBarHeight, workingHeight);

            List<RectangleF> Rectangle = new List<RectangleF>();
            for (int i = 0; i < numberOfBars; i++)
            {
                RectangleF myRect = new RectangleF();
                myRect.Width = BarWidth1;
                // Heights grow linearly from MinBarHeight percent of the working height, from 4.95
                // to 89.6 in the example above. The tallest bar stays one step short of full
                // height.
                myRect.Height = percentHeight + (i * (workingHeight - percentHeight) / numberOfBars);
                myRect.X = Percent(this.LeftMargin, this.Width) + (ZeroBarWidth * i);
                // Aligns each bar to the bottom of the working area, shifted down by the top
                // margin.
                myRect.Y = workingHeight - myRect.Height + Percent(this.TopMargin, this.Height);
                Rectangle.Add(myRect);
            }
            return Rectangle;
        }

        private void VolumeIndicator_Resize(object sender, EventArgs e)
        {
            // Clears the old bars first, because drawing only paints over them and smaller new
            // bars would leave traces.
            using (Graphics g = CreateGraphics())
                g.Clear(this.BackColor);
            this.Repaint(true);
        }
    }

}
