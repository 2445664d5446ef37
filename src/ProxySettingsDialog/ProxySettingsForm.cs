/*
 * A themed modal dialog that edits a proxy configuration in place. The constructor copies the
 * given settings into the DSProxySetting control. On OK the input is validated, and only if it
 * passes are the control's values written back to the same settings object and DialogResult set to
 * OK, which closes the dialog. Cancel and Escape close it without writing anything back, while the
 * Help button and F1 both open the same help topic.
 */
using System;
using System.Windows.Forms;
using DSUtilities.Templates;
using DSUtilities.Controls;
using DSUtilities;
using QkVRWS40iK5O3Ghdv4R;
using Translations;

namespace ProxySettingsDialog
{
	internal sealed class ProxySettingsForm : ThemedFormTemplate
	{
		private System.ComponentModel.IContainer components;
		private DSUtilities.Controls.DSProxySetting proxySettings;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// The object handed to the constructor; btnOK_Click writes the accepted values into it, so
		/// the caller reads the result from this object.
		/// </summary>
		private DSUtilities.Controls.ProxySettings settings;

		internal ProxySettings Settings()
		{
			return settings;
		}

		private void SetSettings(ProxySettings value)
		{
			settings = value;
		}

		internal ProxySettingsForm(ProxySettings settings)
		{
			// InitializeComponent must run first because it creates proxySettings, which
			// LoadSettings then fills.
			InitializeComponent();
			SetSettings(settings);
			LoadSettings(settings);
		}

		private void LoadSettings(ProxySettings settings)
		{
			proxySettings.LoadComboBox();
			proxySettings.SelectedProxy = ToProxyType(settings.ProxyProtocol);
			proxySettings.Address = settings.Host;
			proxySettings.Port = settings.Port;
			proxySettings.UseAuthentication = settings.AuthenticationRequired;
			proxySettings.Password = settings.Password;
			proxySettings.Username = settings.UserName;
		}

		/// <summary>
		/// Inverse of ToProxyType: the control's Direct maps to None and the two SOCKS versions map
		/// to themselves; any other value throws.
		/// </summary>
		private static ProxyProtocol ToProxyProtocol(DSProxySetting.ProxyType proxyType)
		{
			switch (proxyType)
			{
				case DSProxySetting.ProxyType.Direct:

					return ProxyProtocol.None;

				case DSProxySetting.ProxyType.SocksV5:

					return ProxyProtocol.SocksV5;

				case DSProxySetting.ProxyType.SocksV4:

					return ProxyProtocol.SocksV4;

				default:

					throw new ArgumentOutOfRangeException("Invalid option selected.");
			}
		}

		private static DSProxySetting.ProxyType ToProxyType(ProxyProtocol protocol)
		{
			switch (protocol)
			{
				case ProxyProtocol.None:

					return DSProxySetting.ProxyType.Direct;

				case ProxyProtocol.SocksV5:

					return DSProxySetting.ProxyType.SocksV5;

				case ProxyProtocol.SocksV4:

					return DSProxySetting.ProxyType.SocksV4;

				default:

					throw new ArgumentOutOfRangeException("Invalid option selected.");
			}
		}

		/// <summary>
		/// Stops at the first failed check and leaves an error icon on the offending field; the
		/// address check here is skipped when Direct is selected.
		/// </summary>
		private bool ValidateInput()
		{
			//validate proxy related control
			if (proxySettings.SelectedProxy != DSProxySetting.ProxyType.Direct && (RegularExpressionValidator.IsIPAddressOrDomainNameValid(proxySettings.Address) == false))
			{
				proxySettings.ErrorOn = DSProxySetting.ControlType.address;
				proxySettings.SetErrProvider(proxySettings.ErrorOn, MessageTexts.IsValidIPAddressOrDomainName(), ErrorIconAlignment.MiddleRight);
				return false;
			}
			// After ValidateSetting fails, ErrorOn is read to choose which message to show.
			if (!proxySettings.ValidateSetting())
			{
				ShowValidationError(proxySettings.ErrorOn);
				return false;
			}
			return true;
		}

