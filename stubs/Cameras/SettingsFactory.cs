// Stand-in for the camera library's settings factory: new settings with plain defaults.
namespace Cameras.Settings
{
    public sealed class SettingsFactory
    {
        public static SettingsFactory Instance { get; } = new SettingsFactory();

        public ITextLabelSettings CreateTextLabelSettings()
        {
            return new TextLabelSettings();
        }

        public IMonitoringSettings CreateMonitoringSettings()
        {
            return new MonitoringSettings();
        }
    }
}
