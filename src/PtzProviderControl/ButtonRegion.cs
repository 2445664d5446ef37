/*
 * Names the control's button areas, None for no button, and two display modes.
 */
namespace PtzProviderControl
{
    public enum ButtonRegion
	{
		None,
		Reset,
		TiltUp,
		PanRight,
		TiltDown,
		PanLeft,
		ZoomIn,
		ZoomOut
	}

    public enum PtzDisplayMode
    {
        Compact,
        Normal
    }
}
