// Stand-in for the camera library's camera settings. The classes keep their values in a form
// XmlSerializer saves, so the program's settings file holds them.
using System;
using System.Collections.Generic;
using System.Drawing;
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

        IRotationSettings RotationSettings { get; }
    }

    public interface IMonitoringSettings
    {
        bool EnableVideoRecording { get; }

        bool EnableTakePhoto { get; }

        bool EnableEmailNotification { get; }

        int MotionTrigger { get; set; }

        TimeSpan IntervalToSuppressMotionDetection { get; set; }

        bool EnableMotionAreaHighlighting { get; set; }

        bool EnableCameraBorderHighlighting { get; set; }

        Color MotionHighlightColor { get; set; }

        bool EnableMaskArea { get; }

        bool IsToInvertMask { get; }

        /// <summary>The mask areas, each a polygon in frame coordinates.</summary>
        List<PointF[]> MaskAreaList { get; }
    }

    public interface IRotationSettings
    {
        bool EnableRotation { get; }

        /// <summary>Clockwise, in degrees.</summary>
        int RotationAngle { get; }
    }

    public class MonitoringSettings : IMonitoringSettings
    {
        public bool EnableVideoRecording { get; set; } = true;

        public bool EnableTakePhoto { get; set; }

        public bool EnableEmailNotification { get; set; }

        public int MotionTrigger { get; set; } = 20;

        [XmlIgnore]
        public TimeSpan IntervalToSuppressMotionDetection { get; set; } = TimeSpan.FromSeconds(5);

        public bool EnableMotionAreaHighlighting { get; set; } = true;

        public bool EnableCameraBorderHighlighting { get; set; }

        [XmlIgnore]
        public Color MotionHighlightColor { get; set; } = Color.Red;

        public bool EnableMaskArea { get; set; }

        public bool IsToInvertMask { get; set; }

        public List<PointF[]> MaskAreaList { get; set; } = new List<PointF[]>();

        [XmlElement("IntervalToSuppressMotionDetection")]
        public double IntervalToSuppressMotionDetectionSeconds
        {
            get { return IntervalToSuppressMotionDetection.TotalSeconds; }
            set { IntervalToSuppressMotionDetection = TimeSpan.FromSeconds(value); }
        }

        [XmlElement("MotionHighlightColor")]
        public string MotionHighlightColorText
        {
            get { return ColorTranslator.ToHtml(MotionHighlightColor); }
            set { MotionHighlightColor = ColorTranslator.FromHtml(value); }
        }
    }

    public class RotationSettings : IRotationSettings
    {
        public bool EnableRotation { get; set; }

        public int RotationAngle { get; set; }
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

        public RotationSettings RotationSettings { get; set; } = new RotationSettings();

        IMonitoringSettings ICameraSettings.MonitoringSettings
        {
            get { return MonitoringSettings; }
        }

        ITextLabelSettings ICameraSettings.TextLabelSettings
        {
            get { return TextLabelSettings; }
        }

        IRotationSettings ICameraSettings.RotationSettings
        {
            get { return RotationSettings; }
        }
    }
}
