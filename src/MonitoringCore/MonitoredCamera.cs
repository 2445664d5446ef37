/*
 * Wraps a GDI+ camera in the shared adapter base and adds the checks the program runs before a
 * camera action, plus the switches that start one mode. The service check and the license flag are
 * program-wide. The folder and email checks read this camera's settings or the shared application
 * settings from AppHost. Recording and motion monitoring are kept apart: activating either one
 * first stops the other if it is running.
 */
using System;
using System.IO;
using AppRuntime;
using CameraAdapters;
using Cameras;
using Cameras.Gdip;
using FileSystemHelpers;
using Licensing;
using ServiceStartup;

namespace MonitoringCore
{
    internal enum CameraAction
    {
        RecordVideo
    }

    /// <summary>
    /// A camera of the program: the checks and switches that recording, motion monitoring and
    /// broadcasting go through.
    /// </summary>
    internal sealed class MonitoredCamera : CameraAdapterBase
    {
        internal MonitoredCamera(IGdipCamera camera)
            : base(camera)
        {
        }

        /// <summary>
        /// True while the monitoring service runs; when it is stopped, the user is asked to
        /// start it.
        /// </summary>
        internal static bool CanProcessActivation()
        {
            // The condition short-circuits: the prompt is shown only when the service is stopped,
            // and the answer of PromptAndStartService becomes the result.
            return !ServiceStartupHelper.IsServiceStopped() || ServiceStartupHelper.PromptAndStartService();
        }

        internal static bool IsEmailLicensed(bool prompt)
        {
            return ProductLicense.IsLicensed;
        }

        /// <summary>Writes and deletes a probe file in the recording folder, creating the folder.</summary>
        internal bool IsRecordingFolderInaccessible()
        {
            try
            {
                // CreateDirectory builds any missing part of the path and returns the existing
                // folder otherwise; a random file name keeps the probe from overwriting a file
                // already there.
                string probe = Path.Combine(Directory.CreateDirectory(Settings.RecordingFolder).FullName, Path.GetRandomFileName());
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return false;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is NotSupportedException)
            {
                return true;
            }
        }

        internal bool IsActionConfigured(CameraAction action, bool prompt)
        {
            return DirectoryUtils.IsValidPath(Settings.RecordingFolder);
        }

        internal bool IsRecordingConfigured(string actionText, bool prompt)
        {
            return IsActionConfigured(CameraAction.RecordVideo, prompt);
        }

        internal bool IsEmailConfigured(bool prompt)
        {
            EmailSettings email = AppHost.GetCurrent().GetApplicationSettings().EmailSettings;
            // Both the SMTP server and the recipient must be non-blank; a value made only of
            // spaces counts as missing.
            return !string.IsNullOrWhiteSpace(email.SmtpServer) && !string.IsNullOrWhiteSpace(email.Recipient);
        }

        internal bool IsActionLicensed(CameraAction action, bool prompt)
        {
            return ProductLicense.IsLicensed;
        }

        internal bool IsRecordingLicensed(bool prompt)
        {
            return IsActionLicensed(CameraAction.RecordVideo, prompt);
        }

        internal void ActivateRecording()
        {
            // Monitoring is stopped before recording starts, so these two methods never leave both
            // running at once.
            if (MonitoringStatus != MonitoringState.Stopped)
            {
                StopMonitoring();
            }
            StartRecording();
        }

        internal void ActivateMonitoring()
        {
            if (RecordingStatus != RecordingState.Stopped)
            {
                StopRecording();
            }
            StartMonitoring();
        }

        /// <summary>Restarts the suspended broadcast.</summary>
        internal void UpdateBroadcasting()
        {
            StartBroadcasting(ReasonForStartingBroadcasting.Resume);
        }
    }
}
