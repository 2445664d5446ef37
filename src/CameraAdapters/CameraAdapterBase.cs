/*
 * Wraps another IGdipCamera and offers the same interface on top of it. State properties, frame
 * access, PTZ calls and commands for capture, recording, monitoring, broadcasting and audio all go
 * straight to the wrapped camera. Each wrapped-camera event this adapter subscribes to is caught
 * by a private OnCamera handler and raised again with the adapter as sender: most through a
 * private delegate field guarded by its own lock, the capture and resolution events through plain
 * field-like events. The constructor creates the locks, stores the camera and subscribes; Dispose
 * unsubscribes, disposes the wrapped camera and drops the reference, so no member may be used
 * afterwards. Static helpers check a set of MonitoredCamera instances for folder, configuration
 * and license problems, show one message box per kind of problem, activate the cameras that passed
 * and ask before switching cameras that are busy in the other mode; another resumes suspended
 * broadcasts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace CameraAdapters {
	using Cameras;
	using Cameras.Settings.Ex;
	using Cameras.Gdip;
	using Cameras.AudioGrabber;
	using MonitoringCore;
	using Resources;
	using Translations;
	using UserInterface;
	using FileSystemHelpers;
	using AppRuntime;
	using WebCamMonitor;

	/// <summary>
	/// Abstract, so only subclasses create it. They pass in the camera to wrap, and they can
	/// override the virtual command methods and Raise methods to change what is forwarded or how
	/// events go out.
	/// </summary>
	internal abstract class CameraAdapterBase :
		IGdipCamera
	{
		/// <summary>
		/// The camera every forwarding member reads. It is set in the constructor, can be replaced
		/// through SetWrappedCamera, and is null after Dispose, so any forwarding member then
		/// throws NullReferenceException.
		/// </summary>
		private Cameras.Gdip.IGdipCamera wrappedCamera;
		/// <summary>
		/// Set once by ReleaseResources on either the Dispose path or the finalizer path. It makes
		/// a second release a no-op, and the ClientInformationChanged remove accessor reads it to
		/// learn whether the camera subscription is already gone.
		/// </summary>
		private bool disposed;

		protected Cameras.Gdip.IGdipCamera GetWrappedCamera() { return wrappedCamera; }
		/// <summary>
		/// Only swaps the reference. Event subscriptions are made in the constructor and the
		/// ClientInformationChanged add accessor, and removed in Dispose, never here.
		/// </summary>
		protected void SetWrappedCamera(Cameras.Gdip.IGdipCamera camera) { wrappedCamera = camera; }

		/// <summary>
		/// Like the other state properties below, this reads the wrapped camera on each call and
		/// caches nothing, so two reads can return different values.
		/// </summary>
		public bool IsConnectingFirstTime
		{
			get
			{
				return wrappedCamera.IsConnectingFirstTime;
			}
		}

		public bool IsAudioAlarmRunning
		{
			get
			{
				return wrappedCamera.IsAudioAlarmRunning;
			}
		}

		/// <summary>
		/// Subclasses must pass a non-null camera. SubscribeToCameraEvents dereferences it at once,
		/// so null throws NullReferenceException while the adapter is still being constructed.
		/// </summary>
		protected CameraAdapterBase(IGdipCamera camera)
		{
			// Every lock object is created before the camera is stored and subscribed to. The
			// custom add/remove accessors and the Raise methods lock on these fields, and locking
			// on a null field throws ArgumentNullException, so an event raised during subscription
			// would otherwise fail.
			photoTakenLock = new object();
			takePhotoActionCompletedLock = new object();
			takePhotoActionStartedLock = new object();
			takePhotoActionStoppedLock = new object();
			takePhotoFailedLock = new object();
			monitoringStartedLock = new object();
			monitoringStoppedLock = new object();
			motionDetectedLock = new object();
			launchProgramFailedLock = new object();
			launchProgramStartedLock = new object();
			startingLaunchProgramLock = new object();
			emailNotificationSentLock = new object();
			emailNotificationFailedLock = new object();
			emailNotificationStartedLock = new object();
			emailNotificationStoppedLock = new object();
			startingEmailNotificationLock = new object();
			audioAlarmCompletedLock = new object();
			audioAlarmFailedLock = new object();
			audioAlarmStartedLock = new object();
			audioAlarmStoppedLock = new object();
			recordingCompletedLock = new object();
			recordingStartedLock = new object();
			recordingStoppedLock = new object();
			recordingFailedLock = new object();
			broadcastingFailedLock = new object();
			broadcastingPortSwitchedLock = new object();
			broadcastingStartedLock = new object();
			broadcastingStoppedLock = new object();
			clientInformationChangedLock = new object();
			broadcastingIPAddressChangedLock = new object();
			lowDiscSpaceLock = new object();
			writeEventLogLock = new object();
			audioPlaybackFailedLock = new object();
			audioCaptureFailedLock = new object();
			audioCapturingStartedLock = new object();
			audioCapturingStoppedLock = new object();
			audioPlaybackStoppedLock = new object();
			audioPlaybackStartedLock = new object();

			// Subscribing inside the base constructor means the camera may raise an event right
			// away. A subclass override of a virtual Raise method could then run before the
			// subclass constructor body has set its own fields.
			wrappedCamera = camera;
			SubscribeToCameraEvents();
		}

		/// <summary>
		/// Attaches one forwarding handler per wrapped-camera event. ClientInformationChanged is
		/// left out because its add accessor subscribes on demand. UnsubscribeFromCameraEvents must
		/// detach the same set, so each handler added here needs a matching removal there.
		/// </summary>
		private void SubscribeToCameraEvents()
		{
			wrappedCamera.StartingCapture +=
				OnCameraStartingCapture;

			wrappedCamera.CaptureStarted +=
				OnCameraCaptureStarted;

			wrappedCamera.CaptureFailed +=
				OnCameraCaptureFailed;

			wrappedCamera.CaptureStopped +=
				OnCameraCaptureStopped;

			wrappedCamera.CurrentVideoResolutionChanged +=
				OnCameraCurrentVideoResolutionChanged;

			wrappedCamera.EncounteredLowDiscSpace +=
				OnCameraEncounteredLowDiscSpace;

			wrappedCamera.PhotoTaken +=
				OnCameraPhotoTaken;

			wrappedCamera.RecordingCompleted +=
				OnCameraRecordingCompleted;

			wrappedCamera.RecordingStarted +=
				OnCameraRecordingStarted;

			wrappedCamera.RecordingStopped +=
				OnCameraRecordingStopped;

			wrappedCamera.RecordingFailed +=
				OnCameraRecordingFailed;

			wrappedCamera.BroadcastingFailed +=
				OnCameraBroadcastingFailed;

			wrappedCamera.BroadcastingPortSwitched +=
				OnCameraBroadcastingPortSwitched;

			wrappedCamera.BroadcastingStarted +=
				OnCameraBroadcastingStarted;

			wrappedCamera.BroadcastingStopped +=
				OnCameraBroadcastingStopped;

			wrappedCamera.BroadcastingIPAddressChanged +=
				OnCameraBroadcastingIPAddressChanged;

			wrappedCamera.MonitoringStarted +=
				OnCameraMonitoringStarted;

			wrappedCamera.MonitoringStopped +=
				OnCameraMonitoringStopped;

			wrappedCamera.MotionDetected +=
				OnCameraMotionDetected;

			wrappedCamera.TakePhotoActionCompleted +=
				OnCameraTakePhotoActionCompleted;

			wrappedCamera.TakePhotoActionStarted +=
				OnCameraTakePhotoActionStarted;

			wrappedCamera.TakePhotoActionStopped +=
				OnCameraTakePhotoActionStopped;

			wrappedCamera.TakePhotoFailed +=
				OnCameraTakePhotoFailed;

			wrappedCamera.StartingEmailNotification +=
				OnCameraStartingEmailNotification;

			wrappedCamera.EmailNotificationSent +=
				OnCameraEmailNotificationSent;

			wrappedCamera.EmailNotificationFailed +=
				OnCameraEmailNotificationFailed;

			wrappedCamera.EmailNotificationStarted +=
				OnCameraEmailNotificationStarted;

			wrappedCamera.EmailNotificationStopped +=
				OnCameraEmailNotificationStopped;

			wrappedCamera.AudioAlarmCompleted +=
				OnCameraAudioAlarmCompleted;

			wrappedCamera.AudioAlarmFailed +=
				OnCameraAudioAlarmFailed;

			wrappedCamera.AudioAlarmStarted +=
				OnCameraAudioAlarmStarted;

			wrappedCamera.AudioAlarmStopped +=
				OnCameraAudioAlarmStopped;

			wrappedCamera.StartingLaunchProgram +=
				OnCameraStartingLaunchProgram;

			wrappedCamera.LaunchProgramFailed +=
				OnCameraLaunchProgramFailed;

			wrappedCamera.LaunchProgramStarted +=
				OnCameraLaunchProgramStarted;

			wrappedCamera.AudioPlaybackFailed +=
				OnCameraAudioPlaybackFailed;

			wrappedCamera.AudioCaptureFailed +=
				OnCameraAudioCaptureFailed;

			wrappedCamera.AudioCapturingStarted +=
				OnCameraAudioCapturingStarted;

			wrappedCamera.AudioCapturingStopped +=
				OnCameraAudioCapturingStopped;

			wrappedCamera.AudioPlaybackStarted +=
				OnCameraAudioPlaybackStarted;

			wrappedCamera.AudioPlaybackStopped +=
				OnCameraAudioPlaybackStopped;
		}

		/// <summary>
		/// These audio handlers pass on only the event arguments. The Raise method supplies this
		/// adapter as sender, so subscribers never see the wrapped camera as the source.
		/// </summary>
		private void OnCameraAudioPlaybackStopped(object sender, EventArgs e)
		{
			this.RaiseAudioPlaybackStoppedEvent(e);
		}

		private void OnCameraAudioPlaybackStarted(object sender, EventArgs e)
		{
			this.RaiseAudioPlaybackStartedEvent(e);
		}

		private void OnCameraAudioCapturingStopped(object sender, EventArgs e)
		{
			this.RaiseAudioCapturingStoppedEvent(e);
		}

		private void OnCameraAudioCapturingStarted(object sender, EventArgs e)
		{
			this.RaiseAudioCapturingStartedEvent(e);
		}

		/// <summary>
		/// The wrapped camera's AudioCaptureFailed goes through RaiseAudioCapturingFailedEvent,
		/// which fires this adapter's event of the same name, AudioCaptureFailed.
		/// </summary>
		private void OnCameraAudioCaptureFailed(object sender, AudioCapturingFailedEventArgs e)
		{
			this.RaiseAudioCapturingFailedEvent(e);
		}

		private void OnCameraAudioPlaybackFailed(object sender, PlaybackFailedEventArgs e)
		{
			this.RaiseAudioPlaybackFailedEvent(e);
		}

		/// <summary>
		/// Called only from ReleaseResources on the Dispose path. It must run while wrappedCamera
		/// is still set, before the reference is cleared.
		/// </summary>
		private void UnsubscribeFromCameraEvents()
		{
			wrappedCamera.BroadcastingStarted -= OnCameraBroadcastingStarted;
			wrappedCamera.BroadcastingStopped -= OnCameraBroadcastingStopped;
			wrappedCamera.BroadcastingFailed -= OnCameraBroadcastingFailed;
			wrappedCamera.BroadcastingPortSwitched -= OnCameraBroadcastingPortSwitched;
			wrappedCamera.BroadcastingIPAddressChanged -= OnCameraBroadcastingIPAddressChanged;
			wrappedCamera.StartingCapture -= OnCameraStartingCapture;
			wrappedCamera.CaptureStarted -= OnCameraCaptureStarted;
			wrappedCamera.CaptureFailed -= OnCameraCaptureFailed;
			wrappedCamera.CaptureStopped -= OnCameraCaptureStopped;
			wrappedCamera.CurrentVideoResolutionChanged -=
				OnCameraCurrentVideoResolutionChanged;

			wrappedCamera.EncounteredLowDiscSpace -=
				OnCameraEncounteredLowDiscSpace;

			wrappedCamera.PhotoTaken -= OnCameraPhotoTaken;
			wrappedCamera.RecordingCompleted -= OnCameraRecordingCompleted;
			wrappedCamera.RecordingStarted -= OnCameraRecordingStarted;
			wrappedCamera.RecordingStopped -= OnCameraRecordingStopped;
			wrappedCamera.RecordingFailed -= OnCameraRecordingFailed;
			wrappedCamera.MonitoringStarted -= OnCameraMonitoringStarted;
			wrappedCamera.MonitoringStopped -= OnCameraMonitoringStopped;
			wrappedCamera.MotionDetected -= OnCameraMotionDetected;
			wrappedCamera.TakePhotoActionCompleted -= OnCameraTakePhotoActionCompleted;

			wrappedCamera.TakePhotoActionStarted -= OnCameraTakePhotoActionStarted;

			wrappedCamera.TakePhotoActionStopped -= OnCameraTakePhotoActionStopped;

			wrappedCamera.TakePhotoFailed -= OnCameraTakePhotoFailed;

			wrappedCamera.StartingEmailNotification -= OnCameraStartingEmailNotification;

			wrappedCamera.EmailNotificationSent -= OnCameraEmailNotificationSent;

			wrappedCamera.EmailNotificationFailed -= OnCameraEmailNotificationFailed;

			wrappedCamera.EmailNotificationStarted -= OnCameraEmailNotificationStarted;

			wrappedCamera.EmailNotificationStopped -= OnCameraEmailNotificationStopped;

			wrappedCamera.AudioAlarmCompleted -= OnCameraAudioAlarmCompleted;

			wrappedCamera.AudioAlarmFailed -= OnCameraAudioAlarmFailed;

			wrappedCamera.AudioAlarmStarted -= OnCameraAudioAlarmStarted;

			wrappedCamera.AudioAlarmStopped -= OnCameraAudioAlarmStopped;

			wrappedCamera.StartingLaunchProgram -=
				OnCameraStartingLaunchProgram;

			wrappedCamera.LaunchProgramFailed -=
				OnCameraLaunchProgramFailed;

			wrappedCamera.LaunchProgramStarted -=
				OnCameraLaunchProgramStarted;

			wrappedCamera.AudioPlaybackFailed -=
				OnCameraAudioPlaybackFailed;

			wrappedCamera.AudioCaptureFailed -=
				OnCameraAudioCaptureFailed;

			wrappedCamera.AudioCapturingStarted -=
				OnCameraAudioCapturingStarted;

			wrappedCamera.AudioCapturingStopped -=
				OnCameraAudioCapturingStopped;

			wrappedCamera.AudioPlaybackStarted -=
				OnCameraAudioPlaybackStarted;

			wrappedCamera.AudioPlaybackStopped -=
				OnCameraAudioPlaybackStopped;

			// Detached here as well, because the ClientInformationChanged add accessor may have
			// subscribed to it on demand.
			wrappedCamera.ClientInformationChanged -=
				OnCameraClientInformationChanged;
		}


		#region ICamera Implementation

		/// <summary>
		/// Each member in this region returns or calls the wrapped camera's member of the same name
		/// and passes values through unchanged.
		/// </summary>
		public Cameras.Settings.ICameraSettings Settings
		{
			get { return wrappedCamera.Settings; }
		}

		public Cameras.BroadcastInfo BroadcastInfo
		{
			get { return wrappedCamera.BroadcastInfo; }
		}

		public Cameras.BroadcastingState BroadcastingStatus
		{
			get { return wrappedCamera.BroadcastingStatus; }
		}

		public Cameras.RecordingState RecordingStatus
		{
			get { return wrappedCamera.RecordingStatus; }
		}

		public Cameras.CaptureState CaptureStatus
		{
			get { return wrappedCamera.CaptureStatus; }
		}

		public Cameras.MonitoringState MonitoringStatus
		{
			get { return wrappedCamera.MonitoringStatus; }
		}

		public Cameras.AudioPlayerState AudioPlayerState
		{
			get { return wrappedCamera.AudioPlayerState; }
		}

		/// <summary>
		/// The three frame properties hand back the wrapped camera's Image objects as they are.
		/// This adapter neither clones them nor disposes them.
		/// </summary>
		public System.Drawing.Image PreviewFrame
		{
			get { return wrappedCamera.PreviewFrame; }
		}

		public System.Drawing.Image RawFrame
		{
			get { return wrappedCamera.RawFrame; }
		}

		public System.Drawing.Image ProcessedFrame
		{
			get { return wrappedCamera.ProcessedFrame; }
		}

		public double CurrentFrameRate
		{
			get { return wrappedCamera.CurrentFrameRate; }
		}

		public System.Drawing.Size CurrentVideoResolution
		{
			get { return wrappedCamera.CurrentVideoResolution; }
		}

		public Cameras.FrameGrabber.CaptureFailureReason CaptureFailureReason
		{
			get { return wrappedCamera.CaptureFailureReason; }
		}

		public Cameras.AudioFormat AudioFormat
		{
			get { return wrappedCamera.AudioFormat; }
		}


		public Cameras.CaptureState AudioCaptureStatus
		{
			get { return wrappedCamera.AudioCaptureStatus; }
		}

		public bool AudioPlaybackEnabled
		{
			get { return wrappedCamera.AudioPlaybackEnabled; }
		}


		/// <summary>
		/// The command methods are virtual so a subclass can add checks or side effects around the
		/// forwarding call. The base versions only call the wrapped camera.
		/// </summary>
		public virtual void ApplySettings(Cameras.Settings.ICameraSettings settings)
		{
			wrappedCamera.ApplySettings(settings);
		}

		public virtual void StartCapture()
		{
			wrappedCamera.StartCapture();
		}

		public virtual void StopCapture()
		{
			wrappedCamera.StopCapture();
		}

		public virtual void TakePhoto()
		{
			wrappedCamera.TakePhoto();
		}

		public virtual void StartRecording()
		{
			wrappedCamera.StartRecording();
		}

		public virtual void StopRecording()
		{
			wrappedCamera.StopRecording();
		}

		public virtual void StartMonitoring()
		{
			wrappedCamera.StartMonitoring();
		}

		public virtual void StopMonitoring()
		{
			wrappedCamera.StopMonitoring();
		}

		public virtual void StartBroadcasting(
			Cameras.ReasonForStartingBroadcasting reason)
		{
			wrappedCamera.StartBroadcasting(reason);
		}

		public virtual void StopBroadcasting(
			Cameras.ReasonForStoppingBroadcasting reason)
		{
			wrappedCamera.StopBroadcasting(reason);
		}

		/// <summary>
		/// Unlike its neighbours this method is not virtual, so subclasses cannot intercept
		/// stopping the audio alarm.
		/// </summary>
		public void StopAudioAlarmAction()
		{
			wrappedCamera.StopAudioAlarmAction();
		}

		public virtual void StartAudioPlayback()
		{
			wrappedCamera.StartAudioPlayback();
		}

		public virtual void StopAudioPlayback()
		{
			wrappedCamera.StopAudioPlayback();
		}

		public virtual void StartAudioCapture()
		{
			wrappedCamera.StartAudioCapture();
		}

		public virtual void StopAudioCapture()
		{
			wrappedCamera.StopAudioCapture();
		}

		/// <summary>
		/// Releases managed resources first and then suppresses finalization, so the finalizer
		/// below runs only for adapters that were never disposed.
		/// </summary>
		public virtual void Dispose()
		{
			ReleaseResources(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The usual dispose pattern: disposing is true when called from Dispose and false when
		/// called from the finalizer.
		/// </summary>
		private void ReleaseResources(bool disposing)
		{
			// Repeat calls return here, so Dispose may be called more than once and the wrapped
			// camera is disposed only the first time.
			if (disposed)
			{
				return;
			}

			// Managed work is skipped on the finalizer path, because by then the wrapped camera
			// and its delegates may already have been finalized.
			if (disposing)
			{
				// Unsubscribing before disposing the wrapped camera keeps any events it raises
				// during its own disposal from reaching this adapter's subscribers.
				UnsubscribeFromCameraEvents();
				wrappedCamera.Dispose();
				// After this, every forwarding member throws NullReferenceException, including the
				// PTZ calls, the frame streams and the event add accessor of
				// ClientInformationChanged.
				wrappedCamera = null; //Get rid of reference to client obj
			}

			disposed = true;
		}

		/// <summary>
		/// The finalizer only marks the adapter as disposed and does not touch the wrapped camera.
		/// </summary>
		~CameraAdapterBase()
		{
			ReleaseResources(false);
		}
		#endregion

		#region IPtzInfo Implementation
		/// <summary>
		/// The capability flags and movement calls go straight to the wrapped camera. The adapter
		/// itself does not test the Supports flags before it calls Pan, Tilt, Zoom or Reset.
		/// </summary>
		public bool SupportsPan
		{
			get { return wrappedCamera.SupportsPan; }
		}

		//Whether or not the camera supports the Tilt Up and Tilt Down actions
		public bool SupportsTilt
		{
			get { return wrappedCamera.SupportsTilt; }
		}

		//Whether or not the camera supports the Zoom In and Zoom Out actions
		public bool SupportsZoom
		{
			get { return wrappedCamera.SupportsZoom; }
		}

		//Whether or not the camera supports the Reset action
		public bool SupportsReset
		{
			get { return wrappedCamera.SupportsReset; }
		}

		public void Pan(PanDirection direction)
		{
			wrappedCamera.Pan(direction);
		}

		public void Tilt(TiltDirection direction)
		{
			wrappedCamera.Tilt(direction);
		}

		public void StopPanTiltAction()
		{
			wrappedCamera.StopPanTiltAction();
		}

		public void Zoom(ZoomDirection direction)
		{
			wrappedCamera.Zoom(direction);
		}

		public void Reset()
		{
			wrappedCamera.Reset();
		}
		#endregion

		/// <summary>
		/// Restarts broadcasting on cameras whose broadcast is Suspended while capture is running.
		/// The foreach casts each item to MonitoredCamera, so every element must be one; otherwise
		/// an InvalidCastException is thrown part-way through the loop, after earlier cameras may
		/// already have been updated.
		/// </summary>
		internal static void ResumeSuspendedBroadcasts(IEnumerable<ICamera> cameras)
		{
			// Gate shared by all three static helpers: when MonitoredCamera.CanProcessActivation
			// returns false they do nothing, not even show a message.
			if (!MonitoredCamera.CanProcessActivation())
			{
				return;
			}

			foreach (MonitoredCamera camera in cameras)
			{
				// Both conditions are needed. A camera that is not capturing is skipped even if
				// its broadcast is Suspended, and a capturing camera in any other broadcasting
				// state is left alone.
				if (camera.CaptureStatus == CaptureState.Started &&
					camera.BroadcastingStatus == BroadcastingState.Suspended)
				{
					camera.UpdateBroadcasting();
				}
			}
		}

		/// <summary>
		/// Tries to turn recording on for each capturing camera and reports the cameras it cannot
		/// turn on. Each camera lands in at most one bucket, checked in order: inaccessible folder,
		/// recording not configured, recording not licensed. The first check that applies records
		/// the camera and skips the rest. After the loop the messages appear in a fixed order:
		/// folder, setup, upgrade, then the question about cameras that are monitoring.
		/// </summary>
		public static void NotifyRecordingIssues(IEnumerable<ICamera> cameras)
		{
			if (!MonitoredCamera.CanProcessActivation())
			{
				return;
			}

			// Read once before the loop and passed to every message box, not only to the folder
			// one.
			string recordingFolderPath = AppHost
				.GetCurrent()
				.GetApplicationSettings()
				.GeneralSettings
				.MediaFileSettings
				.RecordingFolderPath;

			// Cameras whose monitoring is Started. They are switched to recording only if the user
			// answers Yes later.
			List<MonitoredCamera> previewCameras =
				new List<MonitoredCamera>();

			// Each name list is built as newline-terminated text with one display name per line.
			// An empty string means no camera fell into that bucket, and its message box is
			// skipped.
			string previewCameraNames = string.Empty;
			string notConfiguredCameraNames = string.Empty;

			string notLicensedCameraNames = string.Empty;
			string inaccessibleFolderCameraNames = string.Empty;

			// Cast<MonitoredCamera> throws InvalidCastException during enumeration if any element
			// is another ICamera type. Only cameras whose capture is Started are examined; the
			// rest are ignored without a message.
			foreach (MonitoredCamera camera in
				cameras.Cast<MonitoredCamera>().Where(_ => _.CaptureStatus == CaptureState.Started))
			{
				// The accessibility check runs only for a path that DirectoryUtils accepts as
				// valid. A camera with an invalid path skips it and goes on to the configuration
				// check.
				if (DirectoryUtils
					.IsValidPath(camera.Settings.RecordingFolder))
				{
					if (camera.IsRecordingFolderInaccessible())
					{
						inaccessibleFolderCameraNames +=
						camera.Settings.DisplayName + Environment.NewLine;
						continue;
					}
				}

				// A camera reaches this check only if its folder is accessible or was not checked.
				// Failing here puts it in the setup message instead of the folder message.
				if (!camera.IsActionConfigured(CameraAction.RecordVideo, false))
				{
					notConfiguredCameraNames +=
						camera.Settings.DisplayName + Environment.NewLine;
					continue;
				}

				// The names of unlicensed cameras are collected, but only whether the list is
				// empty is used later: it decides whether the single upgrade box appears.
				if (!camera.IsActionLicensed(CameraAction.RecordVideo, false))
				{
					notLicensedCameraNames +=
						camera.Settings.DisplayName + Environment.NewLine;
					continue;
				}


				if (camera.CaptureStatus != CaptureState.Started)
				{
					continue;
				}

				// Decides what to do with a capturing camera that passed every check. If recording
				// and monitoring are both Stopped, the left side is true, monitoring is not
				// Started and recording is Stopped, so ActivateRecording runs. If recording is
				// Started and monitoring is Stopped, both sides are false and the camera is left
				// as it is. If monitoring is Started, the right side is true and the camera is
				// queued for the question whatever its recording state.
				if ((camera.RecordingStatus != RecordingState.Started &&
					camera.RecordingStatus != RecordingState.Starting) ||
					camera.MonitoringStatus != MonitoringState.Stopped)
				{
					// The display name gets a looked-up text prefix, so each queued camera shows
					// as its own entry in the question.
					if (camera.MonitoringStatus == MonitoringState.Started)
					{
						previewCameraNames +=
							StringLookup.Get(3424) +
							camera.Settings.DisplayName + Environment.NewLine;

						previewCameras.Add(camera);
					}
					else if (camera.RecordingStatus == RecordingState.Stopped)
					{
						// Reached only when monitoring is not Started. A camera whose recording
						// state is not Stopped and that is not queued above is left unchanged.
						camera.ActivateRecording();
					}
				}
			}

			// One caption is built up front and shared by the folder box and the setup box. Its
			// format string comes from StringLookup and is filled with the recording feature text
			// and the caption suffix.
			string caption = string.Format(
				CultureInfo.InvariantCulture,
				StringLookup.Get(2418),
				MessageTexts.RecordingFeatureText(),
				MessageTexts.CaptionSuffixText());

			// The folder box carries a general hint to verify the recording folder but does not
			// list the affected camera names.
			if (!string.IsNullOrEmpty(inaccessibleFolderCameraNames))
			{
				string folderMessage = string.Format(
					CultureInfo.InvariantCulture,
					StringLookup.Get(12940),
					MessageTexts.MessageIntroText(),
					MessageTexts.RecordingActionText(),
					Environment.NewLine,
					MessageTexts.FolderAccessDeniedText(),
					Environment.NewLine,
					string.Format(MessageTexts.VerifyLocationFormatText(),
					MessageTexts.RecordingFolderText()));

				MessageDisplay.ShowActivationCannotIgnoreMessageBox(
					recordingFolderPath,
					folderMessage,
					caption,
					SettingForm.ApplicationSettingsTab.VideoAndPhoto);
			}

			// Unlike the folder box, this message places the newline-separated names of the
			// unconfigured cameras between the explanation and the configure hint.
			if (!string.IsNullOrEmpty(notConfiguredCameraNames))
			{
				string setupMessage = string.Format(
					CultureInfo.InvariantCulture,
					StringLookup.Get(12984),
					MessageTexts.MessageIntroText(),
					MessageTexts.RecordingActionText(),
					Environment.NewLine,
					MessageTexts.NotConfiguredText() + Environment.NewLine,
					notConfiguredCameraNames,
					Environment.NewLine,
					MessageTexts.ConfigureHintText());

				MessageDisplay.ShowActivationCannotIgnoreMessageBox(
					recordingFolderPath,
					setupMessage,
					caption,
					SettingForm.ApplicationSettingsTab.VideoAndPhoto);
			}

			// Only one upgrade box is shown however many cameras are unlicensed, and it points at
			// the video and photo settings tab with the recording folder.
			if (!string.IsNullOrEmpty(notLicensedCameraNames))
			{
				MessageDisplay.ShowMessageBoxAboutUpgradingProOnly(
					SettingForm.ApplicationSettingsTab.VideoAndPhoto,
					recordingFolderPath);
			}

			// No camera was queued for the question, so the method ends after the warnings.
			if (previewCameras.Count == 0)
			{
				return;
			}

			// The question lists the queued cameras between the explanation and the request to
			// deactivate monitoring.
			string question =
				MessageTexts.PreviewRunningText() +
				Environment.NewLine +
				previewCameraNames +
				Environment.NewLine +
				MessageTexts.DeactivatePreviewQuestionText();

			// Only an explicit Yes activates the queued cameras; any other DialogResult leaves
			// them in their current mode.
			if (MessageDisplay.ShowQuestionMessageBox(
				question, MessageTexts.ConfirmationCaptionText(),
				MessageBoxIcon.Question)
				==
				DialogResult.Yes)
			{
				// Capture status is checked again after the modal question, so a camera that
				// stopped capturing while the question was open is not activated.
				foreach (MonitoredCamera camera in
					previewCameras.Where(_ => _.CaptureStatus == CaptureState.Started))
				{
					camera.ActivateRecording();
				}
			}
		}

		/// <summary>
		/// The counterpart of NotifyRecordingIssues for monitoring. For each capturing camera it
		/// first checks the folder, configuration and license that enabled recording or photo
		/// actions need, then the configuration and license that email notification needs, and
		/// stops at the first failure. Cameras that pass are activated for monitoring, unless they
		/// are recording with monitoring Stopped; those are queued and the user is asked whether to
		/// switch them.
		/// </summary>
		public static void NotifyMonitoringIssues(IEnumerable<ICamera> cameras)
		{
			if (!MonitoredCamera.CanProcessActivation())
			{
				return;
			}

			// Cameras that are recording with monitoring Stopped. They are switched to monitoring
			// only after a Yes.
			List<MonitoredCamera> recordingCameras =
				new List<MonitoredCamera>();

			string recordingCameraNames =
				string.Empty;

			string notConfiguredCameraNames = string.Empty;


			// Unlicensed cameras are tracked only by this flag, not by a name list. isEmailIssue
			// chooses which settings tab and which folder the single upgrade box points to.
			bool showUpgradeMessage = false;
			bool isEmailIssue = false;

			string recordingFolderPath = AppHost
				.GetCurrent()
				.GetApplicationSettings()
				.GeneralSettings
				.MediaFileSettings
				.RecordingFolderPath;

			// Passed to the upgrade box in place of the recording folder when the license problem
			// came from email notification.
			string temporaryWorkingFolder =
				AppHost
				.GetCurrent()
				.GetApplicationSettings()
				.GeneralSettings
				.TemporaryWorkingFolder;

			// Chooses recording or email wording for the setup box. This flag and isEmailIssue are
			// overwritten by each later camera with a problem, so the last such camera decides.
			// For example, camera A fails the recording configuration check and sets this flag to
			// true; camera B then fails the email configuration check and sets it to false. Both
			// names appear in one setup message that uses the email feature text.
			bool isRecordingIssue = false;

			string inaccessibleFolderCameraNames = string.Empty;

			foreach (MonitoredCamera camera in
				cameras.Cast<MonitoredCamera>().Where(_ => _.CaptureStatus == CaptureState.Started))
			{
				// The folder, recording configuration and recording license checks apply only when
				// recording or photo taking is enabled for monitoring. A camera with both off goes
				// straight to the email checks.
				if (camera.Settings.MonitoringSettings.EnableVideoRecording ||
					camera.Settings.MonitoringSettings.EnableTakePhoto)
				{
					if (DirectoryUtils
						.IsValidPath(camera.Settings.RecordingFolder))
					{
						if (camera.IsRecordingFolderInaccessible())
						{
							inaccessibleFolderCameraNames +=
								camera.Settings.DisplayName + Environment.NewLine;
							isRecordingIssue = true;
							continue;
						}
					}

					// A camera that hits continue at any check is neither activated nor queued in
					// this call.
					if (!camera.IsRecordingConfigured(
						MessageTexts.MonitoringActionText(), false))
					{
						notConfiguredCameraNames +=
							camera.Settings.DisplayName + Environment.NewLine;
						isRecordingIssue = true;
						continue;
					}

					// Only the flag is set here, not a name. isEmailIssue is reset so that the
					// upgrade box points at the video and photo settings, unless a later camera
					// sets it again.
					if (!camera.IsRecordingLicensed(false))
					{
						showUpgradeMessage = true;
						isEmailIssue = false;
						continue;
					}

				}

				// Runs for cameras that passed the recording checks or that have recording and
				// photo taking disabled.
				if (camera.Settings.MonitoringSettings.EnableEmailNotification)
				{
					// Unconfigured email cameras join the same name list as unconfigured recording
					// cameras. isRecordingIssue is cleared, so the setup box switches to the email
					// feature text.
					if (!camera.IsEmailConfigured(false))
					{
						notConfiguredCameraNames +=
							camera.Settings.DisplayName + Environment.NewLine;
						isRecordingIssue = false;
						continue;
					}

					// IsEmailLicensed is static, so it gives the same answer for every camera in
					// the loop.
					if (!MonitoredCamera.IsEmailLicensed(false))
					{
						showUpgradeMessage = true;
						isEmailIssue = true;
						continue;
					}
				}

				// Cameras whose monitoring is already Started fall out here and are left alone.
				if (camera.CaptureStatus == CaptureState.Started &&
					camera.MonitoringStatus != MonitoringState.Started)
				{
					// If recording is Started and monitoring is Stopped, the camera is queued for
					// the question. If recording and monitoring are both Stopped, the else branch
					// runs ActivateMonitoring at once. The else branch also activates a camera
					// whose recording is Started while monitoring is in some state other than
					// Stopped or Started.
					if (camera.RecordingStatus == RecordingState.Started &&
						camera.MonitoringStatus == MonitoringState.Stopped)
					{
						recordingCameraNames +=
							StringLookup.Get(3424) +
							camera.Settings.DisplayName + Environment.NewLine;

						recordingCameras.Add(camera);

						continue;
					}
					else
					{
						camera.ActivateMonitoring();
						continue;
					}
				}
			}

			#region Display Warning
			// Each box builds its own caption here, because the setup box's caption depends on
			// isRecordingIssue and can differ from the folder caption.
			if (!string.IsNullOrEmpty(inaccessibleFolderCameraNames))
			{
				string folderCaption = string.Format(
					CultureInfo.InvariantCulture,
					StringLookup.Get(2418),
					MessageTexts.RecordingFeatureText(),
					MessageTexts.CaptionSuffixText());

				string folderMessage =
					string.Format(
						CultureInfo.InvariantCulture,
						StringLookup.Get(12940),
						MessageTexts.MessageIntroText(),
						MessageTexts.MonitoringActionText(),
						Environment.NewLine,
						MessageTexts.FolderAccessDeniedText(),
						Environment.NewLine,
						string.Format(MessageTexts.VerifyLocationFormatText(),
						MessageTexts.RecordingFolderText()));

				MessageDisplay.ShowActivationCannotIgnoreMessageBox(
					recordingFolderPath, folderMessage, folderCaption,
					SettingForm.ApplicationSettingsTab.VideoAndPhoto);
			}

			if (!string.IsNullOrEmpty(notConfiguredCameraNames))
			{
				// The same feature text goes into both the caption and the message body, so the
				// two always name the same feature.
				string featureText =
					isRecordingIssue ?
					MessageTexts.RecordingFeatureText() :
					MessageTexts.EmailFeatureText();

				string setupCaption =
					string.Format(
						CultureInfo.InvariantCulture,
						StringLookup.Get(2418),
						featureText,
						MessageTexts.CaptionSuffixText());

				string setupMessage = string.Format(
						CultureInfo.InvariantCulture,
						StringLookup.Get(13034),
						MessageTexts.MessageIntroText(),
						MessageTexts.MonitoringActionText(),
						Environment.NewLine,
						MessageTexts.PleaseSetupText(),
						featureText,
						MessageTexts.SetupSuffixText() + Environment.NewLine,
						notConfiguredCameraNames,
						Environment.NewLine,
						MessageTexts.ConfigureHintText());

				MessageDisplay.ShowActivationCannotIgnoreMessageBox(
					recordingFolderPath, setupMessage, setupCaption,
					SettingForm.ApplicationSettingsTab.VideoAndPhoto);
			}

			// For example, a camera with recording enabled but not licensed leaves isEmailIssue
			// false, and the box opens on the VideoAndPhoto tab with the recording folder. If a
			// later camera fails the email license check, the flag becomes true and the box uses
			// EmailSetup with the temporary working folder instead.
			if (showUpgradeMessage)
			{
				MessageDisplay.ShowMessageBoxAboutUpgradingProOnly(isEmailIssue ?
					SettingForm.ApplicationSettingsTab.EmailSetup :
					SettingForm.ApplicationSettingsTab.VideoAndPhoto,
					isEmailIssue ? temporaryWorkingFolder : recordingFolderPath);
			}

			// The monitoring question is reached only if at least one camera that was recording
			// got queued.
			if (recordingCameras.Count == 0)
			{
				return;
			}
			#endregion

			string question =
				MessageTexts.MonitoringRunningText() +
				Environment.NewLine +
				recordingCameraNames +
				Environment.NewLine +
				MessageTexts.CancelMonitoringQuestionText();

			// Only Yes switches the queued cameras to monitoring; any other answer leaves them
			// recording.
			if (MessageDisplay.ShowQuestionMessageBox(
				question, MessageTexts.ConfirmationCaptionText(),
				MessageBoxIcon.Question)
				==
				DialogResult.Yes)
			{
				// Filters on capture status again after the modal question, like the matching loop
				// in NotifyRecordingIssues.
				foreach (MonitoredCamera camera in
					recordingCameras.Where(_ => _.CaptureStatus == CaptureState.Started))
				{
					camera.ActivateMonitoring();
				}
			}
		}

		/// <summary>
		/// This adapter keeps no reference to the streams it returns, so disposing the adapter does
		/// not close them.
		/// </summary>
		public IFrameStream CreateRawFrameStream()
		{
			return wrappedCamera.CreateRawFrameStream();
		}

		public IFrameStream CreateProcessedFrameStream()
		{
			return wrappedCamera.CreateProcessedFrameStream();
		}

		public IFrameStream CreatePreviewFrameStream()
		{
			return wrappedCamera.CreatePreviewFrameStream();
		}

		/// <summary>
		/// Forwarded as returned, with no filtering or copying by the adapter.
		/// </summary>
		public IEnumerable<BroadcastViewerInfo> GetBroadcastViewers()
		{
			return wrappedCamera.GetBroadcastViewers();
		}

		/// <summary>
		/// Plain field-like events, whose add and remove are made thread-safe by the language.
		/// Their Raise methods therefore copy the delegate to a local before invoking it, instead
		/// of taking a lock.
		/// </summary>
		public event EventHandler StartingCapture;
		public event EventHandler<CaptureStartedEventArgs> CaptureStarted;
		public event EventHandler<CaptureStoppedEventArgs> CaptureStopped;
		public event EventHandler<CaptureFailedEventArgs> CaptureFailed;
		public event EventHandler CurrentVideoResolutionChanged;

		/// <summary>
		/// Guards photoTakenHandler for add, remove and raise. Each event below has its own lock
		/// object, so a slow handler of one event does not block add or remove on another event.
		/// </summary>
		private readonly object photoTakenLock;
		private EventHandler<PhotoTakenEventArgs> photoTakenHandler;
		/// <summary>
		/// The explicit accessors store handlers in the private delegate field, and the matching
		/// Raise method reads that field under the same lock.
		/// </summary>
		public event EventHandler<PhotoTakenEventArgs> PhotoTaken
		{
			add
			{
				lock (photoTakenLock)
				{
					photoTakenHandler += value;
				}
			}

			remove
			{
				lock (photoTakenLock)
				{
					photoTakenHandler -= value;
				}
			}
		}

		private readonly object takePhotoActionStartedLock;
		private EventHandler<TakePhotoActionStartedEventArgs> takePhotoActionStartedHandler;
		public event EventHandler<TakePhotoActionStartedEventArgs>
			TakePhotoActionStarted
		{
			add
			{
				lock (takePhotoActionStartedLock)
				{
					takePhotoActionStartedHandler += value;
				}
			}

			remove
			{
				lock (takePhotoActionStartedLock)
				{
					takePhotoActionStartedHandler -= value;
				}
			}
		}

		/// <summary>
		/// The take-photo action events below follow the same pattern: one lock, one delegate field
		/// and one pair of accessors each.
		/// </summary>
		private readonly object takePhotoActionCompletedLock;
		private EventHandler<TakePhotoActionCompletedEventArgs> takePhotoActionCompletedHandler;
		public event EventHandler<TakePhotoActionCompletedEventArgs>
			TakePhotoActionCompleted
		{
			add
			{
				lock (takePhotoActionCompletedLock)
				{
					takePhotoActionCompletedHandler += value;
				}
			}

			remove
			{
				lock (takePhotoActionCompletedLock)
				{
					takePhotoActionCompletedHandler -= value;
				}
			}
		}

		private readonly object takePhotoActionStoppedLock;
		private EventHandler<TakePhotoActionStoppedEventArgs> takePhotoActionStoppedHandler;
		public event EventHandler<TakePhotoActionStoppedEventArgs>
			TakePhotoActionStopped
		{
			add
			{
				lock (takePhotoActionStoppedLock)
				{
					takePhotoActionStoppedHandler += value;
				}
			}

			remove
			{
				lock (takePhotoActionStoppedLock)
				{
					takePhotoActionStoppedHandler -= value;
				}
			}
		}

		private readonly object takePhotoFailedLock;
		private EventHandler<TakePhotoFailedEventArgs> takePhotoFailedHandler;
		public event EventHandler<TakePhotoFailedEventArgs> TakePhotoFailed
		{
			add
			{
				lock (takePhotoFailedLock)
				{
					takePhotoFailedHandler += value;
				}
			}

			remove
			{
				lock (takePhotoFailedLock)
				{
					takePhotoFailedHandler -= value;
				}
			}
		}

		/// <summary>
		/// Handlers run while photoTakenLock is held. Another thread that adds or removes a
		/// PhotoTaken handler waits until every handler has returned; a handler on the raising
		/// thread may subscribe or unsubscribe, because the lock is re-entrant. A handler that
		/// throws stops the later handlers, and the exception propagates back to the wrapped
		/// camera's raise.
		/// </summary>
		protected virtual void RaisePhotoTakenEvent(PhotoTakenEventArgs e)
		{
			lock (photoTakenLock)
			{
				if (photoTakenHandler != null)
				{
					photoTakenHandler(this, e);
				}
			}
		}

		/// <summary>
		/// A handler removed during a raise still runs in that raise, because delegates are
		/// immutable and the invocation uses the list that existed when it began.
		/// </summary>
		protected virtual void RaiseTakePhotoActionCompletedEvent(
			TakePhotoActionCompletedEventArgs e)
		{
			lock (takePhotoActionCompletedLock)
			{
				if (takePhotoActionCompletedHandler != null)
				{
					takePhotoActionCompletedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseTakePhotoActionStoppedEvent(
			TakePhotoActionStoppedEventArgs e)
		{
			lock (takePhotoActionStoppedLock)
			{
				if (takePhotoActionStoppedHandler != null)
				{
					takePhotoActionStoppedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseTakePhotoActionStartedEvent(
			TakePhotoActionStartedEventArgs e)
		{
			lock (takePhotoActionStartedLock)
			{
				if (takePhotoActionStartedHandler != null)
				{
					takePhotoActionStartedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseTakePhotoFailedEvent(
			TakePhotoFailedEventArgs e)
		{
			lock (takePhotoFailedLock)
			{
				if (takePhotoFailedHandler != null)
				{
					takePhotoFailedHandler(this, e);
				}
			}
		}

		/// <summary>
		/// The monitoring events use the same per-event lock pattern as the photo events above.
		/// </summary>
		private readonly object monitoringStartedLock;
		private EventHandler<MonitoringStartedEventArgs> monitoringStartedHandler;
		public event EventHandler<MonitoringStartedEventArgs> MonitoringStarted
		{
			add
			{
				lock (monitoringStartedLock)
				{
					monitoringStartedHandler += value;
				}
			}

			remove
			{
				lock (monitoringStartedLock)
				{
					monitoringStartedHandler -= value;
				}
			}
		}

		protected virtual void RaiseMonitoringStartedEvent(
			MonitoringStartedEventArgs e)
		{
			lock (monitoringStartedLock)
			{
				if (monitoringStartedHandler != null)
				{
					monitoringStartedHandler(this, e);
				}
			}
		}

		private readonly object monitoringStoppedLock;
		private EventHandler<MonitoringStoppedEventArgs> monitoringStoppedHandler;
		public event EventHandler<MonitoringStoppedEventArgs> MonitoringStopped
		{
			add
			{
				lock (monitoringStoppedLock)
				{
					monitoringStoppedHandler += value;
				}
			}

			remove
			{
				lock (monitoringStoppedLock)
				{
					monitoringStoppedHandler -= value;
				}
			}
		}

		protected virtual void RaiseMonitoringStoppedEvent(
			MonitoringStoppedEventArgs e)
		{
			lock (monitoringStoppedLock)
			{
				if (monitoringStoppedHandler != null)
				{
					monitoringStoppedHandler(this, e);
				}
			}
		}

		/// <summary>
		/// A slow MotionDetected handler holds motionDetectedLock and blocks the thread on which
		/// the wrapped camera raised the event. Events with their own locks are delayed only if
		/// they are raised on that same thread.
		/// </summary>
		private readonly object motionDetectedLock;
		private EventHandler<MotionDetectedEventArgs> motionDetectedHandler;
		public event EventHandler<MotionDetectedEventArgs> MotionDetected
		{
			add
			{
				lock (motionDetectedLock)
				{
					motionDetectedHandler += value;
				}
			}

			remove
			{
				lock (motionDetectedLock)
				{
					motionDetectedHandler -= value;
				}
			}
		}

		protected virtual void RaiseMotionDetectedEvent(MotionDetectedEventArgs e)
		{
			lock (motionDetectedLock)
			{
				if (motionDetectedHandler != null)
				{
					motionDetectedHandler(this, e);
				}
			}
		}

		private readonly object launchProgramFailedLock;
		private EventHandler<LaunchProgramFailedEventArgs> launchProgramFailedHandler;
		public event EventHandler<LaunchProgramFailedEventArgs>
			LaunchProgramFailed
		{
			add
			{
				lock (launchProgramFailedLock)
				{
					launchProgramFailedHandler += value;
				}
			}

			remove
			{
				lock (launchProgramFailedLock)
				{
					launchProgramFailedHandler -= value;
				}
			}
		}

		private readonly object launchProgramStartedLock;
		/// <summary>
		/// LaunchProgramStarted and the audio alarm events use the non-generic EventHandler and
		/// pass on the EventArgs from the wrapped camera unchanged.
		/// </summary>
		private EventHandler launchProgramStartedHandler;
		public event EventHandler LaunchProgramStarted
		{
			add
			{
				lock (launchProgramStartedLock)
				{
					launchProgramStartedHandler += value;
				}
			}

			remove
			{
				lock (launchProgramStartedLock)
				{
					launchProgramStartedHandler -= value;
				}
			}
		}

		private readonly object startingLaunchProgramLock;
		private EventHandler<StartingLaunchProgramEventArgs> startingLaunchProgramHandler;
		public event EventHandler<StartingLaunchProgramEventArgs>
			StartingLaunchProgram
		{
			add
			{
				lock (startingLaunchProgramLock)
				{
					startingLaunchProgramHandler += value;
				}
			}

			remove
			{
				lock (startingLaunchProgramLock)
				{
					startingLaunchProgramHandler -= value;
				}
			}
		}

		protected virtual void RaiseLaunchProgramFailedEvent(
			LaunchProgramFailedEventArgs e)
		{
			lock (launchProgramFailedLock)
			{
				if (launchProgramFailedHandler != null)
				{
					launchProgramFailedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseLaunchProgramStartedEvent(EventArgs e)
		{
			lock (launchProgramStartedLock)
			{
				if (launchProgramStartedHandler != null)
				{
					launchProgramStartedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseStartingLaunchProgramEvent(
			StartingLaunchProgramEventArgs e)
		{
			lock (startingLaunchProgramLock)
			{
				if (startingLaunchProgramHandler != null)
				{
					startingLaunchProgramHandler(this, e);
				}
			}
		}

		/// <summary>
		/// The five email notification events each get their own lock and field, so starting,
		/// started, stopped, sent and failed can be subscribed to independently.
		/// </summary>
		private readonly object startingEmailNotificationLock;
		private EventHandler<StartingEmailNotificationEventArgs> startingEmailNotificationHandler;
		public event EventHandler<StartingEmailNotificationEventArgs>
			StartingEmailNotification
		{
			add
			{
				lock (startingEmailNotificationLock)
				{
					startingEmailNotificationHandler += value;
				}
			}

			remove
			{
				lock (startingEmailNotificationLock)
				{
					startingEmailNotificationHandler -= value;
				}
			}
		}

		private readonly object emailNotificationStartedLock;
		private EventHandler<EmailNotificationStartedEventArgs> emailNotificationStartedHandler;
		public event EventHandler<EmailNotificationStartedEventArgs>
			EmailNotificationStarted
		{
			add
			{
				lock (emailNotificationStartedLock)
				{
					emailNotificationStartedHandler += value;
				}
			}

			remove
			{
				lock (emailNotificationStartedLock)
				{
					emailNotificationStartedHandler -= value;
				}
			}
		}

		private readonly object emailNotificationStoppedLock;
		private EventHandler<EmailNotificationStoppedEventArgs> emailNotificationStoppedHandler;
		public event EventHandler<EmailNotificationStoppedEventArgs>
			EmailNotificationStopped
		{
			add
			{
				lock (emailNotificationStoppedLock)
				{
					emailNotificationStoppedHandler += value;
				}
			}

			remove
			{
				lock (emailNotificationStoppedLock)
				{
					emailNotificationStoppedHandler -= value;
				}
			}
		}

		private readonly object emailNotificationSentLock;
		private EventHandler<EmailNotificationSentEventArgs> emailNotificationSentHandler;
		public event EventHandler<EmailNotificationSentEventArgs>
			EmailNotificationSent
		{
			add
			{
				lock (emailNotificationSentLock)
				{
					emailNotificationSentHandler += value;
				}
			}

			remove
			{
				lock (emailNotificationSentLock)
				{
					emailNotificationSentHandler -= value;
				}
			}
		}

		private readonly object emailNotificationFailedLock;
		private EventHandler<EmailNotificationFailedEventArgs> emailNotificationFailedHandler;
		public event EventHandler<EmailNotificationFailedEventArgs>
			EmailNotificationFailed
		{
			add
			{
				lock (emailNotificationFailedLock)
				{
					emailNotificationFailedHandler += value;
				}
			}

			remove
			{
				lock (emailNotificationFailedLock)
				{
					emailNotificationFailedHandler -= value;
				}
			}
		}

		protected virtual void RaiseStartingEmailNotificationEvent(
			StartingEmailNotificationEventArgs e)
		{
			lock (startingEmailNotificationLock)
			{
				if (startingEmailNotificationHandler != null)
				{
					startingEmailNotificationHandler(this, e);
				}
			}
		}

		protected virtual void RaiseEmailNotificationStartedEvent(
			EmailNotificationStartedEventArgs e)
		{
			lock (emailNotificationStartedLock)
			{
				if (emailNotificationStartedHandler != null)
				{
					emailNotificationStartedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseEmailNotificationStoppedEvent(
			EmailNotificationStoppedEventArgs e)
		{
			lock (emailNotificationStoppedLock)
			{
				if (emailNotificationStoppedHandler != null)
				{
					emailNotificationStoppedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseEmailNotificationSentEvent(
			EmailNotificationSentEventArgs e)
		{
			lock (emailNotificationSentLock)
			{
				if (emailNotificationSentHandler != null)
				{
					emailNotificationSentHandler(this, e);
				}
			}
		}

		protected virtual void RaiseEmailNotificationFailedEvent(
			EmailNotificationFailedEventArgs e)
		{
			lock (emailNotificationFailedLock)
			{
				if (emailNotificationFailedHandler != null)
				{
					emailNotificationFailedHandler(this, e);
				}
			}
		}

		private readonly object audioAlarmStartedLock;
		private EventHandler audioAlarmStartedHandler;
		public event EventHandler AudioAlarmStarted
		{
			add
			{
				lock (audioAlarmStartedLock)
				{
					audioAlarmStartedHandler += value;
				}
			}

			remove
			{
				lock (audioAlarmStartedLock)
				{
					audioAlarmStartedHandler -= value;
				}
			}
		}

		private readonly object audioAlarmCompletedLock;
		private EventHandler audioAlarmCompletedHandler;
		public event EventHandler AudioAlarmCompleted
		{
			add
			{
				lock (audioAlarmCompletedLock)
				{
					audioAlarmCompletedHandler += value;
				}
			}

			remove
			{
				lock (audioAlarmCompletedLock)
				{
					audioAlarmCompletedHandler -= value;
				}
			}
		}

		private readonly object audioAlarmStoppedLock;
		private EventHandler audioAlarmStoppedHandler;
		public event EventHandler AudioAlarmStopped
		{
			add
			{
				lock (audioAlarmStoppedLock)
				{
					audioAlarmStoppedHandler += value;
				}
			}

			remove
			{
				lock (audioAlarmStoppedLock)
				{
					audioAlarmStoppedHandler -= value;
				}
			}
		}

		private readonly object audioAlarmFailedLock;
		private EventHandler<AudioAlarmFailedEventArgs> audioAlarmFailedHandler;

		public event EventHandler<AudioAlarmFailedEventArgs> AudioAlarmFailed
		{
			add
			{
				lock (audioAlarmFailedLock)
				{
					audioAlarmFailedHandler += value;
				}
			}

			remove
			{
				lock (audioAlarmFailedLock)
				{
					audioAlarmFailedHandler -= value;
				}
			}
		}


		protected virtual void RaiseAudioAlarmStartedEvent(EventArgs e)
		{
			lock (audioAlarmStartedLock)
			{
				if (audioAlarmStartedHandler != null)
				{
					audioAlarmStartedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseAudioAlarmCompletedEvent(EventArgs e)
		{
			lock (audioAlarmCompletedLock)
			{
				if (audioAlarmCompletedHandler != null)
				{
					audioAlarmCompletedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseAudioAlarmFailedEvent(
			AudioAlarmFailedEventArgs e)
		{
			lock (audioAlarmFailedLock)
			{
				if (audioAlarmFailedHandler != null)
				{
					audioAlarmFailedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseAudioAlarmStoppedEvent(EventArgs e)
		{
			lock (audioAlarmStoppedLock)
			{
				if (audioAlarmStoppedHandler != null)
				{
					audioAlarmStoppedHandler(this, e);
				}
			}
		}

		/// <summary>
		/// The recording events follow the same lock-held invocation pattern, written more
		/// compactly in their Raise methods.
		/// </summary>
		private readonly object recordingStartedLock;
		private EventHandler<RecordingStartedEventArgs> recordingStartedHandler;
		public event EventHandler<RecordingStartedEventArgs> RecordingStarted
		{
			add
			{
				lock (recordingStartedLock)
				{
					recordingStartedHandler += value;
				}
			}

			remove
			{
				lock (recordingStartedLock)
				{
					recordingStartedHandler -= value;
				}
			}
		}

		private readonly object recordingStoppedLock;
		private EventHandler<RecordingStoppedEventArgs> recordingStoppedHandler;
		public event EventHandler<RecordingStoppedEventArgs> RecordingStopped
		{
			add
			{
				lock (recordingStoppedLock)
				{
					recordingStoppedHandler += value;
				}
			}

			remove
			{
				lock (recordingStoppedLock)
				{
					recordingStoppedHandler -= value;
				}
			}
		}

		private readonly object recordingCompletedLock;
		private EventHandler<RecordingCompletedEventArgs> recordingCompletedHandler;
		public event EventHandler<RecordingCompletedEventArgs> RecordingCompleted
		{
			add
			{
				lock (recordingCompletedLock)
				{
					recordingCompletedHandler += value;
				}
			}

			remove
			{
				lock (recordingCompletedLock)
				{
					recordingCompletedHandler -= value;
				}
			}
		}

		private readonly object recordingFailedLock;
		private EventHandler<RecordingFailedEventArgs> recordingFailedHandler;
		public event EventHandler<RecordingFailedEventArgs> RecordingFailed
		{
			add
			{
				lock (recordingFailedLock)
				{
					recordingFailedHandler += value;
				}
			}

			remove
			{
				lock (recordingFailedLock)
				{
					recordingFailedHandler -= value;
				}
			}
		}

		protected virtual void RaiseRecordingStartedEvent(RecordingStartedEventArgs e)
		{
			lock (recordingStartedLock)
			{ if (recordingStartedHandler != null) { recordingStartedHandler(this, e); } }
		}

		protected virtual void RaiseRecordingStoppedEvent(RecordingStoppedEventArgs e)
		{
			lock (recordingStoppedLock)
			{ if (recordingStoppedHandler != null) { recordingStoppedHandler(this, e); } }
		}

		protected virtual void RaiseRecordingCompletedEvent(RecordingCompletedEventArgs e)
		{
			lock (recordingCompletedLock)
			{ if (recordingCompletedHandler != null) { recordingCompletedHandler(this, e); } }
		}

		/// <summary>
		/// Unlike the other Raise methods, this one takes the sender as a parameter.
		/// OnCameraRecordingFailed passes this, so subscribers still see the adapter, but a
		/// subclass calling it directly decides what sender subscribers receive.
		/// </summary>
		protected virtual void RaiseRecordingFailedEvent(object sender, RecordingFailedEventArgs e)
		{
			lock (recordingFailedLock)
			{ if (recordingFailedHandler != null) { recordingFailedHandler(sender, e); } }
		}

		/// <summary>
		/// The broadcasting events are forwarded one by one with their own locks.
		/// ClientInformationChanged among them is the only one wired differently.
		/// </summary>
		private readonly object broadcastingStartedLock;
		private EventHandler<BroadcastingStartedEventArgs> broadcastingStartedHandler;
		public event EventHandler<BroadcastingStartedEventArgs>
			BroadcastingStarted
		{
			add
			{
				lock (broadcastingStartedLock)
				{
					broadcastingStartedHandler += value;
				}
			}

			remove
			{
				lock (broadcastingStartedLock)
				{
					broadcastingStartedHandler -= value;
				}
			}
		}

		private readonly object broadcastingStoppedLock;
		private EventHandler<BroadcastingStoppedEventArgs> broadcastingStoppedHandler;
		public event EventHandler<BroadcastingStoppedEventArgs>
			BroadcastingStopped
		{
			add
			{
				lock (broadcastingStoppedLock)
				{
					broadcastingStoppedHandler += value;
				}
			}

			remove
			{
				lock (broadcastingStoppedLock)
				{
					broadcastingStoppedHandler -= value;
				}
			}
		}

		private readonly object broadcastingFailedLock;
		private EventHandler<BroadcastingFailedEventArgs> broadcastingFailedHandler;
		public event EventHandler<BroadcastingFailedEventArgs>
			BroadcastingFailed
		{
			add
			{
				lock (broadcastingFailedLock)
				{
					broadcastingFailedHandler += value;
				}
			}

			remove
			{
				lock (broadcastingFailedLock)
				{
					broadcastingFailedHandler -= value;
				}
			}
		}

		private readonly object broadcastingPortSwitchedLock;
		private EventHandler<BroadcastingPortSwitchedEventArgs> broadcastingPortSwitchedHandler;
		public event EventHandler<BroadcastingPortSwitchedEventArgs>
			BroadcastingPortSwitched
		{
			add
			{
				lock (broadcastingPortSwitchedLock)
				{
					broadcastingPortSwitchedHandler += value;
				}
			}

			remove
			{
				lock (broadcastingPortSwitchedLock)
				{
					broadcastingPortSwitchedHandler -= value;
				}
			}
		}

		/// <summary>
		/// This lock guards the handler field and also the on-demand subscription to the wrapped
		/// camera's event, so the first-add and last-remove checks cannot interleave.
		/// </summary>
		private readonly object clientInformationChangedLock;
		private EventHandler clientInformationChangedHandler;

		/// <summary>
		/// Only while it has at least one handler of its own does the adapter listen to the wrapped
		/// camera's ClientInformationChanged.
		/// </summary>
		public event EventHandler ClientInformationChanged
		{
			add
			{
				lock (clientInformationChangedLock)
				{
					clientInformationChangedHandler += value;
					// A length of 1 right after adding means this is the first handler. For
					// example, adding A gives length 1 and subscribes; adding B gives 2 and does
					// nothing; adding A again gives 3, so only one camera subscription is ever
					// made. Adding null while there are no handlers leaves the field null, and
					// GetInvocationList then throws NullReferenceException.
					if (clientInformationChangedHandler.GetInvocationList().Length == 1)
					{
						wrappedCamera.ClientInformationChanged +=
							OnCameraClientInformationChanged;
					}
				}
			}

			remove
			{
				lock (clientInformationChangedLock)
				{
					clientInformationChangedHandler -= value;
					// Delegate removal yields null once the last handler is gone, and only then is
					// the camera subscription dropped. Removing a handler that was never added
					// leaves the list unchanged, so the camera subscription stays.
					// UnsubscribeFromCameraEvents drops this subscription on Dispose, so after
					// Dispose there is none left to drop.
					if (clientInformationChangedHandler == null && !disposed)
					{
						wrappedCamera.ClientInformationChanged -=
							OnCameraClientInformationChanged;
					}
				}
			}
		}

		private readonly object broadcastingIPAddressChangedLock;
		private EventHandler<BroadcastingIPAddressChangedEventArgs> broadcastingIPAddressChangedHandler;
		public event EventHandler<BroadcastingIPAddressChangedEventArgs>
			BroadcastingIPAddressChanged
		{
			add
			{
				lock (broadcastingIPAddressChangedLock)
				{
					broadcastingIPAddressChangedHandler += value;
				}
			}

			remove
			{
				lock (broadcastingIPAddressChangedLock)
				{
					broadcastingIPAddressChangedHandler -= value;
				}
			}
		}

		protected virtual void RaiseBroadcastingStartedEvent(
			BroadcastingStartedEventArgs e)
		{
			lock (broadcastingStartedLock)
			{
				if (broadcastingStartedHandler != null) { broadcastingStartedHandler(this, e); }
			}
		}

		protected virtual void RaiseBroadcastingStoppedEvent(
			BroadcastingStoppedEventArgs e)
		{
			lock (broadcastingStoppedLock)
			{
				if (broadcastingStoppedHandler != null) { broadcastingStoppedHandler(this, e); }
			}
		}

		protected virtual void RaiseBroadcastingFailedEvent(
			BroadcastingFailedEventArgs e)
		{
			lock (broadcastingFailedLock)
			{
				if (broadcastingFailedHandler != null) { broadcastingFailedHandler(this, e); }
			}
		}

		/// <summary>
		/// Called from OnCameraClientInformationChanged, which fires only while the on-demand
		/// subscription exists.
		/// </summary>
		protected virtual void RaiseClientInformationChangedEvent(EventArgs e)
		{
			lock (clientInformationChangedLock)
			{
				if (clientInformationChangedHandler != null) { clientInformationChangedHandler(this, e); }
			}
		}

		protected virtual void RaiseBroadcastingPortSwitchedEvent(
			BroadcastingPortSwitchedEventArgs e)
		{
			lock (broadcastingPortSwitchedLock)
			{
				if (broadcastingPortSwitchedHandler != null) { broadcastingPortSwitchedHandler(this, e); }
			}
		}

		protected virtual void RaiseBroadcastingIPAddressChangedEvent(
			BroadcastingIPAddressChangedEventArgs e)
		{
			lock (broadcastingIPAddressChangedLock)
			{
				if (broadcastingIPAddressChangedHandler != null) { broadcastingIPAddressChangedHandler(this, e); }
			}
		}

		/// <summary>
		/// Low-disc-space notifications use a lock named after the handler rather than after the
		/// event, but otherwise follow the same pattern.
		/// </summary>
		private readonly object lowDiscSpaceLock;
		private EventHandler<EncounteredLowDiscSpaceEventArgs> lowDiscSpaceHandler;
		public event EventHandler<EncounteredLowDiscSpaceEventArgs>
			EncounteredLowDiscSpace
		{
			add
			{ lock (lowDiscSpaceLock) { lowDiscSpaceHandler += value; } }

			remove
			{ lock (lowDiscSpaceLock) { lowDiscSpaceHandler -= value; } }
		}

		public event EventHandler<NewAudioSampleArrivedEventArgs>
			NewAudioSampleArrived;

		/// <summary>
		/// Each forwarding handler only calls its matching Raise method. Overriding a Raise method
		/// therefore changes what this adapter's subscribers see for that event.
		/// </summary>
		private void OnCameraStartingCapture(object sender, EventArgs e)
		{
			RaiseStartingCaptureEvent(e);
		}

		private void OnCameraCaptureStarted(object sender, CaptureStartedEventArgs e)
		{
			RaiseCaptureStartedEvent(e);
		}

		private void OnCameraCaptureStopped(object sender, CaptureStoppedEventArgs e)
		{
			RaiseCaptureStoppedEvent(e);
		}

		private void OnCameraCaptureFailed(object sender, CaptureFailedEventArgs e)
		{
			RaiseCaptureFailedEvent(e);
		}

		private void OnCameraCurrentVideoResolutionChanged(object sender, EventArgs e)
		{
			RaiseCurrentVideoResolutionChangedEvent(e);
		}

		private void OnCameraEncounteredLowDiscSpace(object sender, EncounteredLowDiscSpaceEventArgs e)
		{
			RaiseEncounteredLowDiscSpaceEvent(e);
		}

		private void OnCameraPhotoTaken(object sender, PhotoTakenEventArgs e)
		{
			RaisePhotoTakenEvent(e);
		}

		private void OnCameraRecordingStarted(object sender, RecordingStartedEventArgs e)
		{
			RaiseRecordingStartedEvent(e);
		}

		private void OnCameraRecordingStopped(object sender, RecordingStoppedEventArgs e)
		{
			RaiseRecordingStoppedEvent(e);
		}

		/// <summary>
		/// Passes this explicitly because RaiseRecordingFailedEvent takes a sender; the wrapped
		/// camera's sender is dropped.
		/// </summary>
		private void OnCameraRecordingFailed(object sender, RecordingFailedEventArgs e)
		{
			RaiseRecordingFailedEvent(this, e);
		}

		private void OnCameraRecordingCompleted(object sender, RecordingCompletedEventArgs e)
		{
			RaiseRecordingCompletedEvent(e);
		}

		private void OnCameraMonitoringStarted(object sender, MonitoringStartedEventArgs e)
		{
			RaiseMonitoringStartedEvent(e);
		}

		private void OnCameraMotionDetected(object sender, MotionDetectedEventArgs e)
		{
			RaiseMotionDetectedEvent(e);
		}

		private void OnCameraMonitoringStopped(object sender, MonitoringStoppedEventArgs e)
		{
			RaiseMonitoringStoppedEvent(e);
		}

		private void OnCameraBroadcastingStarted(object sender, BroadcastingStartedEventArgs e)
		{
			RaiseBroadcastingStartedEvent(e);
		}

		private void OnCameraBroadcastingStopped(object sender, BroadcastingStoppedEventArgs e)
		{
			RaiseBroadcastingStoppedEvent(e);
		}

		private void OnCameraBroadcastingFailed(object sender, BroadcastingFailedEventArgs e)
		{
			RaiseBroadcastingFailedEvent(e);
		}

		private void OnCameraBroadcastingPortSwitched(object sender, BroadcastingPortSwitchedEventArgs e)
		{
			RaiseBroadcastingPortSwitchedEvent(e);
		}

		private void OnCameraBroadcastingIPAddressChanged(object sender, BroadcastingIPAddressChangedEventArgs e)
		{
			RaiseBroadcastingIPAddressChangedEvent(e);
		}

		/// <summary>
		/// Reachable only between the first add and the last remove on ClientInformationChanged, or
		/// until Dispose detaches it.
		/// </summary>
		private void OnCameraClientInformationChanged(object sender, EventArgs e)
		{
			RaiseClientInformationChangedEvent(e);
		}

		private void OnCameraTakePhotoActionStarted(object sender, TakePhotoActionStartedEventArgs e)
		{
			RaiseTakePhotoActionStartedEvent(e);
		}

		private void OnCameraTakePhotoActionCompleted(object sender, TakePhotoActionCompletedEventArgs e)
		{
			RaiseTakePhotoActionCompletedEvent(e);
		}

		private void OnCameraTakePhotoActionStopped(object sender, TakePhotoActionStoppedEventArgs e)
		{
			RaiseTakePhotoActionStoppedEvent(e);
		}

		private void OnCameraTakePhotoFailed(object sender, TakePhotoFailedEventArgs e)
		{
			RaiseTakePhotoFailedEvent(e);
		}

		private void OnCameraStartingEmailNotification(object sender, StartingEmailNotificationEventArgs e)
		{
			RaiseStartingEmailNotificationEvent(e);
		}

		private void OnCameraEmailNotificationStarted(object sender, EmailNotificationStartedEventArgs e)
		{
			RaiseEmailNotificationStartedEvent(e);
		}

		private void OnCameraEmailNotificationSent(object sender, EmailNotificationSentEventArgs e)
		{
			RaiseEmailNotificationSentEvent(e);
		}

		private void OnCameraEmailNotificationStopped(object sender, EmailNotificationStoppedEventArgs e)
		{
			RaiseEmailNotificationStoppedEvent(e);
		}

		private void OnCameraEmailNotificationFailed(object sender, EmailNotificationFailedEventArgs e)
		{
			RaiseEmailNotificationFailedEvent(e);
		}

		private void OnCameraAudioAlarmStarted(object sender, EventArgs e)
		{
			RaiseAudioAlarmStartedEvent(e);
		}

		private void OnCameraAudioAlarmCompleted(object sender, EventArgs e)
		{
			RaiseAudioAlarmCompletedEvent(e);
		}

		private void OnCameraAudioAlarmStopped(object sender, EventArgs e)
		{
			RaiseAudioAlarmStoppedEvent(e);
		}

		private void OnCameraAudioAlarmFailed(object sender, AudioAlarmFailedEventArgs e)
		{
			RaiseAudioAlarmFailedEvent(e);
		}

		private void OnCameraLaunchProgramStarted(object sender, EventArgs e)
		{
			RaiseLaunchProgramStartedEvent(e);
		}

		private void OnCameraStartingLaunchProgram(object sender, StartingLaunchProgramEventArgs e)
		{
			RaiseStartingLaunchProgramEvent(e);
		}

		private void OnCameraLaunchProgramFailed(object sender, LaunchProgramFailedEventArgs e)
		{
			RaiseLaunchProgramFailedEvent(e);
		}

		/// <summary>
		/// Log entries use explicit add and remove methods rather than an event, and the handler
		/// list is guarded the same way as the events.
		/// </summary>
		private readonly object writeEventLogLock;
		private EventHandler<WriteEventLogEventArgs> writeEventLogHandler;

		/// <summary>
		/// Adding the same handler twice makes it run twice per entry, and each call to
		/// RemoveWriteEventLogHandler takes off one copy.
		/// </summary>
		public void AddWriteEventLogHandler(EventHandler<WriteEventLogEventArgs> handler)
		{
			lock (writeEventLogLock)
			{
				writeEventLogHandler += handler;
			}
		}

		public void RemoveWriteEventLogHandler(EventHandler<WriteEventLogEventArgs> handler)
		{
			lock (writeEventLogLock)
			{
				writeEventLogHandler -= handler;
			}
		}

		/// <summary>
		/// Settings is read through the wrapped camera and must be a CameraSettingsDecor. Any other
		/// ICameraSettings makes the cast throw InvalidCastException, and after Dispose the read
		/// throws NullReferenceException.
		/// </summary>
		protected virtual void RaiseWriteLogEntryEvent(
			WriteEventLogEventArgs e)
		{
			// When the camera's settings are marked Disabled, entries are dropped before any lock
			// is taken, so handlers never see them.
			if (((CameraSettingsDecor)Settings).Disabled)
			{
				return;
			}

			lock (writeEventLogLock)
			{
				if (writeEventLogHandler != null)
				{ writeEventLogHandler(this, e); }
			}
		}

		/// <summary>
		/// Copying to a local first means that a handler removed on another thread between the null
		/// test and the call cannot leave a null delegate to invoke.
		/// </summary>
		protected virtual void RaiseStartingCaptureEvent(EventArgs e)
		{
			EventHandler handler = StartingCapture;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void RaiseCaptureStartedEvent(CaptureStartedEventArgs e)
		{
			EventHandler<CaptureStartedEventArgs> handler = CaptureStarted;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void RaiseCaptureStoppedEvent(CaptureStoppedEventArgs e)
		{
			EventHandler<CaptureStoppedEventArgs> handler = CaptureStopped;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void RaiseCaptureFailedEvent(CaptureFailedEventArgs e)
		{
			EventHandler<CaptureFailedEventArgs> handler = CaptureFailed;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		protected virtual void RaiseCurrentVideoResolutionChangedEvent(EventArgs e)
		{
			EventHandler handler = CurrentVideoResolutionChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Same lock-held invocation as the other custom events, so EncounteredLowDiscSpace add and
		/// remove wait while the handlers run.
		/// </summary>
		protected virtual void RaiseEncounteredLowDiscSpaceEvent(EncounteredLowDiscSpaceEventArgs e)
		{
			lock (lowDiscSpaceLock)
			{
				if (lowDiscSpaceHandler != null)
				{
					lowDiscSpaceHandler(this, e);
				}
			}
		}

		/// <summary>
		/// The audio capture and playback events each have their own lock and handler field,
		/// matching the forwarding handlers near the top of the class.
		/// </summary>
		private readonly object audioCapturingStartedLock;
		private EventHandler audioCapturingStartedHandler;
		public event EventHandler AudioCapturingStarted
		{
			add
			{
				lock (audioCapturingStartedLock)
				{
					audioCapturingStartedHandler += value;
				}
			}

			remove
			{
				lock (audioCapturingStartedLock)
				{
					audioCapturingStartedHandler -= value;
				}
			}
		}

		private readonly object audioCapturingStoppedLock;
		private EventHandler audioCapturingStoppedHandler;
		public event EventHandler AudioCapturingStopped
		{
			add
			{
				lock (audioCapturingStoppedLock)
				{
					audioCapturingStoppedHandler += value;
				}
			}

			remove
			{
				lock (audioCapturingStoppedLock)
				{
					audioCapturingStoppedHandler -= value;
				}
			}
		}

		private readonly object audioPlaybackStoppedLock;
		private EventHandler audioPlaybackStoppedHandler;
		public event EventHandler AudioPlaybackStopped
		{
			add
			{
				lock (audioPlaybackStoppedLock)
				{
					audioPlaybackStoppedHandler += value;
				}
			}

			remove
			{
				lock (audioPlaybackStoppedLock)
				{
					audioPlaybackStoppedHandler -= value;
				}
			}
		}

		private readonly object audioPlaybackStartedLock;
		private EventHandler audioPlaybackStartedHandler;
		public event EventHandler AudioPlaybackStarted
		{
			add
			{
				lock (audioPlaybackStartedLock)
				{
					audioPlaybackStartedHandler += value;
				}
			}

			remove
			{
				lock (audioPlaybackStartedLock)
				{
					audioPlaybackStartedHandler -= value;
				}
			}
		}

		private readonly object audioPlaybackFailedLock;
		private EventHandler<PlaybackFailedEventArgs> audioPlaybackFailedHandler;
		public event EventHandler<PlaybackFailedEventArgs>
			AudioPlaybackFailed
		{
			add
			{
				lock (audioPlaybackFailedLock)
				{
					audioPlaybackFailedHandler += value;
				}
			}

			remove
			{
				lock (audioPlaybackFailedLock)
				{
					audioPlaybackFailedHandler -= value;
				}
			}
		}

		private readonly object audioCaptureFailedLock;
		private EventHandler<AudioCapturingFailedEventArgs> audioCaptureFailedHandler;
		public event EventHandler<AudioCapturingFailedEventArgs> AudioCaptureFailed
		{
			add
			{
				lock (audioCaptureFailedLock)
				{
					audioCaptureFailedHandler += value;
				}
			}

			remove
			{
				lock (audioCaptureFailedLock)
				{
					audioCaptureFailedHandler -= value;
				}
			}
		}

		/// <summary>
		/// Raised from OnCameraAudioCapturingStarted with the wrapped camera's EventArgs passed on
		/// unchanged.
		/// </summary>
		protected virtual void RaiseAudioCapturingStartedEvent(EventArgs e)
		{
			lock (audioCapturingStartedLock)
			{
				if (audioCapturingStartedHandler != null)
				{
					audioCapturingStartedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseAudioPlaybackStartedEvent(EventArgs e)
		{
			lock (audioPlaybackStartedLock)
			{
				if (audioPlaybackStartedHandler != null)
				{
					audioPlaybackStartedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseAudioPlaybackStoppedEvent(EventArgs e)
		{
			lock (audioPlaybackStoppedLock)
			{
				if (audioPlaybackStoppedHandler != null)
				{
					audioPlaybackStoppedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseAudioCapturingStoppedEvent(EventArgs e)
		{
			lock (audioCapturingStoppedLock)
			{
				if (audioCapturingStoppedHandler != null)
				{
					audioCapturingStoppedHandler(this, e);
				}
			}
		}

		protected virtual void RaiseAudioPlaybackFailedEvent(
			PlaybackFailedEventArgs e)
		{
			lock (audioPlaybackFailedLock)
			{
				if (audioPlaybackFailedHandler != null)
				{
					audioPlaybackFailedHandler(this, e);
				}
			}
		}

		/// <summary>
		/// Raises the AudioCaptureFailed event under audioCaptureFailedLock; the method name says
		/// Capturing while the event and lock say Capture.
		/// </summary>
		protected virtual void RaiseAudioCapturingFailedEvent(
			AudioCapturingFailedEventArgs e)
		{
			lock (audioCaptureFailedLock)
			{
				if (audioCaptureFailedHandler != null)
				{
					audioCaptureFailedHandler(this, e);
				}
			}
		}
	}
}
