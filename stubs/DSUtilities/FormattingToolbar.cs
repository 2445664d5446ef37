// Stand-in for the text formatting toolbar of the product's shared UI library: font name and
// size, bold, italic and underline, font colour, background colour (with a "none" choice that
// gives Color.Empty) and a transparency of 0 to 100. Setting a property only shows the value;
// the events are raised when the user changes a value on the toolbar.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DSUtilities.Controls
{
    public class FormattingToolbar : ToolStrip
    {
        private static readonly Color[] Palette =
        {
            Color.Black, Color.White, Color.Gray, Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta
        };

        private readonly ToolStripComboBox fontNameComboBox = new ToolStripComboBox("fontNameComboBox") { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
        private readonly ToolStripComboBox fontSizeComboBox = new ToolStripComboBox("fontSizeComboBox") { DropDownStyle = ComboBoxStyle.DropDownList, Width = 45 };
        private readonly ToolStripButton boldButton = new ToolStripButton("B") { Name = "boldButton", CheckOnClick = true };
        private readonly ToolStripButton italicButton = new ToolStripButton("I") { Name = "italicButton", CheckOnClick = true };
        private readonly ToolStripButton underlineButton = new ToolStripButton("U") { Name = "underlineButton", CheckOnClick = true };
        private readonly ToolStripDropDownButton fontColorButton = new ToolStripDropDownButton("A") { Name = "fontColorButton", ToolTipText = "Font colour", DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
        private readonly ToolStripDropDownButton backgroundColorButton = new ToolStripDropDownButton("Bg") { Name = "backgroundColorButton", ToolTipText = "Background colour", DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
        private readonly ToolStripComboBox transparencyComboBox = new ToolStripComboBox("transparencyComboBox") { DropDownStyle = ComboBoxStyle.DropDownList, Width = 45 };
        private Collection<float> fontSizes = new Collection<float>();
        private Color fontColor;
        private Color fontBackgroundColor;
        private bool updating;

        public FormattingToolbar()
        {
            boldButton.Font = new Font(boldButton.Font, FontStyle.Bold);
            italicButton.Font = new Font(italicButton.Font, FontStyle.Italic);
            underlineButton.Font = new Font(underlineButton.Font, FontStyle.Underline);
            foreach (FontFamily family in FontFamily.Families)
            {
                fontNameComboBox.Items.Add(family.Name);
            }
            foreach (Color color in Palette)
            {
                AddColorItem(fontColorButton, color.Name, color, OnFontColorItemClick);
            }
            AddColorItem(backgroundColorButton, "None", Color.Empty, OnBackgroundColorItemClick);
            foreach (Color color in Palette)
            {
                AddColorItem(backgroundColorButton, color.Name, color, OnBackgroundColorItemClick);
            }
            Items.AddRange(new ToolStripItem[]
            {
                fontNameComboBox, fontSizeComboBox, new ToolStripSeparator(), boldButton, italicButton, underlineButton,
                new ToolStripSeparator(), fontColorButton, backgroundColorButton, new ToolStripLabel("Transparency"),
                transparencyComboBox
            });
            fontNameComboBox.SelectedIndexChanged += (sender, e) => Raise(FontNameChanged, new FontNameChangedEventArgs(FontName));
            fontSizeComboBox.SelectedIndexChanged += (sender, e) => Raise(FontSizeChanged, new FontSizeChangedEventArgs(FontSize));
            boldButton.CheckedChanged += (sender, e) => Raise(BoldChanged, new StyleEventArgs(boldButton.Checked));
            italicButton.CheckedChanged += (sender, e) => Raise(ItalicChanged, new StyleEventArgs(italicButton.Checked));
            underlineButton.CheckedChanged += (sender, e) => Raise(UnderlineChanged, new StyleEventArgs(underlineButton.Checked));
            for (int value = 0; value <= 100; value += 10)
            {
                transparencyComboBox.Items.Add(value.ToString(CultureInfo.InvariantCulture));
            }
            transparencyComboBox.SelectedIndexChanged += (sender, e) => Raise(TransparencyValueChanged, new TransparencyValueChangedEventArgs(TransparencyValue));
        }

        public event EventHandler<FontNameChangedEventArgs> FontNameChanged;
        public event EventHandler<FontSizeChangedEventArgs> FontSizeChanged;
        public event EventHandler<TransparencyValueChangedEventArgs> TransparencyValueChanged;
        public event EventHandler<SelectedColorChangedEventArgs> FontColorChanged;
        public event EventHandler<SelectedColorChangedEventArgs> FontBackgroundColorChanged;
        public event EventHandler<StyleEventArgs> BoldChanged;
        public event EventHandler<StyleEventArgs> ItalicChanged;
        public event EventHandler<StyleEventArgs> UnderlineChanged;

        public bool ShowStrikeThrough { get; set; }

        public Collection<float> FontSizes
        {
            get { return fontSizes; }
            set
            {
                float size = FontSize;
                fontSizes = value ?? new Collection<float>();
                Silently(() =>
                {
                    fontSizeComboBox.Items.Clear();
                    foreach (float item in fontSizes)
                    {
                        fontSizeComboBox.Items.Add(item.ToString(CultureInfo.InvariantCulture));
                    }
                });
                FontSize = size;
            }
        }

        public string FontName
        {
            get { return fontNameComboBox.Text; }
            set
            {
                Silently(() => Select(fontNameComboBox, value));
            }
        }

        public float FontSize
        {
            get
            {
                float size;
                return float.TryParse(fontSizeComboBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out size) ? size : 0f;
            }
            set
            {
                Silently(() => Select(fontSizeComboBox, value.ToString(CultureInfo.InvariantCulture)));
            }
        }

        public bool EnableBold
        {
            get { return boldButton.Checked; }
            set { Silently(() => boldButton.Checked = value); }
        }

        public bool EnableItalic
        {
            get { return italicButton.Checked; }
            set { Silently(() => italicButton.Checked = value); }
        }

        public bool EnableUnderline
        {
            get { return underlineButton.Checked; }
            set { Silently(() => underlineButton.Checked = value); }
        }

        public Color FontColor
        {
            get { return fontColor; }
            set
            {
                fontColor = value;
                fontColorButton.Image = Swatch(value);
            }
        }

        public Color FontBackgroundColor
        {
            get { return fontBackgroundColor; }
            set
            {
                fontBackgroundColor = value;
                backgroundColorButton.Image = Swatch(value);
            }
        }

        public int TransparencyValue
        {
            get
            {
                int value;
                return int.TryParse(transparencyComboBox.Text, NumberStyles.None, CultureInfo.InvariantCulture, out value) ? value : 0;
            }
            set { Silently(() => Select(transparencyComboBox, Math.Max(0, Math.Min(100, value)).ToString(CultureInfo.InvariantCulture))); }
        }

        /// <summary>The toolbar does not draw transparently: a transparent colour gives the control colour.</summary>
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value.A < 255 ? SystemColors.Control : value; }
        }

        private static void AddColorItem(ToolStripDropDownButton button, string text, Color color, EventHandler onClick)
        {
            button.DropDownItems.Add(new ToolStripMenuItem(text, Swatch(color), onClick) { Name = text, Tag = color });
        }

        private static Image Swatch(Color color)
        {
            var swatch = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(swatch))
            {
                graphics.Clear(color.IsEmpty ? Color.Transparent : color);
                graphics.DrawRectangle(Pens.Black, 0, 0, 15, 15);
            }
            return swatch;
        }

        private void OnFontColorItemClick(object sender, EventArgs e)
        {
            FontColor = (Color)((ToolStripItem)sender).Tag;
            Raise(FontColorChanged, new SelectedColorChangedEventArgs(FontColor));
        }

        private void OnBackgroundColorItemClick(object sender, EventArgs e)
        {
            FontBackgroundColor = (Color)((ToolStripItem)sender).Tag;
            Raise(FontBackgroundColorChanged, new SelectedColorChangedEventArgs(FontBackgroundColor));
        }

        private static void Select(ToolStripComboBox comboBox, string item)
        {
            if (!comboBox.Items.Contains(item))
            {
                comboBox.Items.Add(item);
            }
            comboBox.SelectedItem = item;
        }

        private void Silently(Action change)
        {
            updating = true;
            try
            {
                change();
            }
            finally
            {
                updating = false;
            }
        }

        private void Raise<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (!updating && handler != null)
            {
                handler(this, e);
            }
        }
    }

    public class FontNameChangedEventArgs : EventArgs
    {
        public FontNameChangedEventArgs(string fontName)
        {
            FontName = fontName;
        }

        public string FontName { get; }
    }

    public class FontSizeChangedEventArgs : EventArgs
    {
        public FontSizeChangedEventArgs(float fontSize)
        {
            FontSize = fontSize;
        }

        public float FontSize { get; }
    }

    public class SelectedColorChangedEventArgs : EventArgs
    {
        public SelectedColorChangedEventArgs(Color selectedColor)
        {
            SelectedColor = selectedColor;
        }

        public Color SelectedColor { get; }
    }

    public class StyleEventArgs : EventArgs
    {
        public StyleEventArgs(bool enable)
        {
            Enable = enable;
        }

        public bool Enable { get; }
    }

    public class TransparencyValueChangedEventArgs : EventArgs
    {
        public TransparencyValueChangedEventArgs(int selectedTransparencyValue)
        {
            SelectedTransparencyValue = selectedTransparencyValue;
        }

        public int SelectedTransparencyValue { get; }
    }
}
