/*
 * Edits a text label's text, font, colours, background transparency and frame position in a
 * dialog. The settings passed in, or a default set from SettingsFactory, are pushed into the
 * preview text box and formatting toolbar on Load. From then on, toolbar events change only the
 * preview box, which serves as the working copy. On OK the preview's text, font and colours are
 * written back into the same settings object, with the text stored as RTF, so the caller reads the
 * result through GetSettings after the dialog closes. AcceptButton is switched off while the
 * preview panel or toolbar has focus.
 */
namespace TextLabelEditing
{
    using Cameras.Settings;
    using DSUtilities;
    using DSUtilities.Controls;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Translations;

    internal sealed partial class TextLabelEditorForm : DSUtilities.Templates.ThemedFormTemplate
    {
        #region Private Fields
        /// <summary>
        /// Set once at construction; when non-empty it replaces the text parsed from the RTF on
        /// every LoadSettings call, while the RTF's font is kept.
        /// </summary>
        private readonly string initialText;

        /// <summary>
        /// Edited in place by OnOkClick; after Cancel it still holds the values it was given, or
        /// the default set.
        /// </summary>
        private ITextLabelSettings settings;

        #endregion

        #region Constructors

        /// <summary>
        /// A null labelSettings is replaced with a fresh default set. The controls are not filled
        /// here but in OnFormLoad.
        /// </summary>
        public TextLabelEditorForm(ITextLabelSettings labelSettings, string text)
        {
            // Must run first, because the lines below use formattingToolbar.
            InitializeComponent();
            SetSettings(labelSettings ?? SettingsFactory.Instance.CreateTextLabelSettings());
            initialText = text;
            // Replaces the toolbar's size choices with these eight point sizes.
            formattingToolbar.FontSizes = new System.Collections.ObjectModel.Collection<float>() { 8.0f, 9.0f, 10.0f, 11.0f, 12.0f, 14.0f, 16.0f, 18.0f };
        }

        #endregion

        #region Settings Access

        /// <summary>
        /// Returns the same instance that OnOkClick writes to, so after OK it carries the edited
        /// values.
        /// </summary>
        public ITextLabelSettings GetSettings()
        {
            return settings;
        }