		private void ShowValidationError(DSProxySetting.ControlType controlType)
		{
			switch (controlType)
			{
				case DSProxySetting.ControlType.address:

					proxySettings.SetErrProvider(proxySettings.ErrorOn, MessageTexts.IsValidIPAddressOrDomainName(), ErrorIconAlignment.MiddleRight);
					break;

				case DSProxySetting.ControlType.port:

					proxySettings.SetErrProvider(proxySettings.ErrorOn, MessageTexts.IsValidPortolNumber(), ErrorIconAlignment.MiddleRight);
					break;

				case DSProxySetting.ControlType.username:

					proxySettings.SetErrProvider(proxySettings.ErrorOn, MessageTexts.IsValidUser(), ErrorIconAlignment.MiddleRight);
					break;

				// No message is set for these, so a failure reported on the password field shows
				// no error text here.
				case DSProxySetting.ControlType.None:
				case DSProxySetting.ControlType.password:
					break;
				default:

					throw new ArgumentOutOfRangeException("Invalid option selected.");
			}
		}

		private void ShowHelp()
		{
			ProductServices.Instance.ShowHelpGuide(MessageTexts.WcmEmailSettingContextID());
		}


		private void btnOK_Click(object sender, EventArgs e)
		{
			// Refreshes the control before its values are read; if validation fails, the method
			// returns without setting DialogResult, so the dialog stays open for correction.
			proxySettings.RefreshControl();
			if (!ValidateInput())
			{
				return;
			}
			Settings().ProxyProtocol = ToProxyProtocol(proxySettings.SelectedProxy);
			Settings().Host = proxySettings.Address;
			Settings().Port = proxySettings.Port;
			Settings().AuthenticationRequired = proxySettings.UseAuthentication;
			Settings().UserName = proxySettings.Username;
			Settings().Password = proxySettings.Password;
			this.DialogResult = DialogResult.OK;
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		private void ProxySetting_HelpRequested(object sender, HelpEventArgs hlp)
		{
			ShowHelp();
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxySettingsForm));
			this.proxySettings = new DSUtilities.Controls.DSProxySetting();
			this.lblDescription = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.pnlCommandArea.SuspendLayout();
			this.pnlControlArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// wcLblHeading
			// 
			resources.ApplyResources(this.lblHeading, "wcLblHeading");
			this.lblHeading.ImageKey = ImageKeys.Empty();
			// 
			// wcPnlCommandArea
			// 
			resources.ApplyResources(this.pnlCommandArea, "wcPnlCommandArea");
			this.pnlCommandArea.Controls.Add(this.btnHelp);
			this.pnlCommandArea.Controls.Add(this.btnOK);
			this.pnlCommandArea.Controls.Add(this.btnCancel);
			// 
			// wcPnlControlArea
			// 
			resources.ApplyResources(this.pnlControlArea, "wcPnlControlArea");
			this.pnlControlArea.Controls.Add(this.proxySettings);
			this.pnlControlArea.Controls.Add(this.lblDescription);
			this.pnlControlArea.Controls.SetChildIndex(this.lblDescription, 0);
			this.pnlControlArea.Controls.SetChildIndex(this.lblHeading, 0);
			this.pnlControlArea.Controls.SetChildIndex(this.proxySettings, 0);
			// 
			// proxySettings
			// 
			resources.ApplyResources(this.proxySettings, "proxySettings");
			this.proxySettings.Address = ImageKeys.Empty();
			this.proxySettings.AllowDirectConnection = true;
			this.proxySettings.AllowProxySocksV4 = true;
			this.proxySettings.AllowProxySocksV5 = true;
			this.proxySettings.BackgroundColor = System.Drawing.Color.Transparent;
			this.proxySettings.ErrorOn = DSUtilities.Controls.DSProxySetting.ControlType.None;
			this.proxySettings.Name = "proxySettings";
			this.proxySettings.Password = ImageKeys.Empty();
			this.proxySettings.Port = 80;
			this.proxySettings.ProxyText = "Proxy Setting";
			this.proxySettings.SelectedProxy = DSUtilities.Controls.DSProxySetting.ProxyType.Direct;
			this.proxySettings.ShowPassword = false;
			this.proxySettings.StyleForBorder = System.Windows.Forms.BorderStyle.None;
			this.proxySettings.UseAuthentication = false;
			this.proxySettings.Username = ImageKeys.Empty();
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.ImageKey = ImageKeys.Empty();
			this.lblDescription.Name = "lblDescription";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ImageKey = ImageKeys.Empty();
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.ImageKey = ImageKeys.Empty();
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.ImageKey = ImageKeys.Empty();
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// ProxySetting
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Name = "ProxySetting";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ProxySetting_HelpRequested);
			this.pnlCommandArea.ResumeLayout(false);
			this.pnlControlArea.ResumeLayout(false);
			this.pnlControlArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
