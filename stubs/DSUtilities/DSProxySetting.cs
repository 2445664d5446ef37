// Stand-in for the proxy editor control of the product's shared UI library: proxy type, address,
// port, authentication, user name and password, with an error provider that flags a field.
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DSUtilities.Controls
{
    public class DSProxySetting : UserControl
    {
        public enum ProxyType
        {
            Direct,
            SocksV4,
            SocksV5
        }

        public enum ControlType
        {
            None,
            address,
            port,
            username,
            password
        }

        private readonly Label lblProxyText = new Label { AutoSize = true, Location = new Point(0, 0) };
        private readonly ComboBox cmbProxyType = new ComboBox { Name = "cmbProxyType", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 22), Width = 200 };
        private readonly TextBox txtAddress = new TextBox { Name = "txtAddress", Location = new Point(110, 50), Width = 200 };
        private readonly TextBox txtPort = new TextBox { Name = "txtPort", Location = new Point(110, 78), Width = 70 };
        private readonly CheckBox chkUseAuthentication = new CheckBox { Name = "chkUseAuthentication", Text = "Use authentication", AutoSize = true, Location = new Point(110, 104) };
        private readonly TextBox txtUsername = new TextBox { Name = "txtUsername", Location = new Point(110, 130), Width = 200 };
        private readonly TextBox txtPassword = new TextBox { Name = "txtPassword", Location = new Point(110, 158), Width = 200, UseSystemPasswordChar = true };
        private readonly ErrorProvider errorProvider = new ErrorProvider();
        private ProxyType selectedProxy;

        public DSProxySetting()
        {
            Size = new Size(340, 185);
            Controls.Add(lblProxyText);
            AddField("Proxy type:", cmbProxyType);
            AddField("Address:", txtAddress);
            AddField("Port:", txtPort);
            Controls.Add(chkUseAuthentication);
            AddField("User name:", txtUsername);
            AddField("Password:", txtPassword);
            errorProvider.ContainerControl = this;
            cmbProxyType.SelectedIndexChanged += (sender, e) =>
            {
                selectedProxy = (ProxyType)cmbProxyType.SelectedItem;
                RefreshControl();
            };
            chkUseAuthentication.CheckedChanged += (sender, e) => RefreshControl();
            RefreshControl();
        }

        public bool AllowDirectConnection { get; set; }

        public bool AllowProxySocksV4 { get; set; }

        public bool AllowProxySocksV5 { get; set; }

        public ControlType ErrorOn { get; set; }

        public Color BackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public BorderStyle StyleForBorder
        {
            get { return BorderStyle; }
            set { BorderStyle = value; }
        }

        public string ProxyText
        {
            get { return lblProxyText.Text; }
            set { lblProxyText.Text = value; }
        }

        public bool ShowPassword
        {
            get { return !txtPassword.UseSystemPasswordChar; }
            set { txtPassword.UseSystemPasswordChar = !value; }
        }

        public ProxyType SelectedProxy
        {
            get { return selectedProxy; }
            set
            {
                selectedProxy = value;
                if (cmbProxyType.Items.Contains(value))
                {
                    cmbProxyType.SelectedItem = value;
                }
            }
        }

        public string Address
        {
            get { return txtAddress.Text; }
            set { txtAddress.Text = value; }
        }

        public int Port
        {
            get
            {
                int port;
                return int.TryParse(txtPort.Text, NumberStyles.None, CultureInfo.InvariantCulture, out port) ? port : 0;
            }
            set { txtPort.Text = value.ToString(CultureInfo.InvariantCulture); }
        }

        public bool UseAuthentication
        {
            get { return chkUseAuthentication.Checked; }
            set { chkUseAuthentication.Checked = value; }
        }

        public string Username
        {
            get { return txtUsername.Text; }
            set { txtUsername.Text = value; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        /// <summary>Fills the proxy type list with the types the Allow flags permit.</summary>
        public void LoadComboBox()
        {
            ProxyType selected = selectedProxy;
            cmbProxyType.Items.Clear();
            if (AllowDirectConnection)
            {
                cmbProxyType.Items.Add(ProxyType.Direct);
            }
            if (AllowProxySocksV4)
            {
                cmbProxyType.Items.Add(ProxyType.SocksV4);
            }
            if (AllowProxySocksV5)
            {
                cmbProxyType.Items.Add(ProxyType.SocksV5);
            }
            SelectedProxy = selected;
        }

        /// <summary>Clears the flagged field and enables the fields the proxy type and authentication use.</summary>
        public void RefreshControl()
        {
            ErrorOn = ControlType.None;
            errorProvider.Clear();
            bool proxy = selectedProxy != ProxyType.Direct;
            txtAddress.Enabled = txtPort.Enabled = chkUseAuthentication.Enabled = proxy;
            txtUsername.Enabled = txtPassword.Enabled = proxy && chkUseAuthentication.Checked;
        }

        /// <summary>
        /// Checks the port (1 to 65535) and, with authentication on, the user name of a proxy. The
        /// failing field is left in ErrorOn.
        /// </summary>
        public bool ValidateSetting()
        {
            ErrorOn = ControlType.None;
            if (selectedProxy == ProxyType.Direct)
            {
                return true;
            }
            if (Port < 1 || Port > 65535)
            {
                ErrorOn = ControlType.port;
            }
            else if (UseAuthentication && string.IsNullOrWhiteSpace(Username))
            {
                ErrorOn = ControlType.username;
            }
            return ErrorOn == ControlType.None;
        }

        public void SetErrProvider(ControlType controlType, string message, ErrorIconAlignment alignment)
        {
            Control control = FieldOf(controlType);
            if (control == null)
            {
                return;
            }
            errorProvider.SetIconAlignment(control, alignment);
            errorProvider.SetError(control, message);
        }

        private Control FieldOf(ControlType controlType)
        {
            switch (controlType)
            {
                case ControlType.address:
                    return txtAddress;
                case ControlType.port:
                    return txtPort;
                case ControlType.username:
                    return txtUsername;
                case ControlType.password:
                    return txtPassword;
                default:
                    return null;
            }
        }

        private void AddField(string caption, Control field)
        {
            Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(0, field.Top + 3) });
            Controls.Add(field);
        }
    }
}
