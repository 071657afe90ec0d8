/*
 * Keeps two parallel lists, buttons and panels, where button i stands for panel i, and AddButton
 * is the only method that grows them. LayoutButtons splits the bar's width into slices on every
 * add and resize. A button press records its panel as the selected one before raising
 * ClickEventHandler, so a handler can read it through GetSelectedPanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TabBar
{
    /// <summary>
    /// A row of buttons, one for each panel added, sharing the bar's width. Pressing a button
    /// selects its panel and raises ClickEventHandler.
    /// </summary>
    public class TabBar : UserControl, ISupportInitialize
    {
        public event EventHandler ClickEventHandler;

        private List<BitmapButton.BitmapButton> buttons = new List<BitmapButton.BitmapButton>();
        private List<UserControl> panels = new List<UserControl>();
        /// <summary>
        /// Null until the first button press; the bar only records this panel and never shows or
        /// hides a panel itself.
        /// </summary>
        private UserControl selectedPanel;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void AddButton(UserControl panel, Image image, string label)
        {
            BitmapButton.BitmapButton button = new BitmapButton.BitmapButton();
            button.BackgroundImage = image;
            button.Label = label;
            button.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            // TabIndex follows the order in which buttons were added.
            button.TabIndex = this.buttons.Count;
            button.MouseDown += new MouseEventHandler(this.button_MouseDown);
            this.buttons.Add(button);
            this.panels.Add(panel);
            this.Controls.Add(button);
            this.LayoutButtons();
        }

        public UserControl GetSelectedPanel()
        {
            return this.selectedPanel;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.LayoutButtons();
        }

        private void LayoutButtons()
        {
            for (int i = 0; i < this.buttons.Count; i++)
            {
                // Each edge is computed from the whole width, so rounding never leaves a gap: a
                // width of 240 with 7 buttons gives edges at 0, 34, 68, 102, 137, 171, 205 and
                // 240.
                int left = this.Width * i / this.buttons.Count;
                int right = this.Width * (i + 1) / this.buttons.Count;
                this.buttons[i].Bounds = new Rectangle(left, 0, right - left, this.Height);
            }
        }

        private void button_MouseDown(object sender, MouseEventArgs e)
        {
            // IndexOf finds the pressed button's position, and that same position picks its panel,
            // so this relies on the two lists staying in step.
            this.selectedPanel = this.panels[this.buttons.IndexOf((BitmapButton.BitmapButton)sender)];
            if (this.ClickEventHandler != null)
            {
                this.ClickEventHandler(this, EventArgs.Empty);
            }
        }
    }
}
