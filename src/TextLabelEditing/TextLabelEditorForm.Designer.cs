namespace TextLabelEditing
{
    using DSUtilities.Templates;
    using QkVRWS40iK5O3Ghdv4R;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System;

    partial class TextLabelEditorForm
    {
        #region Private Fields
        private System.ComponentModel.IContainer components = null;

        private Button btnCancel;
        private Button btnOK;
        private Button btnHelp;
        private Button resetButton;
        private ComboBox positionComboBox;
        private Label charactersRemainingLabel;
        private Label textCaptionLabel;
        private DSUtilities.Controls.FormattingToolbar formattingToolbar;
        private System.Windows.Forms.Panel previewPanel;
        private RalviTra.AlphaBlendTextBox previewTextBox;
        private Label transparencyNoteLabel;

        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TextLabelEditorForm));
            this.textCaptionLabel = new System.Windows.Forms.Label();
            this.charactersRemainingLabel = new System.Windows.Forms.Label();
            this.positionComboBox = new System.Windows.Forms.ComboBox();
            this.resetButton = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.formattingToolbar = new DSUtilities.Controls.FormattingToolbar();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.previewTextBox = new RalviTra.AlphaBlendTextBox();
            this.transparencyNoteLabel = new System.Windows.Forms.Label();
            this.pnlCommandArea.SuspendLayout();
            this.pnlControlArea.SuspendLayout();
            this.previewPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // lblHeading
            //
            resources.ApplyResources(this.lblHeading, "lblHeading");
            this.lblHeading.ImageKey = ImageKeys.S4dkK8Op6L();
            //
            // pnlCommandArea
            //
            resources.ApplyResources(this.pnlCommandArea, "pnlCommandArea");
            this.pnlCommandArea.Controls.Add(this.btnCancel);
            this.pnlCommandArea.Controls.Add(this.btnOK);
            this.pnlCommandArea.Controls.Add(this.btnHelp);
            //
            // pnlControlArea
            //
            resources.ApplyResources(this.pnlControlArea, "pnlControlArea");
            this.pnlControlArea.Controls.Add(this.previewPanel);
            this.pnlControlArea.Controls.Add(this.transparencyNoteLabel);
            this.pnlControlArea.Controls.Add(this.formattingToolbar);
            this.pnlControlArea.Controls.Add(this.positionComboBox);
            this.pnlControlArea.Controls.Add(this.resetButton);
            this.pnlControlArea.Controls.Add(this.charactersRemainingLabel);
            this.pnlControlArea.Controls.Add(this.textCaptionLabel);
            this.pnlControlArea.Controls.SetChildIndex(this.textCaptionLabel, 0);
            this.pnlControlArea.Controls.SetChildIndex(this.charactersRemainingLabel, 0);
            this.pnlControlArea.Controls.SetChildIndex(this.resetButton, 0);
            this.pnlControlArea.Controls.SetChildIndex(this.positionComboBox, 0);
            this.pnlControlArea.Controls.SetChildIndex(this.formattingToolbar, 0);
            this.pnlControlArea.Controls.SetChildIndex(this.transparencyNoteLabel, 0);
            this.pnlControlArea.Controls.SetChildIndex(this.previewPanel, 0);
            this.pnlControlArea.Controls.SetChildIndex(this.lblHeading, 0);
            //
            // textCaptionLabel
            //
            resources.ApplyResources(this.textCaptionLabel, "label1");
            this.textCaptionLabel.ImageKey = ImageKeys.S4dkK8Op6L();
            this.textCaptionLabel.Name = "label1";
            //
            // charactersRemainingLabel
            //
            resources.ApplyResources(this.charactersRemainingLabel, "label4");
            this.charactersRemainingLabel.ImageKey = ImageKeys.S4dkK8Op6L();
            this.charactersRemainingLabel.Name = "label4";
            //
            // positionComboBox
            //
            resources.ApplyResources(this.positionComboBox, "qbySivDcvu");
            this.positionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.positionComboBox.FormattingEnabled = true;
            this.positionComboBox.Items.AddRange(new Object[]
                                                  {
                                                      resources.GetString("positionComboBox.Items"),
                                                      resources.GetString("positionComboBox.Items1"),
                                                      resources.GetString("positionComboBox.Items2"),
                                                      resources.GetString("positionComboBox.Items3"),
                                                      resources.GetString("positionComboBox.Items4"),
                                                      resources.GetString("positionComboBox.Items5")
                                                  });
            this.positionComboBox.Name = "qbySivDcvu";
            //
            // resetButton
            //
            resources.ApplyResources(this.resetButton, "resetButton");
            this.resetButton.ImageKey = ImageKeys.S4dkK8Op6L();
            this.resetButton.Name = "resetButton";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += this.OnResetClick;
            //
            // btnHelp
            //
            resources.ApplyResources(this.btnHelp, "button1");
            this.btnHelp.ImageKey = ImageKeys.S4dkK8Op6L();
            this.btnHelp.Name = "button1";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += this.OnHelpClick;
            //
            // btnOK
            //
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageKey = ImageKeys.S4dkK8Op6L();
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += this.OnOkClick;
            //
            // btnCancel
            //
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageKey = ImageKeys.S4dkK8Op6L();
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // formattingToolbar
            //
            resources.ApplyResources(this.formattingToolbar, "toolStrip1");
            this.formattingToolbar.BackColor = System.Drawing.Color.Transparent;
            this.formattingToolbar.EnableBold = false;
            this.formattingToolbar.EnableItalic = false;
            this.formattingToolbar.EnableUnderline = false;
            this.formattingToolbar.FontName = "Arial";
            this.formattingToolbar.FontSize = 8f;
            this.formattingToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.formattingToolbar.Name = "toolStrip1";
            this.formattingToolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.formattingToolbar.ShowStrikeThrough = false;
            this.formattingToolbar.TabStop = true;
            this.formattingToolbar.FontNameChanged += this.OnFontNameChanged;
            this.formattingToolbar.FontSizeChanged += this.OnFontSizeChanged;
            this.formattingToolbar.TransparencyValueChanged += this.OnTransparencyValueChanged;
            this.formattingToolbar.FontColorChanged += this.OnFontColorChanged;
            this.formattingToolbar.FontBackgroundColorChanged += this.OnFontBackgroundColorChanged;
            this.formattingToolbar.BoldChanged += this.OnBoldChanged;
            this.formattingToolbar.ItalicChanged += this.OnItalicChanged;
            this.formattingToolbar.UnderlineChanged += this.OnUnderlineChanged;
            this.formattingToolbar.Enter += this.OnToolbarEnter;
            this.formattingToolbar.Leave += this.OnToolbarLeave;
            //
            // previewPanel
            //
            resources.ApplyResources(this.previewPanel, "pictureBox1");
            this.previewPanel.BackColor = System.Drawing.Color.Gray;
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPanel.Controls.Add(this.previewTextBox);
            this.previewPanel.Name = "pictureBox1";
            this.previewPanel.Click += this.OnPreviewPanelClick;
            this.previewPanel.Enter += this.OnPreviewPanelEnter;
            this.previewPanel.Leave += this.OnPreviewPanelLeave;
            //
            // previewTextBox
            //
            resources.ApplyResources(this.previewTextBox, "testRichTextBox");
            this.previewTextBox.BackAlpha = 80;
            this.previewTextBox.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.previewTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.previewTextBox.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.previewTextBox.Name = "testRichTextBox";
            this.previewTextBox.TextChanged += this.OnPreviewTextChanged;
            //
            // transparencyNoteLabel
            //
            resources.ApplyResources(this.transparencyNoteLabel, "label3");
            this.transparencyNoteLabel.ImageKey = ImageKeys.S4dkK8Op6L();
            this.transparencyNoteLabel.Name = "label3";
            //
            // TextLabelSettingsForm
            //
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.KeyPreview = true;
            this.Name = "TextLabelSettingsForm";
            this.Load += this.OnFormLoad;
            this.HelpRequested += this.OnHelpRequested;
            this.pnlCommandArea.ResumeLayout(false);
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.previewPanel.ResumeLayout(false);
            this.previewPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
