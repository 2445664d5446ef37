// Stand-in for a capture device of the camera library (no device is driven here). Starting and
// stopping capture, recording, monitoring and broadcasting change its state and raise the
// matching events; while it captures, its frames are generated pictures. It has no PTZ.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Cameras.AudioGrabber;
using Cameras.Settings;

#pragma warning disable CS0067 // The device stand-in never raises most of the device events.

namespace Cameras.Gdip
{
    public sealed class SimulatedCamera : IGdipCamera
    {
        private static readonly Size FrameSize = new Size(320, 240);

        public SimulatedCamera(ICameraSettings settings)
        {
            Settings = settings;
            // A camera set to broadcast waits, suspended, until the broadcast is resumed.
            BroadcastingStatus = settings.EnableBroadcasting ? BroadcastingState.Suspended : BroadcastingState.Stopped;
        }

        public bool IsConnectingFirstTime { get; private set; } = true;
        public bool IsAudioAlarmRunning { get { return false; } }
        public ICameraSettings Settings { get; private set; }
        public BroadcastInfo BroadcastInfo { get; } = new BroadcastInfo();
        public BroadcastingState BroadcastingStatus { get; private set; }
        public RecordingState RecordingStatus { get; private set; }
        public CaptureState CaptureStatus { get; private set; }
        public MonitoringState MonitoringStatus { get; private set; }
        public AudioPlayerState AudioPlayerState { get { return default(AudioPlayerState); } }
        public Image PreviewFrame { get { return CreateFrame(); } }
        public Image RawFrame { get { return CreateFrame(); } }
        public Image ProcessedFrame { get { return CreateFrame(); } }
        public double CurrentFrameRate { get { return CaptureStatus == CaptureState.Started ? FrameStream.FramesPerSecond : 0; } }
        public Size CurrentVideoResolution { get { return FrameSize; } }
        public FrameGrabber.CaptureFailureReason CaptureFailureReason { get { return default(FrameGrabber.CaptureFailureReason); } }
        public AudioFormat AudioFormat { get; } = new AudioFormat();
        public CaptureState AudioCaptureStatus { get { return CaptureState.Stopped; } }
        public bool AudioPlaybackEnabled { get { return false; } }
        public bool SupportsPan { get { return false; } }
        public bool SupportsTilt { get { return false; } }
        public bool SupportsZoom { get { return false; } }
        public bool SupportsReset { get { return false; } }

        public void ApplySettings(ICameraSettings settings)
        {
            Settings = settings;
        }

        public void StartCapture()
        {
            if (CaptureStatus == CaptureState.Started)
            {
                return;
            }
            StartingCapture?.Invoke(this, EventArgs.Empty);
            CaptureStatus = CaptureState.Started;
            IsConnectingFirstTime = false;
            CaptureStarted?.Invoke(this, new CaptureStartedEventArgs());
        }

        public void StopCapture()
        {
            if (CaptureStatus == CaptureState.Stopped)
            {
                return;
            }
            CaptureStatus = CaptureState.Stopped;
            if (BroadcastingStatus == BroadcastingState.Started)
            {
                BroadcastingStatus = BroadcastingState.Suspended;
            }
            CaptureStopped?.Invoke(this, new CaptureStoppedEventArgs());
        }

        /// <summary>Takes a photo while capturing; without capture the photo fails.</summary>
        public void TakePhoto()
        {
            if (CaptureStatus == CaptureState.Started)
            {
                PhotoTaken?.Invoke(this, new PhotoTakenEventArgs());
            }
            else
            {
                TakePhotoFailed?.Invoke(this, new TakePhotoFailedEventArgs());
            }
        }

        public void StartRecording()
        {
            RecordingStatus = RecordingState.Started;
            RecordingStarted?.Invoke(this, new RecordingStartedEventArgs());
        }

        public void StopRecording()
        {
            RecordingStatus = RecordingState.Stopped;
            RecordingStopped?.Invoke(this, new RecordingStoppedEventArgs());
        }

        public void StartMonitoring()
        {
            MonitoringStatus = MonitoringState.Started;
            MonitoringStarted?.Invoke(this, new MonitoringStartedEventArgs());
        }

        public void StopMonitoring()
        {
            MonitoringStatus = MonitoringState.Stopped;
            MonitoringStopped?.Invoke(this, new MonitoringStoppedEventArgs());
        }

        public void StartBroadcasting(ReasonForStartingBroadcasting reason)
        {
            BroadcastingStatus = BroadcastingState.Started;
            BroadcastingStarted?.Invoke(this, new BroadcastingStartedEventArgs());
        }

        public void StopBroadcasting(ReasonForStoppingBroadcasting reason)
        {
            BroadcastingStatus = BroadcastingState.Stopped;
            BroadcastingStopped?.Invoke(this, new BroadcastingStoppedEventArgs());
        }

        public void StopAudioAlarmAction()
        {
        }

        public void StartAudioPlayback()
        {
        }

        public void StopAudioPlayback()
        {
        }

        public void StartAudioCapture()
        {
        }

        public void StopAudioCapture()
        {
        }

        public void Pan(PanDirection direction)
        {
        }

        public void Tilt(TiltDirection direction)
        {
        }

        public void StopPanTiltAction()
        {
        }

        public void Zoom(ZoomDirection direction)
        {
        }

        public void Reset()
        {
        }

        public IEnumerable<BroadcastViewerInfo> GetBroadcastViewers()
        {
            return new BroadcastViewerInfo[0];
        }

        public IFrameStream CreateRawFrameStream()
        {
            return new FrameStream(this);
        }

