/*
 * Maps a point to a button region and draws a given region.
 */
using System.Drawing;

namespace PtzProviderControl.Rendering
{
	internal interface IButtonRenderer
	{
		ButtonRegion HitTest(Point p);
		void Draw(Graphics g, ButtonRegion r);
	}

}
