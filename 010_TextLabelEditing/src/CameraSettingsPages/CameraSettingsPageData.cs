using System.Linq;
using DSUtilities.Templates.SettingsForm;
using Cameras.Settings;
namespace CameraSettingsPages
{
    /// <summary>
    /// this class holds the camera settings data model shared by the camera settings pages.
    /// </summary>
    internal sealed class CameraSettingsPageData:ISettingsPageData
    {
        /// <remarks>
        /// Camera settings instance to load and save settings from/to
        /// </remarks>
        ICameraSettings cameraSettings = null;
        /// <summary>
        /// Null until a settings page assigns it; pages reading it before assignment get null, as
        /// nothing here creates a default instance.
        /// </summary>
        public ICameraSettings CameraSettings
        {
            get { return cameraSettings; }
            // Stores the reference as given, so pages saving through it change the same instance.
            set { cameraSettings = value; }
        }
    }
}
