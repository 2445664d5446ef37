// Stand-in for the camera library's text label settings (the label drawn on the video frames).
using System.Drawing;
using System.Xml.Serialization;

namespace Cameras.Settings
{
    public enum FrameCorner
    {
        TopLeft,
        TopRight,
        TopMiddle,
        BottomLeft,
        BottomRight,
        BottomMiddle,
        Relative
    }

    public interface ITextLabelSettings
    {
        string RtfString { get; set; }

        FrameCorner Location { get; set; }

        Color ForeColor { get; set; }

        Color BackColor { get; set; }

        int AlphaValue { get; set; }
    }

    public class TextLabelSettings : ITextLabelSettings
    {
        public string RtfString { get; set; } = @"{\rtf1\ansi\deff0{\fonttbl{\f0\fnil Arial;}}\f0\fs20 }";

        public FrameCorner Location { get; set; } = FrameCorner.BottomLeft;

        [XmlIgnore]
        public Color ForeColor { get; set; } = Color.White;

        [XmlIgnore]
        public Color BackColor { get; set; } = Color.Black;

        public int AlphaValue { get; set; } = 80;

        [XmlElement("ForeColor")]
        public string ForeColorText
        {
            get { return ColorTranslator.ToHtml(ForeColor); }
            set { ForeColor = ColorTranslator.FromHtml(value); }
        }

        [XmlElement("BackColor")]
        public string BackColorText
        {
            get { return ColorTranslator.ToHtml(BackColor); }
            set { BackColor = ColorTranslator.FromHtml(value); }
        }
    }
}
