using System;
using System.Windows;
using System.Windows.Interop;

namespace MediaHost
{
    /// <summary>
    /// Play control panel , Through this control can play media files the best way the more WPF controls
    /// <br>Using the DSMediaPlayerControl, WPF Media Player Control</br>
    /// </summary>
    internal sealed partial class MediaHostWindow : Window
    {
        ///<summary>
        ///Play control panel , Through this control can play media files the best way the more WPF controls
        ///</summary>
        internal MediaHostWindow()
        {
             InitializeComponent();
        }
     
        /// <summary>
        /// Invoked when the source of a System.Windows.Interop.HwndSource exists or changes.
        /// </summary>
        /// <param name="e">Event data for the event</param>
        protected override void OnSourceInitialized(EventArgs e)//support windows xp and windows 2003
        {
            //Software rendering for Windows XP and Windows Server 2003
            if (Environment.OSVersion.Version.Major <= 5)
            {
                // The window handle exists by now, so PresentationSource can return an HwndSource;
                // before this point it would be null and the render mode could not be set.
                var source = PresentationSource.FromVisual(this) as HwndSource;
                if (source != null && source.CompositionTarget != null)
                {
                    // Major version 5 covers Windows 2000, XP and Server 2003; on these the window
                    // renders in software rather than through hardware acceleration.
                    source.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
                }
            }
            // Base call comes after the render mode change so the SourceInitialized event is
            // raised with the final setting already in place.
            base.OnSourceInitialized(e);
        }
    }
}
