/*
 * Tests ComboBoxEx owner drawing by painting one item into a bitmap through the protected
 * OnDrawItem, and comparing it pixel by pixel with a bitmap drawn by hand. The hand-drawn one
 * shows the entry's value, not its key, in black on white, at the left edge and centred
 * vertically.
 */
namespace ElecApp.Tests
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ControlEx;
    using Xunit;

    public class ComboBoxExTests
    {
        /// <summary>
        /// OnDrawItem is protected, so this subclass exposes it for the test to call with its own
        /// DrawItemEventArgs and Graphics.
        /// </summary>
        private class DrawnComboBox : ComboBoxEx
        {
            public void Draw(DrawItemEventArgs e)
            {
                this.OnDrawItem(e);
            }
        }

        private static int[] Pixels(Bitmap bitmap)
        {
            // Flattens the bitmap row by row: index i maps to x = i % Width and y = i / Width, so
            // with width 160 index 161 is (1, 1); ToArgb makes the arrays compare by colour value.
            return Enumerable.Range(0, bitmap.Width * bitmap.Height)
                .Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb()).ToArray();
        }

        [Fact]
        public void OwnerDrawShowsTheEntryValue()
        {
            Rectangle bounds = new Rectangle(0, 0, 160, 24);
            DictionaryEntry entry = new DictionaryEntry("ZJQ", "中继器");
            using (DrawnComboBox box = new DrawnComboBox())
            using (Bitmap drawn = new Bitmap(bounds.Width, bounds.Height))
            using (Bitmap expected = new Bitmap(bounds.Width, bounds.Height))
            {
                box.DrawMode = DrawMode.OwnerDrawFixed;
                box.Items.Add(entry);
                using (Graphics g = Graphics.FromImage(drawn))
                {
                    // Item index 0 with black foreground and white background; the Graphics draws
                    // into the drawn bitmap, which is disposed before the comparison.
                    box.Draw(new DrawItemEventArgs(g, box.Font, bounds, 0, DrawItemState.None, Color.Black, Color.White));
                }

                using (Graphics g = Graphics.FromImage(expected))
                {
                    g.Clear(Color.White);
                    // Centres one measured line in the 24-pixel height, clamped at 0; a measured
                    // height of 18 gives y = (24 - 18) / 2 = 3.
                    float y = Math.Max(0, (bounds.Height - g.MeasureString(entry.ToString(), box.Font).Height) / 2);
                    g.DrawString("中继器", box.Font, Brushes.Black, new RectangleF(0, y, bounds.Width, bounds.Height));
                }

                Assert.Equal(Pixels(expected), Pixels(drawn));
            }
        }
    }
}