        private void SetSettings(ITextLabelSettings value)
        {
            settings = value;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// LoadRtf runs first so that the font and text come from the RTF; only then may
        /// initialText override the text. Colours go to both the toolbar and the preview so that
        /// the two agree.
        /// </summary>
        private void LoadSettings(ITextLabelSettings labelSettings)
        {
            LoadRtf(labelSettings.RtfString);
            if (!string.IsNullOrEmpty(initialText))
            {
                previewTextBox.Text = initialText;
            }
            // For FrameCorner.Relative this also appends a seventh combo item, and for an unknown
            // corner it throws.
            positionComboBox.SelectedIndex = GetPositionIndex(labelSettings.Location);
            formattingToolbar.FontColor = labelSettings.ForeColor;
            formattingToolbar.FontBackgroundColor = labelSettings.BackColor;
            // Maps alpha 0..255 to the toolbar's 0..100 transparency scale, inverted: alpha 255
            // gives 0, alpha 0 gives 100, alpha 128 gives about 50. SetBackAlpha maps it back.
            formattingToolbar.TransparencyValue = Convert.ToInt32((255 - labelSettings.AlphaValue) / 2.55);
            previewTextBox.ForeColor = labelSettings.ForeColor;
            previewTextBox.BackColor = labelSettings.BackColor;
            previewTextBox.BackAlpha = labelSettings.AlphaValue;
            ResizePreview();
            // A start beyond the text length is placed at the end of the text, so the caret lands
            // after the last character.
            previewTextBox.SelectionStart = previewTextBox.MaxLength;
        }

        /// <summary>
        /// A temporary RichTextBox parses the RTF. The preview takes the font at the caret, which
        /// is the start of the text, so one font is used for the whole label.
        /// </summary>
        private void LoadRtf(string rtf)
        {
            using (RichTextBox richTextBox = new RichTextBox())
            {
                richTextBox.Rtf = rtf;
                previewTextBox.Font = richTextBox.SelectionFont;
                // RichTextBox.Text returns bare '\n' separators; they are turned into
                // "\r\n" line breaks before being shown in the preview.
                previewTextBox.Text = ConvertLineBreaks(richTextBox.Text);
            }
            // An empty text gets size 10; otherwise the size is rounded to a whole number by
            // Convert.ToInt32, which rounds halves to even (10.5 gives 10, 11.5 gives 12).
            formattingToolbar.FontSize = string.IsNullOrEmpty(previewTextBox.Text) ? 10 : Convert.ToInt32(previewTextBox.Font.Size);
            formattingToolbar.FontName = previewTextBox.Font.Name;
            // The font is rebuilt at the rounded toolbar size so the preview matches the toolbar.
            previewTextBox.Font = new Font(previewTextBox.Font.FontFamily, formattingToolbar.FontSize, previewTextBox.Font.Style);
            // These checks only switch styles on and never off; OnResetClick clears the three
            // flags before reloading for that reason.
            if ((previewTextBox.Font.Style & FontStyle.Bold) == FontStyle.Bold)
            {
                formattingToolbar.EnableBold = true;
            }
            if ((previewTextBox.Font.Style & FontStyle.Italic) == FontStyle.Italic)
            {
                formattingToolbar.EnableItalic = true;
            }
            if ((previewTextBox.Font.Style & FontStyle.Underline) == FontStyle.Underline)
            {
                formattingToolbar.EnableUnderline = true;
            }
        }

        private static string ConvertLineBreaks(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            // Splitting always yields at least one element, so the last line can be removed
            // safely; text with no '\n' comes back unchanged. For "a\nb" the result is "a\r\nb".
            List<string> lines = new List<string>(text.Split('\n'));
            var lastLineText = lines[lines.Count - 1];
            lines.RemoveAt(lines.Count - 1);
            string result = string.Empty;
            for (int i = 0; i < lines.Count; i++)
            {
                // Every line except the last gets a trailing line break, so none follows the final
                // line.
                result += string.Format(CultureInfo.InvariantCulture, "{0}\r\n", lines[i]);
            }
            result += lastLineText;
            return result;
        }

        /// <summary>
        /// The indexes must match the order of the six combo items and the inverse mapping in
        /// GetFrameCorner.
        /// </summary>
        private int GetPositionIndex(FrameCorner corner)
        {
            switch (corner)
            {
                case FrameCorner.TopLeft:
                    return 0;
                case FrameCorner.TopRight:
                    return 1;
                case FrameCorner.TopMiddle:
                    return 2;
                case FrameCorner.BottomLeft:
                    return 3;
                case FrameCorner.BottomRight:
                    return 4;
                case FrameCorner.BottomMiddle:
                    return 5;
                case FrameCorner.Relative:
                    positionComboBox.Items.Add(MessageTexts.CustomLocation());
                    // Index 6 is valid only because the item was appended on the previous line.
                    return 6;
                default:
                    throw new ArgumentOutOfRangeException("position");
            }
        }

        /// <summary>
        /// Plain text becomes RTF carrying the preview's font and fore colour for the whole text.
        /// The back colour and alpha are not in the RTF; OnOkClick stores them separately.
        /// </summary>
        private string CreateRtf(string text)
        {
            string rtf;
            using (RichTextBox richTextBox = new RichTextBox())
            {
                richTextBox.Text = text;
                richTextBox.ForeColor = previewTextBox.ForeColor;
                richTextBox.Font = new Font(previewTextBox.Font.Name, previewTextBox.Font.Size, previewTextBox.Font.Style);
                rtf = richTextBox.Rtf;
            }
            return rtf;
        }

        /// <summary>
        /// The inverse of GetPositionIndex. Any other index, including -1 when nothing is selected,
        /// falls back to BottomLeft.
        /// </summary>
        private static FrameCorner GetFrameCorner(int index)
        {
            switch (index)
            {
                case 0:
                    return FrameCorner.TopLeft;
                case 1:
                    return FrameCorner.TopRight;
                case 2:
                    return FrameCorner.TopMiddle;
                case 3:
                    return FrameCorner.BottomLeft;
                case 4:
                    return FrameCorner.BottomRight;
                case 5:
                    return FrameCorner.BottomMiddle;
                case 6:
                    return FrameCorner.Relative;
                default:
                    return FrameCorner.BottomLeft;
            }
        }

        /// <summary>
        /// One bit of the current style is toggled; for example, Bold|Italic with Italic disabled
        /// becomes Bold. An ArgumentException, such as a family lacking the resulting style, leaves
        /// the preview font unchanged.
        /// </summary>
        private void ApplyFontStyle(FontStyle style, bool enable)
        {
            try
            {
                // When disabling, the style bit is cleared whether or not it is set.
                using (Font font = new Font(previewTextBox.Font.Name, previewTextBox.Font.Size, enable ? previewTextBox.Font.Style | style : previewTextBox.Font.Style & ~style))
                {
                    // The using block disposes the temporary font, so a clone is what gets
                    // assigned.
                    previewTextBox.Font = (Font)font.Clone();
                    ResizePreview();
                }
            }
            catch (ArgumentException)
            { }
        }

        /// <summary>
        /// The whole text is measured in the current font with no width limit. A height of 10 or
        /// less leaves the current height, and the width never drops below 10.
        /// </summary>
        private void ResizePreview()
        {
            Size textSize = TextRenderer.MeasureText(previewTextBox.Text, previewTextBox.Font, Size.Empty);
            if (textSize.Height > 10)
            {
                previewTextBox.Height = textSize.Height;
            }
            previewTextBox.Width = Math.Max(textSize.Width, 10);
        }

        /// <summary>
        /// The styles are tried in the order Regular, Bold, Italic and Bold|Italic, and the first
        /// one the family offers is used. The method returns null if none is offered; the caller
        /// owns and disposes a returned font.
        /// </summary>
        private Font CreateAvailableFont(string fontName)
        {
            Font font;
            using (FontFamily fontFamily = new FontFamily(fontName))
            {
                if (fontFamily.IsStyleAvailable(FontStyle.Regular))
                {
                    font = CreateFont(fontName, FontStyle.Regular);
                }
                else if (fontFamily.IsStyleAvailable(FontStyle.Bold))
                {
                    font = CreateFont(fontName, FontStyle.Bold);
                }
                else if (fontFamily.IsStyleAvailable(FontStyle.Italic))
                {
                    font = CreateFont(fontName, FontStyle.Italic);
                }
                else if (fontFamily.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic))
                {
                    font = CreateFont(fontName, FontStyle.Bold | FontStyle.Italic);
                }
                else
                {
                    font = null;
                }
            }
            return font;
        }

