/*
 * Drives the text label editor form with hand-built RTF and settings objects. It checks how
 * TextLabelSettings load into the preview box, the position combo and the formatting toolbar, and
 * what OK writes back into the same settings instance. The tests cover the position index mapping,
 * the link between transparency and alpha, the no-background case, the reset button and the rule
 * that blank text disables OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Cameras.Settings;
using DSUtilities.Controls;
using RalviTra;
using TextLabelEditing;
using Xunit;

namespace Tests
{
    public class TextLabelEditorTests
    {
        // Written by hand: Mono's RichTextBox ends its own RTF with a paragraph mark that it
        // reads back as a line break.
        private static string Rtf(string text)
        {
            // A minimal RTF document with Arial as font 0 at 24 half-points (12 pt); callers put
            // \par where they want a line break.
            return @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs24 " + text + "}";
        }

        /// <summary>
        /// The form is shown before it is returned, so tests work against live controls; text goes
        /// to the form's constructor alongside the settings.
        /// </summary>
        private static TextLabelEditorForm Open(ITextLabelSettings settings, string text = null)
        {
            var form = new TextLabelEditorForm(settings, text);
            form.Show();
            return form;
        }

        /// <summary>
        /// Clicks the named entry of one of the toolbar's drop-down buttons, as a user choosing a
        /// color from its menu.
        /// </summary>
        private static void Pick(FormattingToolbar toolbar, string button, string item)
        {
            ((ToolStripDropDownButton)toolbar.Items[button]).DropDownItems[item].PerformClick();
        }

        [Fact]
        public void LoadsTheLabelSettingsIntoTheControls()
        {
            var settings = new TextLabelSettings
            {
                RtfString = Rtf("Porch"),
                Location = FrameCorner.TopMiddle,
                ForeColor = Color.Yellow,
                BackColor = Color.Blue,
                AlphaValue = 0
            };
            using (var form = Open(settings))
            {
                var preview = Ui.Find<AlphaBlendTextBox>(form, "testRichTextBox");
                var toolbar = Ui.Find<FormattingToolbar>(form, "toolStrip1");
                Assert.Equal("Porch", preview.Text);
                Assert.Equal(2, Ui.Find<ComboBox>(form, "qbySivDcvu").SelectedIndex);
                Assert.Equal(Color.Yellow, toolbar.FontColor);
                Assert.Equal(Color.Blue, toolbar.FontBackgroundColor);
                // An AlphaValue of 0 shows as 100 percent transparency on the toolbar, while the
                // preview takes the raw alpha of 0.
                Assert.Equal(100, toolbar.TransparencyValue);
                Assert.Equal(0, preview.BackAlpha);
                // The counter reads 95 for the five characters of Porch, so the limit shown is
                // 100.
                Assert.Equal("95 characters remaining", Ui.Find<Label>(form, "label4").Text);
            }
        }

        [Fact]
        public void ARelativeLocationAndLineBreaksSurviveTheRoundTrip()
        {
            var settings = new TextLabelSettings { RtfString = Rtf(@"Porch\par Gate"), Location = FrameCorner.Relative };
            using (var form = Open(settings))
            {
                var position = Ui.Find<ComboBox>(form, "qbySivDcvu");
                // The \par in the RTF comes back as a CRLF line break in the preview text.
                Assert.Equal("Porch\r\nGate", Ui.Find<AlphaBlendTextBox>(form, "testRichTextBox").Text);
                // Relative maps to index 6, shown as Custom location.
                Assert.Equal(6, position.SelectedIndex);
                Assert.Equal("Custom location", position.SelectedItem);
                Ui.Find<Button>(form, "btnOK").PerformClick();
            }
            Assert.Equal(FrameCorner.Relative, settings.Location);
            // The pattern allows whitespace around \par, so only the break between the two words
            // has to survive.
            Assert.Matches(@"Porch\s*\\par\s*Gate", settings.RtfString);
        }

        [Fact]
        public void OkWritesTheEditsBack()
        {
            var settings = new TextLabelSettings { AlphaValue = 51 };
            using (var form = Open(settings, "Garage"))
            {
                var toolbar = Ui.Find<FormattingToolbar>(form, "toolStrip1");
                Ui.Find<ComboBox>(form, "qbySivDcvu").SelectedIndex = 4;
                Pick(toolbar, "fontColorButton", "Red");
                Pick(toolbar, "backgroundColorButton", "Blue");
                // Until the transparency combo changes, the preview uses the loaded AlphaValue of
                // 51 directly.
                Assert.Equal(51, Ui.Find<AlphaBlendTextBox>(form, "testRichTextBox").BackAlpha);
                ((ToolStripComboBox)toolbar.Items["transparencyComboBox"]).SelectedItem = "50";
                Ui.Find<Button>(form, "btnOK").PerformClick();
            }
            Assert.Contains("Garage", settings.RtfString);
            Assert.Equal(FrameCorner.BottomRight, settings.Location);
            Assert.Equal(Color.Red, settings.ForeColor);
            // Compared as ARGB values because Color equality also compares whether a color is
            // named, and a color rebuilt from its components is not.
            Assert.Equal(Color.Blue.ToArgb(), settings.BackColor.ToArgb());
            // Transparency 50 is stored as alpha 128, about half of 255, just as alpha 0 loads as
            // transparency 100.
            Assert.Equal(128, settings.AlphaValue);
        }

        [Fact]
        public void NoBackgroundIsWrittenAsAlphaOneAndIgnoresTransparency()
        {
            var settings = new TextLabelSettings();
            using (var form = Open(settings, "Shed"))
            {
                var toolbar = Ui.Find<FormattingToolbar>(form, "toolStrip1");
                Pick(toolbar, "backgroundColorButton", "None");
                ((ToolStripComboBox)toolbar.Items["transparencyComboBox"]).SelectedItem = "20";
                Ui.Find<Button>(form, "btnOK").PerformClick();
            }
            // Choosing None for the background is saved as white with alpha 1, whatever
            // transparency is picked afterwards.
            Assert.Equal(Color.White.ToArgb(), settings.BackColor.ToArgb());
            Assert.Equal(1, settings.AlphaValue);
        }

        [Fact]
        public void ResetKeepsTheTextAndRestoresTheDefaults()
        {
            var defaults = new TextLabelSettings();
            var settings = new TextLabelSettings
            {
                RtfString = Rtf("Gate"),
                Location = FrameCorner.TopRight,
                ForeColor = Color.Red,
                BackColor = Color.Lime,
                AlphaValue = 255
            };
            using (var form = Open(settings))
            {
                var toolbar = Ui.Find<FormattingToolbar>(form, "toolStrip1");
                Ui.Find<Button>(form, "resetButton").PerformClick();
                Assert.Equal("Gate", Ui.Find<AlphaBlendTextBox>(form, "testRichTextBox").Text);
                // Reset moves the position to index 3, which OK writes back as BottomLeft, while
                // the preview keeps its text.
                Assert.Equal(3, Ui.Find<ComboBox>(form, "qbySivDcvu").SelectedIndex);
                Assert.Equal(defaults.ForeColor, toolbar.FontColor);
                Assert.Equal(defaults.BackColor, toolbar.FontBackgroundColor);
                Ui.Find<Button>(form, "btnOK").PerformClick();
            }
            Assert.Equal(FrameCorner.BottomLeft, settings.Location);
            Assert.Equal(defaults.AlphaValue, settings.AlphaValue);
        }

        [Fact]
        public void BlankTextDisablesOk()
        {
            using (var form = Open(new TextLabelSettings(), "Yard"))
            {
                var preview = Ui.Find<AlphaBlendTextBox>(form, "testRichTextBox");
                var ok = Ui.Find<Button>(form, "btnOK");
                Assert.True(ok.Enabled);
                // Whitespace-only text counts as blank, and OK is disabled and re-enabled as the
                // text changes, with no other action needed.
                preview.Text = "   ";
                Assert.False(ok.Enabled);
                preview.Text = "Yard 2";
                Assert.True(ok.Enabled);
            }
        }
    }
}
