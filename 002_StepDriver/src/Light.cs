/*
 * A colored indicator. Setting Value or either color repaints BackColor through UpdateColor. A
 * click, unless ReadOnly, flips Value and then raises ValueClick, so handlers already see the new
 * value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StepDriver
{
    /// <summary>
    /// 指示灯：Value 为真时显示 ColorTrue，否则显示 ColorFalse；非只读时点击切换 Value 并触发 ValueClick
    /// </summary>
    public class Light : UserControl
    {
        public delegate void ValueClickedEventHandler(object sender, EventArgs e);
        public event ValueClickedEventHandler ValueClick;

        /// <summary>
        /// The constructor never calls UpdateColor, so a new Light keeps its inherited BackColor
        /// until Value or a color is first set.
        /// </summary>
        private bool value;
        private Color colorTrue = Color.Green;
        private Color colorFalse = Color.DarkGray;

        public bool ReadOnly { get; set; }

        public bool Value
        {
            get { return value; }
            set { this.value = value; UpdateColor(); }
        }

        public Color ColorTrue
        {
            get { return colorTrue; }
            set { colorTrue = value; UpdateColor(); }
        }

        public Color ColorFalse
        {
            get { return colorFalse; }
            set { colorFalse = value; UpdateColor(); }
        }

        private void UpdateColor()
        {
            BackColor = value ? colorTrue : colorFalse;
        }

        protected override void OnClick(EventArgs e)
        {
            // base.OnClick raises Click before the ReadOnly check, so Click subscribers run even
            // on a read-only light.
            base.OnClick(e);
            if (ReadOnly) return;
            Value = !Value;
            if (ValueClick != null) ValueClick(this, e);
        }
    }
}
