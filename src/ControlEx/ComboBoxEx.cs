/*
 * Owner-draws combo box items that are DictionaryEntry objects, painting each entry's Value
 * vertically centred in its row in black. WinForms raises OnDrawItem only when the host sets an
 * owner-draw mode, and in the designer the override stops after the base call.
 */
namespace ControlEx
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// ComboBoxEx
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// ComboBoxEx
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            if (this.DesignMode)
                return;

            // Index -1 means no item is being drawn, so only the background is painted.
            if (e.Index == -1)
            {
                e.DrawBackground();
                return;
            }
          
            SizeF textSize = e.Graphics.MeasureString(this.Items[e.Index].ToString(), this.Font);
            float iXOffset = 0;
            // 垂直居中
            float iYOffset = (e.Bounds.Height - textSize.Height) / 2;
            // Example: a 21-pixel row and 13-pixel text give an offset of 4, while text taller
            // than the row is clamped to 0 so it starts at the top.
            if (iYOffset <= 0)
                iYOffset = 0;
            e.DrawBackground();
            e.Graphics.DrawString(((DictionaryEntry)this.Items[e.Index]).Value.ToString(), this.Font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(
                e.Bounds.X + iXOffset,
                e.Bounds.Y + iYOffset, e.Bounds.Width, e.Bounds.Height));
            e.DrawFocusRectangle();
        }
    }
}
