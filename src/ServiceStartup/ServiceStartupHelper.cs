/*
 * Deals with a stopped WebCamMonSvc service. PromptAndStartService checks the OS version first: on
 * Windows NT version 6 or later it only tells the user to start the service manually and returns
 * false. On earlier systems it asks a yes/no question and starts the service through
 * DsServiceController only on Yes. It returns true only after Start has been called.
 */
using System;
using System.Windows.Forms;
using Translations;
using UserInterface;

namespace ServiceStartup
{
    internal static class ServiceStartupHelper
	{
		public static bool PromptAndStartService()
		{
			if (IsVistaOrLater())
			{
				ShowStartManuallyMessage();
				return false;
			}

			DialogResult result = AskToStartService();
			if (result == DialogResult.Yes)
			{
				DsServiceController.ServiceController controller = new DsServiceController.ServiceController();
				controller.Start(DsServiceController.ServiceType.WebCamMonSvc);
			}
			else
			{
				return false;
			}

			return true;
		}

		private static bool IsVistaOrLater()
		{
			OperatingSystem osInfo = Environment.OSVersion;
			// For example, version 6.1 on Win32NT gives true, 5.1 gives false, and any non-NT
			// platform gives false.
			return osInfo.Platform == PlatformID.Win32NT && (osInfo.Version.Major >= 6);
		}

		private static void ShowStartManuallyMessage()
		{
			string msg = string.Format(MessageTexts.WS_NotStartedMsg(), MessageTexts.CommonApplicationName(), Environment.NewLine, MessageTexts.VSTARTTYPEMANUAL(), MessageTexts.StarterName());
			MessageBox.Show(msg, MessageTexts.PleaseStartWebCamMonSvc()
				, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private static DialogResult AskToStartService()
		{
			// Uses the same format text as ShowStartManuallyMessage, but passes the Yes text as
			// the last argument and formats with the invariant culture.
			string msg = string.Format(System.Globalization.CultureInfo.InvariantCulture, MessageTexts.WS_NotStartedMsg(), MessageTexts.CommonApplicationName(), Environment.NewLine, MessageTexts.VSTARTTYPEMANUAL(), MessageTexts.Yes());
			return MessageDisplay.AskYesNo(msg, MessageTexts.PleaseStartWebCamMonSvc()
				, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Checks whether the WebCamMon service is stopped.
		/// </summary>
		/// <returns>true if the service is stopped.</returns>
		public static bool IsServiceStopped()
		{
			return new DsServiceController.ServiceController().IsStopped(DsServiceController.ServiceType.WebCamMonSvc);
		}
	}
}
