/*
 * Contract pairing point hit-testing with drawing, both keyed by ButtonRegion values.
 */
namespace PtzButtons
{
    interface IPtzButtonRenderer
    {
        PtzProviderControl.ButtonRegion HitTest(System.Drawing.Point point);
        void DrawButton(System.Drawing.Graphics graphics, PtzProviderControl.ButtonRegion region);
    }
}
