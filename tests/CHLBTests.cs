/*
 * Checks how CHLB reacts to left clicks at chosen points of a shown three-item list. A subclass
 * raises the click handler directly with raw coordinates, and each test then reads back check
 * marks or the selected index. Clicks land either a few pixels inside a row's edge, where the box
 * is, or 60 pixels in, on the text.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace _Cleaner.Tests
{
    public class CHLBTests
    {
        /// <summary>
        /// Exposes the protected OnMouseClick so a test can deliver a click without a real mouse.
        /// </summary>
        class ClickedCHLB : CHLB
        {
            public void ClickAt(int x, int y)
            {
                this.OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        static ClickedCHLB Shown(bool checkInCheckbox)
        {
            ClickedCHLB list = new ClickedCHLB();
            list.CheckInCheckbox = checkInCheckbox;
            list.Items.AddRange(new object[] { "one", "two", "three" });
            Form form = new Form();
            form.Controls.Add(list);
            form.Show();
            return list;
        }

        [Fact]
        public void RowClickChangesNoMarkWhenOff()
        {
            ClickedCHLB list = Shown(false);
            Rectangle row = list.GetItemRectangle(1);
            list.ClickAt(row.X + 60, row.Y + row.Height / 2);
            Assert.False(list.GetItemChecked(1));
        }

        [Fact]
        public void RowClickFlipsAndSelectsWhenOn()
        {
            ClickedCHLB list = Shown(true);
            Rectangle row = list.GetItemRectangle(1);
            list.ClickAt(row.X + 60, row.Y + row.Height / 2);
            Assert.True(list.GetItemChecked(1));
            Assert.Equal(1, list.SelectedIndex);
            list.ClickAt(row.X + 60, row.Y + row.Height / 2);
            Assert.False(list.GetItemChecked(1));
        }

        [Fact]
        public void BoxClickIsLeftToBaseList()
        {
            ClickedCHLB list = Shown(true);
            Rectangle row = list.GetItemRectangle(1);
            // Five pixels from the left edge counts as the box, so this click alone leaves the
            // mark off.
            list.ClickAt(row.X + 5, row.Y + row.Height / 2);
            Assert.False(list.GetItemChecked(1));
        }

        [Fact]
        public void RightToLeftTakesBoxAtRightEdge()
        {
            ClickedCHLB list = Shown(true);
            list.RightToLeft = RightToLeft.Yes;
            Rectangle row = list.GetItemRectangle(1);
            // With RightToLeft on, the box moves to the right edge, so this click leaves the mark
            // off. Five pixels from the left then counts as text and checks the item.
            list.ClickAt(row.Right - 3, row.Y + row.Height / 2);
            Assert.False(list.GetItemChecked(1));
            list.ClickAt(row.X + 5, row.Y + row.Height / 2);
            Assert.True(list.GetItemChecked(1));
        }

        [Fact]
        public void ClickBelowLastItemChangesNothing()
        {
            ClickedCHLB list = Shown(true);
            // Five pixels below the last row lies outside every item, so no index may become
            // checked.
            list.ClickAt(30, list.GetItemRectangle(2).Bottom + 5);
            Assert.Empty(list.CheckedIndices);
        }
    }
}
