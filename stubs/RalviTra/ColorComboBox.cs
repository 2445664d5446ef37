// Stand-in for the third-party colour list: an owner-drawn combo box that shows each Color item
// as a swatch with its name.
using System.Drawing;
using System.Windows.Forms;

namespace RalviTra
{
    public class ColorComboBox : ComboBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && Items[e.Index] is Color)
            {
                var color = (Color)Items[e.Index];
                var swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4);
                using (var brush = new SolidBrush(color))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                TextRenderer.DrawText(e.Graphics, color.Name, e.Font, new Point(swatch.Right + 4, e.Bounds.Top + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
