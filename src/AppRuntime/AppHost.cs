/*
 * Holds one process-wide settings object, read from an XML file in the program's base folder on
 * first use and written back by Save. GetCurrent builds the host lazily through Load. Every later
 * caller shares that same ApplicationSettings instance, so changes made through it are what Save
 * writes. The plain settings classes below form the serialized tree, and their property
 * initializers supply the defaults for a missing file or missing elements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Cameras.Settings.Ex;
using DSUtilities.Controls;

namespace AppRuntime
{
    /// <summary>
    /// The running program's host: its application settings, read from WebCamMonitor.settings.xml
    /// beside the program, or plain defaults while there is no such file.
    /// </summary>
    internal sealed class AppHost
    {
        /// <summary>
        /// Null until the first GetCurrent call; after that, the one host for the whole process.
        /// </summary>
        private static AppHost current;
        private readonly ApplicationSettings settings;

        private AppHost(ApplicationSettings settings)
        {
            this.settings = settings;
        }

        internal static string SettingsPath
        {
            // BaseDirectory is the program's folder, not the current working directory, so the
            // file is found whatever folder the program is started from.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebCamMonitor.settings.xml"); }
        }

        internal static AppHost GetCurrent()
        {
            return current ?? (current = new AppHost(Load()));
        }

        internal ApplicationSettings GetApplicationSettings()
        {
            return settings;
        }

        /// <summary>Writes the settings back to the settings file.</summary>
        internal void Save()
        {
            // File.Create overwrites any existing file, so the previous contents are replaced in
            // full.
            using (var stream = File.Create(SettingsPath))
            {
                new XmlSerializer(typeof(ApplicationSettings)).Serialize(stream, settings);
            }
        }

        private static ApplicationSettings Load()
        {
            if (!File.Exists(SettingsPath))
            {
                return new ApplicationSettings();
            }
            using (var stream = File.OpenRead(SettingsPath))
            {
                // Elements absent from the file keep the defaults set by the property
                // initializers, because XmlSerializer first builds each object with its
                // parameterless constructor.
                return (ApplicationSettings)new XmlSerializer(typeof(ApplicationSettings)).Deserialize(stream);
            }
        }
    }

    public class ApplicationSettings
    {
        public GeneralSettings GeneralSettings { get; set; } = new GeneralSettings();

        public EmailSettings EmailSettings { get; set; } = new EmailSettings();

        public List<CameraSettingsDecor> Cameras { get; set; } = new List<CameraSettingsDecor>();
    }

    public class GeneralSettings
    {
        public string TemporaryWorkingFolder { get; set; } = Path.GetTempPath();

        public MediaFileSettings MediaFileSettings { get; set; } = new MediaFileSettings();
    }

    public class MediaFileSettings
    {
        public string RecordingFolderPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "WebCamMonitor");
    }

    public class EmailSettings
    {
        public string SmtpServer { get; set; } = string.Empty;

        public string Recipient { get; set; } = string.Empty;

        public ProxySettings ProxySettings { get; set; } = new ProxySettings();
    }
}