        private Font CreateFont(string fontName, FontStyle style)
        {
            return new Font(fontName, previewTextBox.Font.Size, style);
        }

        /// <summary>
        /// The settings are applied at Load rather than in the constructor, once the controls
        /// exist.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            LoadSettings(GetSettings());
        }

        private void OnHelpRequested(object sender, HelpEventArgs hlp)
        {
            ProductServices.Instance.ShowHelpGuide(@"Help\Image_Video_Label_Settings_Overview.htm");
        }

        /// <summary>
        /// This runs before the dialog closes with DialogResult.OK, so the settings are filled by
        /// the time ShowDialog returns.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            GetSettings().RtfString = CreateRtf(previewTextBox.Text);
            GetSettings().Location = GetFrameCorner(positionComboBox.SelectedIndex);
            GetSettings().BackColor = previewTextBox.BackColor;
            GetSettings().ForeColor = previewTextBox.ForeColor;
            GetSettings().AlphaValue = previewTextBox.BackAlpha;
        }

        /// <summary>
        /// The typed text survives a reset, while the font, colours, alpha and position return to
        /// the defaults.
        /// </summary>
        private void OnResetClick(object sender, EventArgs e)
        {
            string originalText = previewTextBox.Text;
            // LoadRtf can only switch styles on, so all three are cleared first.
            formattingToolbar.EnableBold = formattingToolbar.EnableItalic = formattingToolbar.EnableUnderline = false;
            LoadSettings(SettingsFactory.Instance.CreateTextLabelSettings());
            previewTextBox.Text = originalText;
            previewTextBox.Focus();
            previewTextBox.SelectionStart = previewTextBox.SelectionLength;
        }

        private void OnHelpClick(object sender, EventArgs e)
        {
            ProductServices.Instance.ShowHelpGuide(@"Help\Image_Video_Label_Settings_Overview.htm");
        }

        private void OnPreviewTextChanged(object sender, EventArgs e)
        {
            var text = previewTextBox.Text;
            // The count is taken against MaxLength; it goes negative if code sets a longer text.
            charactersRemainingLabel.Text = string.Format(CultureInfo.InvariantCulture, MessageTexts.TextLabelCharactersRemaining(), previewTextBox.MaxLength - text.Length);
            // OK stays disabled while the text is empty or only whitespace.
            btnOK.Enabled = !string.IsNullOrWhiteSpace(text);
            ResizePreview();
        }

        /// <summary>
        /// A click on the panel moves focus into the text box and puts the caret at the end of the
        /// text.
        /// </summary>
        private void OnPreviewPanelClick(object sender, EventArgs e)
        {
            if (previewTextBox.Focused)
            {
                return;
            }
            previewTextBox.Focus();
            previewTextBox.SelectionStart = previewTextBox.MaxLength;
        }

        /// <summary>
        /// The SelectedColor.IsEmpty check on the next line treats "no colour" as the
        /// empty-background case. Otherwise the current slider value sets the alpha.
        /// </summary>
        private void OnFontBackgroundColorChanged(object sender, SelectedColorChangedEventArgs e)
        {
            if (e.SelectedColor.IsEmpty)
            {
                previewTextBox.BackColor = Color.Transparent;
                // An empty background colour is shown as transparent with alpha 1, regardless of
                // the transparency slider.
                previewTextBox.BackAlpha = 1;
                return;
            }
            previewTextBox.BackColor = e.SelectedColor;
            SetBackAlpha(formattingToolbar.TransparencyValue);
        }

        /// <summary>
        /// Inverts the 0..100 transparency back to an alpha: 0 gives 255, 100 gives 0, and 50 gives
        /// 255 minus 128 (127.5 rounded to even), which is 127.
        /// </summary>
        private void SetBackAlpha(int transparency)
        {
            previewTextBox.BackAlpha = 255 - Convert.ToInt32(transparency * 2.55);
        }

        private void OnFontColorChanged(object sender, SelectedColorChangedEventArgs e)
        {
            previewTextBox.ForeColor = e.SelectedColor;
        }

        /// <summary>
        /// If the font cannot be built in the current style, the first style the family offers is
        /// used. If the family offers none, the preview keeps its old font.
        /// </summary>
        private void OnFontNameChanged(object sender, FontNameChangedEventArgs e)
        {
            try
            {
                previewTextBox.Font = new Font(e.FontName, previewTextBox.Font.Size, previewTextBox.Font.Style);
                ResizePreview();
            }
            catch (ArgumentException)
            {
                Font availableFont = CreateAvailableFont(e.FontName);
                if (availableFont == null)
                {
                    return;
                }
                // The size is kept from the preview, but the style comes from the available font.
                previewTextBox.Font = new Font(availableFont.Name, previewTextBox.Font.Size, availableFont.Style);
                availableFont.Dispose();
            }
        }

        private void OnFontSizeChanged(object sender, FontSizeChangedEventArgs e)
        {
            // The family and style are kept; only the size changes.
            previewTextBox.Font = new Font(previewTextBox.Font.FontFamily.Name, e.FontSize, previewTextBox.Font.Style);
            ResizePreview();
        }

        private void OnItalicChanged(object sender, StyleEventArgs e)
        {
            ApplyFontStyle(FontStyle.Italic, e.Enable);
        }

        private void OnUnderlineChanged(object sender, StyleEventArgs e)
        {
            ApplyFontStyle(FontStyle.Underline, e.Enable);
        }

        private void OnBoldChanged(object sender, StyleEventArgs e)
        {
            ApplyFontStyle(FontStyle.Bold, e.Enable);
            ResizePreview();
        }

        /// <summary>
        /// While the background is empty, the slider has no effect, so the alpha stays at 1.
        /// </summary>
        private void OnTransparencyValueChanged(object sender, TransparencyValueChangedEventArgs e)
        {
            if (IsBackgroundEmpty())
            {
                return;
            }
            SetBackAlpha(e.SelectedTransparencyValue);
            // The note is shown for transparency values below 60.
            transparencyNoteLabel.Visible = e.SelectedTransparencyValue < 60;
        }

        /// <summary>
        /// Tests for opaque white together with an alpha of 1.
        /// </summary>
        private bool IsBackgroundEmpty()
        {
            return previewTextBox.BackColor == Color.FromArgb(255, 255, 255, 255) && previewTextBox.BackAlpha == 1;
        }

        /// <summary>
        /// With no AcceptButton, pressing Enter inside the preview does not trigger btnOK.
        /// </summary>
        private void OnPreviewPanelEnter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        /// <summary>
        /// Restores Enter-to-accept once focus leaves the preview.
        /// </summary>
        private void OnPreviewPanelLeave(object sender, EventArgs e)
        {
            AcceptButton = btnOK;
        }

        private void OnToolbarLeave(object sender, EventArgs e)
        {
            AcceptButton = btnOK;
        }

        /// <summary>
        /// As with the preview panel, Enter on the toolbar must not accept the dialog.
        /// </summary>
        private void OnToolbarEnter(object sender, EventArgs e)
        {
            AcceptButton = null;
        }
        #endregion
    }
}
