namespace WebCamMonitor
{
    /// <summary>
    /// The tabs of the application settings window; the window itself is not part of this
    /// program.
    /// </summary>
    internal static class SettingForm
    {
        internal enum ApplicationSettingsTab
        {
            VideoAndPhoto,
            EmailSetup
        }
    }
}
