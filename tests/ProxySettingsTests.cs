/*
 * Exercises the proxy settings dialog through its embedded editor control and OK button, and
 * checks what reaches the ProxySettings object the form was built from. Each test starts from the
 * same SocksV4 settings with authentication, shows the form so its controls exist, edits fields
 * and clicks OK. Valid edits close the dialog with OK and are written into that same settings
 * instance. Invalid ones leave DialogResult at None, keep the form visible and leave the settings
 * as they were.
 */
using System.Windows.Forms;
using DSUtilities.Controls;
using ProxySettingsDialog;
using Xunit;

namespace Tests
{
    public class ProxySettingsTests
    {
        /// <summary>
        /// A fresh instance per test, because the form writes into the object it is given and a
        /// shared one would carry edits from one test into the next.
        /// </summary>
        private static ProxySettings Saved()
        {
            return new ProxySettings { ProxyProtocol = ProxyProtocol.SocksV4, Host = "10.0.0.8", Port = 1080, AuthenticationRequired = true, UserName = "cam", Password = "pw" };
        }

        /// <summary>
        /// Compares protocol, host, port and user name only; the password and the authentication
        /// flag are not checked.
        /// </summary>
        private static void AssertUnchanged(ProxySettings settings)
        {
            Assert.Equal(ProxyProtocol.SocksV4, settings.ProxyProtocol);
            Assert.Equal("10.0.0.8", settings.Host);
            Assert.Equal(1080, settings.Port);
            Assert.Equal("cam", settings.UserName);
        }

        [Fact]
        public void LoadsTheSettingsAndWritesValidEditsBack()
        {
            var settings = Saved();
            using (var form = new ProxySettingsForm(settings))
            {
                form.Show();
                var editor = Ui.Find<DSProxySetting>(form, "proxySettings");
                Assert.Equal(DSProxySetting.ProxyType.SocksV4, editor.SelectedProxy);
                Assert.Equal("10.0.0.8", editor.Address);
                Assert.Equal(1080, editor.Port);
                Assert.True(editor.UseAuthentication);
                Assert.Equal("cam", editor.Username);
                Assert.Equal("pw", editor.Password);

                // Every field asserted after the form closes is changed to a value that differs
                // from Saved, so each assertion proves a write-back rather than a leftover value.
                editor.SelectedProxy = DSProxySetting.ProxyType.SocksV5;
                editor.Address = "proxy.example.org";
                editor.Port = 9050;
                editor.UseAuthentication = false;
                Ui.Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(ProxyProtocol.SocksV5, settings.ProxyProtocol);
            Assert.Equal("proxy.example.org", settings.Host);
            Assert.Equal(9050, settings.Port);
            Assert.False(settings.AuthenticationRequired);
        }

        [Fact]
        public void ADirectConnectionNeedsNoAddress()
        {
            var settings = Saved();
            using (var form = new ProxySettingsForm(settings))
            {
                form.Show();
                var editor = Ui.Find<DSProxySetting>(form, "proxySettings");
                // Direct is written back as ProxyProtocol.None, and the blank address passes
                // validation and is stored as an empty host.
                editor.SelectedProxy = DSProxySetting.ProxyType.Direct;
                editor.Address = string.Empty;
                Ui.Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(ProxyProtocol.None, settings.ProxyProtocol);
            Assert.Equal(string.Empty, settings.Host);
        }

        /// <summary>
        /// Each row breaks one field and names the control expected in ErrorOn: a host containing
        /// spaces and '!', a port of 70000 beyond the 65535 TCP limit, and an empty user name while
        /// Saved still requires authentication.
        /// </summary>
        [Theory]
        [InlineData("not a host!", 1080, "cam", DSProxySetting.ControlType.address)]
        [InlineData("10.0.0.9", 70000, "cam", DSProxySetting.ControlType.port)]
        [InlineData("10.0.0.9", 1080, "", DSProxySetting.ControlType.username)]
        public void AnInvalidFieldKeepsTheDialogOpenAndTheSettingsUntouched(string address, int port, string user, DSProxySetting.ControlType flagged)
        {
            var settings = Saved();
            using (var form = new ProxySettingsForm(settings))
            {
                form.Show();
                var editor = Ui.Find<DSProxySetting>(form, "proxySettings");
                editor.Address = address;
                editor.Port = port;
                editor.Username = user;
                Ui.Find<Button>(form, "btnOK").PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.True(form.Visible);
                Assert.Equal(flagged, editor.ErrorOn);
            }
            AssertUnchanged(settings);
        }
    }
}