        public IFrameStream CreateProcessedFrameStream()
        {
            return new FrameStream(this);
        }

        public IFrameStream CreatePreviewFrameStream()
        {
            return new FrameStream(this);
        }

        public void Dispose()
        {
            StopCapture();
        }

        /// <summary>
        /// The current frame while capturing, else null: the camera's name and the time, with a
        /// square that moves across the picture.
        /// </summary>
        private Image CreateFrame()
        {
            if (CaptureStatus != CaptureState.Started)
            {
                return null;
            }
            var frame = new Bitmap(FrameSize.Width, FrameSize.Height);
            DateTime now = DateTime.Now;
            using (Graphics graphics = Graphics.FromImage(frame))
            using (var font = new Font(FontFamily.GenericSansSerif, 10f))
            {
                graphics.Clear(Color.DarkSlateGray);
                int x = (int)(now.TimeOfDay.TotalMilliseconds / 20 % (FrameSize.Width - 40));
                graphics.FillRectangle(Brushes.White, x, 100, 40, 40);
                graphics.DrawString(Settings.DisplayName + "  " + now.ToLongTimeString(), font, Brushes.White, 8, 8);
            }
            return frame;
        }

        /// <summary>Hands on the camera's frames on a timer thread while it captures.</summary>
        private sealed class FrameStream : IFrameStream
        {
            public const int FramesPerSecond = 10;
            private readonly SimulatedCamera camera;
            private readonly Timer timer;

            public FrameStream(SimulatedCamera camera)
            {
                this.camera = camera;
                timer = new Timer(OnTick, null, 0, 1000 / FramesPerSecond);
            }

            public event EventHandler<NewFrameArrivedEventArgs2> NewFrameArrived;

            public void Dispose()
            {
                timer.Dispose();
            }

            private void OnTick(object state)
            {
                Image frame = camera.CreateFrame();
                EventHandler<NewFrameArrivedEventArgs2> handler = NewFrameArrived;
                if (frame == null || handler == null)
                {
                    frame?.Dispose();
                    return;
                }
                handler(this, new NewFrameArrivedEventArgs2(frame));
            }
        }

        public event EventHandler StartingCapture;
        public event EventHandler<CaptureStartedEventArgs> CaptureStarted;
        public event EventHandler<CaptureStoppedEventArgs> CaptureStopped;
        public event EventHandler<CaptureFailedEventArgs> CaptureFailed;
        public event EventHandler CurrentVideoResolutionChanged;
        public event EventHandler<EncounteredLowDiscSpaceEventArgs> EncounteredLowDiscSpace;
        public event EventHandler<PhotoTakenEventArgs> PhotoTaken;
        public event EventHandler<TakePhotoActionStartedEventArgs> TakePhotoActionStarted;
        public event EventHandler<TakePhotoActionCompletedEventArgs> TakePhotoActionCompleted;
        public event EventHandler<TakePhotoActionStoppedEventArgs> TakePhotoActionStopped;
        public event EventHandler<TakePhotoFailedEventArgs> TakePhotoFailed;
        public event EventHandler<RecordingStartedEventArgs> RecordingStarted;
        public event EventHandler<RecordingStoppedEventArgs> RecordingStopped;
        public event EventHandler<RecordingCompletedEventArgs> RecordingCompleted;
        public event EventHandler<RecordingFailedEventArgs> RecordingFailed;
        public event EventHandler<MonitoringStartedEventArgs> MonitoringStarted;
        public event EventHandler<MonitoringStoppedEventArgs> MonitoringStopped;
        public event EventHandler<MotionDetectedEventArgs> MotionDetected;
        public event EventHandler<BroadcastingStartedEventArgs> BroadcastingStarted;
        public event EventHandler<BroadcastingStoppedEventArgs> BroadcastingStopped;
        public event EventHandler<BroadcastingFailedEventArgs> BroadcastingFailed;
        public event EventHandler<BroadcastingPortSwitchedEventArgs> BroadcastingPortSwitched;
        public event EventHandler<BroadcastingIPAddressChangedEventArgs> BroadcastingIPAddressChanged;
        public event EventHandler ClientInformationChanged;
        public event EventHandler<StartingEmailNotificationEventArgs> StartingEmailNotification;
        public event EventHandler<EmailNotificationStartedEventArgs> EmailNotificationStarted;
        public event EventHandler<EmailNotificationStoppedEventArgs> EmailNotificationStopped;
        public event EventHandler<EmailNotificationSentEventArgs> EmailNotificationSent;
        public event EventHandler<EmailNotificationFailedEventArgs> EmailNotificationFailed;
        public event EventHandler AudioAlarmStarted;
        public event EventHandler AudioAlarmCompleted;
        public event EventHandler AudioAlarmStopped;
        public event EventHandler<AudioAlarmFailedEventArgs> AudioAlarmFailed;
        public event EventHandler<StartingLaunchProgramEventArgs> StartingLaunchProgram;
        public event EventHandler LaunchProgramStarted;
        public event EventHandler<LaunchProgramFailedEventArgs> LaunchProgramFailed;
        public event EventHandler AudioCapturingStarted;
        public event EventHandler AudioCapturingStopped;
        public event EventHandler<AudioCapturingFailedEventArgs> AudioCaptureFailed;
        public event EventHandler AudioPlaybackStarted;
        public event EventHandler AudioPlaybackStopped;
        public event EventHandler<PlaybackFailedEventArgs> AudioPlaybackFailed;
        public event EventHandler<NewAudioSampleArrivedEventArgs> NewAudioSampleArrived;
    }
}
