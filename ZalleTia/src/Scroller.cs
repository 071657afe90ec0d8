/*
 * Draws a vertical list of text lines and keeps two indexes into it: selectedIndex, the chosen
 * line or -1, and topIndex, the first line drawn. Adding or clearing lines only invalidates the
 * control. Taps and arrow keys change the indexes and repaint at once with Refresh, and a tap or
 * Enter raises ClickEventHandler. A tap or an arrow key only ever selects a selectable line, and
 * GetSelected returns only such a line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Scroller
{
    /// <summary>
    /// A list of text lines drawn in Font, the selected one in SelectedFont. Lines added with
    /// AddItem can be selected and carry data; dialog lines are only shown. A tap selects the line
    /// under it, Up and Down move the selection and scroll it into view, and a tap or Enter raises
    /// ClickEventHandler.
    /// </summary>
    public class Scroller : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Raised on every tap, even one below the last line or on a dialog line, but on Enter only
        /// when a selectable line is selected.
        /// </summary>
        public event EventHandler ClickEventHandler;

        /// <summary>
        /// One line of the list; data is null for dialog lines.
        /// </summary>
        private class Item
        {
            public string text;
            public string data;
            public bool selectable;
        }

        private List<Item> items = new List<Item>();
        /// <summary>
        /// -1 means nothing is selected. After ClearAllItems(false) it can point past the end of
        /// the list, which GetSelected and OnPaint both guard against.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// Changed only by MoveSelection and reset to 0 by ClearAllItems(true).
        /// </summary>
        private int topIndex = 0;
        private Font selectedFont;

        public Scroller()
        {
            this.BackColor = Color.White;
            this.ForeColor = Color.Black;
            // AllPaintingInWmPaint skips the separate background erase, so the Clear in OnPaint is
            // what paints the background. OptimizedDoubleBuffer draws into a buffer first, so the
            // list does not flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public Font SelectedFont
        {
            // Falls back to Font when no selected font was set, so LineHeight and painting never
            // work with a null font.
            get { return this.selectedFont == null ? this.Font : this.selectedFont; }
            set { this.selectedFont = value; }
        }

        /// <summary>
        /// Empty, like EndInit: the designer calls them around property setting, and nothing here
        /// needs deferring.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void AddItem(string text, string data)
        {
            this.Add(text, data, true);
        }

        public void AddDialogItem(string text)
        {
            this.Add(text, null, false);
        }

        private void Add(string text, string data, bool selectable)
        {
            Item item = new Item();
            item.text = text;
            item.data = data;
            item.selectable = selectable;
            this.items.Add(item);
            // Invalidate only queues a repaint, so a run of AddItem calls is painted once.
            this.Invalidate();
        }

        /// <summary>
        /// Removes every line; with forgetSelection false the selected position and the scroll
        /// position stay for the lines added next.
        /// </summary>
        public void ClearAllItems(bool forgetSelection)
        {
            this.items.Clear();
            if (forgetSelection)
            {
                this.selectedIndex = -1;
                this.topIndex = 0;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Returns false, with both outputs null, when nothing is selected, when the index is stale
        /// after a clear, or when the line is a dialog line.
        /// </summary>
        public bool GetSelected(out string text, out string data)
        {
            if (this.selectedIndex >= 0 && this.selectedIndex < this.items.Count && this.items[this.selectedIndex].selectable)
            {
                text = this.items[this.selectedIndex].text;
                data = this.items[this.selectedIndex].data;
                return true;
            }
            text = null;
            data = null;
            return false;
        }

        private int LineHeight
        {
            // Rows fit the larger of the two fonts plus 2 pixels, so a selected line fits the same
            // row; font heights of 17 and 19 give rows of 21 pixels.
            get { return Math.Max(this.Font.Height, this.SelectedFont.Height) + 2; }
        }

        private int VisibleLines
        {
            // Never less than 1, so the scrolling arithmetic holds even when the control is
            // shorter than one row; a height of 188 with 21-pixel rows gives 8.
            get { return Math.Max(1, this.Height / this.LineHeight); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(this.BackColor);
            using (Brush textBrush = new SolidBrush(this.ForeColor))
            {
                // Draws one line beyond VisibleLines, so a partly shown row at the bottom edge is
                // still painted.
                for (int i = this.topIndex; i < this.items.Count && i < this.topIndex + this.VisibleLines + 1; i++)
                {
                    int y = (i - this.topIndex) * this.LineHeight;
                    Font font = this.Font;
                    // A stale selectedIndex that lands on a dialog line gets no highlight.
                    if (i == this.selectedIndex && this.items[i].selectable)
                    {
                        font = this.SelectedFont;
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, 0, y, this.Width, this.LineHeight);
                    }
                    e.Graphics.DrawString(this.items[i].text, font, textBrush, 2, y + 1);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Focus();
            // Maps the tap to a row: topIndex 3, LineHeight 21 and Y 50 give 3 + 2 = 5. A tap
            // below the last line or on a dialog line keeps the old selection.
            int index = this.topIndex + e.Y / this.LineHeight;
            if (index < this.items.Count && this.items[index].selectable)
            {
                this.selectedIndex = index;
            }
            // Refresh paints at once, so the new highlight is visible before the click handlers
            // run.
            this.Refresh();
            this.RaiseClick();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Marking these keys as input keys lets them reach OnKeyDown instead of being used for
            // focus navigation or the form's accept button.
            return keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Return || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                this.MoveSelection(e.KeyCode == Keys.Down ? 1 : -1);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                string text, data;
                if (this.GetSelected(out text, out data))
                {
                    this.RaiseClick();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Moves to the next selectable line in that direction, over dialog lines, and scrolls it
        /// into view. Past the last selectable line the selection stays.
        /// </summary>
        private void MoveSelection(int step)
        {
            // With nothing selected (-1), Down reaches the first selectable line and Up finds
            // nothing.
            for (int i = this.selectedIndex + step; i >= 0 && i < this.items.Count; i += step)
            {
                if (this.items[i].selectable)
                {
                    this.selectedIndex = i;
                    break;
                }
            }
            // Scrolls so the selection becomes the top row when it is above the view, or the last
            // full row when it is below; VisibleLines 8, selectedIndex 10 and topIndex 0 give
            // topIndex 10 - 8 + 1 = 3.
            if (this.selectedIndex >= 0 && this.selectedIndex < this.topIndex)
            {
                this.topIndex = this.selectedIndex;
            }
            else if (this.selectedIndex >= this.topIndex + this.VisibleLines)
            {
                this.topIndex = this.selectedIndex - this.VisibleLines + 1;
            }
            this.Refresh();
        }

        private void RaiseClick()
        {
            if (this.ClickEventHandler != null)
            {
                this.ClickEventHandler(this, EventArgs.Empty);
            }
        }
    }
}
