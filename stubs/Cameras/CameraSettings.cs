// Stand-in for the camera library's camera settings. The classes keep their values in a form
// XmlSerializer saves, so the program's settings file holds them.
using System;
using System.Xml.Serialization;

namespace Cameras.Settings
{
    public interface ICameraSettings
    {
        string DisplayName { get; }

        string RecordingFolder { get; }

        bool EnableBroadcasting { get; }

        IMonitoringSettings MonitoringSettings { get; }

        ITextLabelSettings TextLabelSettings { get; }
    }

    public interface IMonitoringSettings
    {
        bool EnableVideoRecording { get; }

        bool EnableTakePhoto { get; }

        bool EnableEmailNotification { get; }
    }

    public class MonitoringSettings : IMonitoringSettings
    {
        public bool EnableVideoRecording { get; set; } = true;

        public bool EnableTakePhoto { get; set; }

        public bool EnableEmailNotification { get; set; }
    }
}

namespace Cameras.Settings.Ex
{
    /// <summary>The settings of one camera.</summary>
    public class CameraSettingsDecor : ICameraSettings
    {
        public int Id { get; set; }

        public bool Disabled { get; set; }

        public string DisplayName { get; set; } = string.Empty;

        public string RecordingFolder { get; set; } = string.Empty;

        public bool EnableBroadcasting { get; set; }

        public MonitoringSettings MonitoringSettings { get; set; } = new MonitoringSettings();

        public TextLabelSettings TextLabelSettings { get; set; } = new TextLabelSettings();

        IMonitoringSettings ICameraSettings.MonitoringSettings
        {
            get { return MonitoringSettings; }
        }

        ITextLabelSettings ICameraSettings.TextLabelSettings
        {
            get { return TextLabelSettings; }
        }
    }
}
