/*
 * Lets a click anywhere on a row except its check-box glyph toggle that row's check state, but
 * only while CheckInCheckbox is true. The constructor attaches the click handler. The handler
 * finds the row under the pointer, measures the glyph for the row's current state and rebuilds the
 * glyph's rectangle, mirrored for right-to-left layout. When the click lies outside that
 * rectangle, it selects and toggles the row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VisualStyles = System.Windows.Forms.VisualStyles;

namespace _Cleaner
{
    public class CHLB : CheckedListBox
    {
        public CHLB()
        {
            // Every instance handles its own clicks; the handler returns at once while
            // CheckInCheckbox is false.
            this.MouseClick += new MouseEventHandler(this.CHLB_MouseClick);
        }
        bool MyCheckInCheckbox = false;
        /// <summary>
        /// Off by default, so the control behaves like a plain CheckedListBox until this is set.
        /// </summary>
        public bool CheckInCheckbox
        {
            get { return MyCheckInCheckbox; }
            set { MyCheckInCheckbox = value; }
        }
        private void CHLB_MouseClick(System.Object sender, MouseEventArgs e)
        {
            if (this.CheckInCheckbox)
            {
                Point pos = e.Location;
                int index = this.IndexFromPoint(pos);
                // A click below the last item, or on an empty list, changes nothing.
                if (index == ListBox.NoMatches)
                    return;
                Rectangle rect = this.GetItemRectangle(index);

                int glyphWidth = 0;

                VisualStyles.CheckBoxState checkBoxState = VisualStyles.CheckBoxState.UncheckedNormal;
                switch (this.GetItemCheckState(index))
                {
                    case CheckState.Unchecked:
                        checkBoxState = VisualStyles.CheckBoxState.UncheckedNormal;
                        break;
                    case CheckState.Checked:
                        checkBoxState = VisualStyles.CheckBoxState.CheckedNormal;
                        break;
                    case CheckState.Indeterminate:
                        checkBoxState = VisualStyles.CheckBoxState.MixedNormal;
                        break;
                    default:
                        checkBoxState = VisualStyles.CheckBoxState.UncheckedNormal;
                        break;
                }
                // The Graphics is needed only to measure the glyph and is disposed right after.
                Graphics g = this.CreateGraphics();
                glyphWidth = CheckBoxRenderer.GetGlyphSize(g, checkBoxState).Width;
                g.Dispose();
                // Centres the glyph vertically in the row, clamped at zero; e.g. row height 17 and
                // glyph 13 give top 2.
                int glyphTop = Math.Max((rect.Height - glyphWidth) / 2, 0);
                // When the glyph is taller than the row, the top was clamped to 0, so this moves
                // it above the row; e.g. row 10 and glyph 13 give top -3.
                if ((glyphTop + glyphWidth) > rect.Height)
                {
                    glyphTop = (rect.Height - glyphWidth);
                }
                // The glyph is square and sits 1 pixel in from the row's left edge.
                Rectangle checkRectangle = new Rectangle(rect.X + 1, rect.Y + glyphTop, glyphWidth, glyphWidth);
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    // Moves the glyph to the right edge; e.g. rect.X 0, width 200 and glyph 13
                    // give X 186.
                    int checkBoxLeftPadding = rect.X - glyphWidth - 1;
                    checkRectangle.X = rect.Width + checkBoxLeftPadding;
                }
                // Clicks inside the glyph are not handled here.
                if (!checkRectangle.Contains(pos))
                {
                    this.SelectedIndex = index;
                    // GetItemChecked is true for Indeterminate as well as Checked, so an
                    // indeterminate row becomes unchecked.
                    bool check = !GetItemChecked(index);
                    SetItemChecked(index, check);
                }
            }
        }
    }
}
