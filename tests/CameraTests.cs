/*
 * Tests how CameraAdapterBase checks a list of MonitoredCamera wrappers before it records,
 * monitors or resumes broadcasts, and how the wrapper passes calls and events on for a
 * SimulatedCamera. Each test gets a fresh instance. The constructor starts the service, turns the
 * licence off, clears the email server and recipient, and makes a temporary folder. Dispose
 * disposes the listed cameras and deletes that folder. The Camera helper adds every camera it
 * makes to the list that the Notify calls are given. MessageBoxes answers the prompts, and the
 * tests compare its Shown list against the expected texts and counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AppRuntime;
using CameraAdapters;
using Cameras;
using Cameras.Gdip;
using Cameras.Settings;
using Cameras.Settings.Ex;
using DsServiceController;
using Licensing;
using MonitoringCore;
using Xunit;

namespace Tests
{
    public class CameraTests : IDisposable
    {
        /// <summary>
        /// Expected message texts, compared whole and in the order shown: the folder, recording
        /// setup and upgrade texts for the recording checks, and the folder, monitoring setup and
        /// upgrade texts for the monitoring checks.
        /// </summary>
        private const string FolderMessage = "2418: 12940";
        private const string RecordingSetupMessage = "2418: 12984";
        private const string MonitoringSetupMessage = "2418: 13034";
        private const string UpgradeMessage = "WebCamMonitor: This feature is available in the Pro edition only.";
        /// <summary>
        /// A new folder name for each test instance, so tests do not share files; Dispose deletes
        /// it with its contents.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "wcm-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every camera made through Camera is added here; the Notify calls are given this list,
        /// and Dispose disposes what is left in it.
        /// </summary>
        private readonly List<MonitoredCamera> cameras = new List<MonitoredCamera>();

        public CameraTests()
        {
            // One test stops the service, so each test starts it again here.
            new ServiceController().Start(ServiceType.WebCamMonSvc);
            ProductLicense.IsLicensed = false;
            EmailSettings email = AppHost.GetCurrent().GetApplicationSettings().EmailSettings;
            // Some tests set a server and a recipient; clearing both keeps those values out of the
            // tests that follow.
            email.SmtpServer = email.Recipient = string.Empty;
            Directory.CreateDirectory(root);
            // A plain file, so that Unwritable names a folder under a file, which cannot be
            // created.
            File.WriteAllText(Path.Combine(root, "file"), string.Empty);
        }

        public void Dispose()
        {
            cameras.ForEach(camera => camera.Dispose());
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Does not exist yet, but sits under the test folder, so it can be created.
        /// </summary>
        private string Writable { get { return Path.Combine(root, "videos"); } }

        /// <summary>
        /// The parent of this folder is the file written in the constructor.
        /// </summary>
        private string Unwritable { get { return Path.Combine(root, "file", "videos"); } }

        /// <summary>
        /// Wraps a SimulatedCamera in a MonitoredCamera named by the list count (the first is
        /// "Camera 0"), with default monitoring settings when none are given; capture starts unless
        /// capturing is false, so tests can cover cameras in both capture states.
        /// </summary>
        private MonitoredCamera Camera(string folder, bool capturing = true, bool broadcasting = false, MonitoringSettings monitoring = null)
        {
            var settings = new CameraSettingsDecor
            {
                DisplayName = "Camera " + cameras.Count,
                RecordingFolder = folder,
                EnableBroadcasting = broadcasting,
                MonitoringSettings = monitoring ?? new MonitoringSettings()
            };
            var camera = new MonitoredCamera(new SimulatedCamera(settings));
            if (capturing)
            {
                camera.StartCapture();
            }
            cameras.Add(camera);
            return camera;
        }

        [Fact]
        public void RecordShowsEachFailedCheckInItsOwnMessageAndActivatesNone()
        {
            // A camera with an unwritable folder, one with a relative folder and one with a
            // writable folder, all with the licence off.
            Camera(Unwritable);
            Camera("videos");
            Camera(Writable);
            using (var boxes = new MessageBoxes())
            {
                CameraAdapterBase.NotifyRecordingIssues(cameras);
                // Each check is expected to show its own message, in this order, and no further
                // boxes.
                Assert.Equal(new[] { FolderMessage, RecordingSetupMessage, UpgradeMessage }, boxes.Shown);
            }
            // No camera starts recording, not even the one with the writable folder.
            Assert.All(cameras, camera => Assert.Equal(RecordingState.Stopped, camera.RecordingStatus));
        }

        [Fact]
        public void RecordStartsLicensedCamerasAndSwitchesMonitoringOnesOnlyOnYes()
        {
            // With the licence on, the only question is about the camera that is already
            // monitoring; the first call is answered No and the second Yes.
            ProductLicense.IsLicensed = true;
            MonitoredCamera idle = Camera(Writable);
            MonitoredCamera monitoring = Camera(Writable);
            MonitoredCamera notCapturing = Camera(Writable, capturing: false);
            MonitoredCamera recording = Camera(Writable);
            monitoring.StartMonitoring();
            recording.StartRecording();
            using (var boxes = new MessageBoxes("No", "Yes"))
            {
                // First call, answered No: the idle camera starts recording, but the monitoring
                // camera keeps monitoring and does not record.
                CameraAdapterBase.NotifyRecordingIssues(cameras);
                Assert.Equal(RecordingState.Started, idle.RecordingStatus);
                Assert.Equal(MonitoringState.Started, monitoring.MonitoringStatus);
                Assert.Equal(RecordingState.Stopped, monitoring.RecordingStatus);

                // Second call, answered Yes; two boxes across both calls means one question per
                // call, and the first box names the monitoring cameras.
                CameraAdapterBase.NotifyRecordingIssues(cameras);
                Assert.Equal(2, boxes.Shown.Count);
                Assert.StartsWith("Confirmation: These cameras are monitoring for motion:", boxes.Shown[0]);
            }
            // After Yes, the monitoring camera stops monitoring and records; the camera that is
            // not capturing stays stopped, and the one already recording keeps recording.
            Assert.Equal(MonitoringState.Stopped, monitoring.MonitoringStatus);
            Assert.Equal(RecordingState.Started, monitoring.RecordingStatus);
            Assert.Equal(RecordingState.Stopped, notCapturing.RecordingStatus);
            Assert.Equal(RecordingState.Started, recording.RecordingStatus);
        }

        [Fact]
        public void MonitorShowsEachFailedCheckInItsOwnMessageAndActivatesNone()
        {
            // Video recording off and email on, while no server or recipient is set yet.
            var emailOnly = new MonitoringSettings { EnableVideoRecording = false, EnableEmailNotification = true };
            Camera(Unwritable);
            Camera("videos");
            Camera(Writable, monitoring: emailOnly);
            Camera(Writable);
            using (var boxes = new MessageBoxes())
            {
                CameraAdapterBase.NotifyMonitoringIssues(cameras);
                // Folder, monitoring setup and upgrade messages, each shown once, and no camera
                // starts monitoring.
                Assert.Equal(new[] { FolderMessage, MonitoringSetupMessage, UpgradeMessage }, boxes.Shown);
            }
            Assert.All(cameras, camera => Assert.Equal(MonitoringState.Stopped, camera.MonitoringStatus));

            // Configure email and drop the unwritable and relative-folder cameras; with only the
            // email-only and the default writable camera left, only the upgrade message is
            // expected, as the licence is still off.
            EmailSettings email = AppHost.GetCurrent().GetApplicationSettings().EmailSettings;
            email.SmtpServer = "smtp.example.org";
            email.Recipient = "me@example.org";
            cameras.RemoveRange(0, 2);
            using (var boxes = new MessageBoxes())
            {
                CameraAdapterBase.NotifyMonitoringIssues(cameras);
                Assert.Equal(new[] { UpgradeMessage }, boxes.Shown);
            }
            Assert.All(cameras, camera => Assert.Equal(MonitoringState.Stopped, camera.MonitoringStatus));
        }

        [Fact]
        public void MonitorStartsLicensedCamerasAndSwitchesRecordingOnesOnYes()
        {
            // Licensed and with email set, the only question is about the camera that is already
            // recording.
            ProductLicense.IsLicensed = true;
            EmailSettings email = AppHost.GetCurrent().GetApplicationSettings().EmailSettings;
            email.SmtpServer = "smtp.example.org";
            email.Recipient = "me@example.org";
            MonitoredCamera withEmail = Camera(Writable, monitoring: new MonitoringSettings { EnableEmailNotification = true });
            MonitoredCamera recording = Camera(Writable);
            recording.StartRecording();
            using (var boxes = new MessageBoxes("Yes"))
            {
                CameraAdapterBase.NotifyMonitoringIssues(cameras);
                // A single box, answered Yes, covers the recording camera.
                Assert.Single(boxes.Shown);
            }
            Assert.Equal(MonitoringState.Started, withEmail.MonitoringStatus);
            Assert.Equal(MonitoringState.Started, recording.MonitoringStatus);
            // Both cameras now monitor, and the camera that was recording has stopped recording.
            Assert.Equal(RecordingState.Stopped, recording.RecordingStatus);
        }

        [Fact]
        public void WithTheServiceStoppedAndNoAnsweredNothingIsActivated()
        {
            // Stops the service that the constructor started, so each of the three calls below is
            // expected to ask for it first.
            new ServiceController().Stop(ServiceType.WebCamMonSvc);
            ProductLicense.IsLicensed = true;
            MonitoredCamera camera = Camera(Writable, broadcasting: true);
            // Three No answers, one for each call.
            using (var boxes = new MessageBoxes("No", "No", "No"))
            {
                CameraAdapterBase.NotifyRecordingIssues(cameras);
                CameraAdapterBase.NotifyMonitoringIssues(cameras);
                CameraAdapterBase.ResumeSuspendedBroadcasts(cameras);
                Assert.Equal(3, boxes.Shown.Count);
                // Each call shows only the prompt to start the service.
                Assert.All(boxes.Shown, shown => Assert.StartsWith("Please start the monitoring service: ", shown));
            }
            Assert.Equal(RecordingState.Stopped, camera.RecordingStatus);
            Assert.Equal(MonitoringState.Stopped, camera.MonitoringStatus);
            // With every answer No, nothing changes: the broadcasting camera stays suspended.
            Assert.Equal(BroadcastingState.Suspended, camera.BroadcastingStatus);
        }

        [Fact]
        public void ResumesTheSuspendedBroadcastsOfCapturingCameras()
        {
            // Both cameras have broadcasting on, but only one is capturing.
            MonitoredCamera capturing = Camera(Writable, broadcasting: true);
            MonitoredCamera notCapturing = Camera(Writable, capturing: false, broadcasting: true);
            CameraAdapterBase.ResumeSuspendedBroadcasts(cameras);
            Assert.Equal(BroadcastingState.Started, capturing.BroadcastingStatus);
            // Only the capturing camera resumes its broadcast, even with the licence off.
            Assert.Equal(BroadcastingState.Suspended, notCapturing.BroadcastingStatus);
        }

        [Fact]
        public void TheAdapterPassesCallsOnAndReRaisesEventsUntilDisposed()
        {
            // The test keeps the device so it can check that calls reach it and that its later
            // events are no longer passed on.
            var device = new SimulatedCamera(new CameraSettingsDecor());
            var adapter = new MonitoredCamera(device);
            var senders = new List<object>();
            adapter.CaptureStarted += (sender, e) => senders.Add(sender);
            adapter.RecordingStarted += (sender, e) => senders.Add(sender);
            adapter.TakePhotoFailed += (sender, e) => senders.Add(sender);
            // Kept in a variable so the handler can be removed after Dispose; the test expects it
            // never to fire.
            EventHandler listener = (sender, e) => senders.Add(sender);
            adapter.ClientInformationChanged += listener;

            // TakePhoto before capture starts raises TakePhotoFailed; together with CaptureStarted
            // and RecordingStarted that makes three events, each with the adapter, not the device,
            // as sender.
            adapter.TakePhoto();
            adapter.StartCapture();
            adapter.StartRecording();
            Assert.Equal(RecordingState.Started, device.RecordingStatus);
            Assert.Equal(new object[] { adapter, adapter, adapter }, senders);

            // Dispose is expected to stop the device's capture; removing a handler afterwards must
            // not throw.
            adapter.Dispose();
            adapter.ClientInformationChanged -= listener;
            Assert.Equal(CaptureState.Stopped, device.CaptureStatus);
            // Calls made straight on the device after Dispose raise events that the adapter no
            // longer passes on, so the count stays at three.
            device.TakePhoto();
            device.StartCapture();
            device.StartRecording();
            Assert.Equal(3, senders.Count);
        }
    }
}
