// Stand-in for the camera library's camera contract: states, information classes and the
// members the program passes through or re-raises.
using System;
using System.Collections.Generic;
using System.Drawing;
using Cameras.AudioGrabber;

namespace Cameras
{
    public enum CaptureState
    {
        Stopped,
        Starting,
        Started
    }

    public enum RecordingState
    {
        Stopped,
        Starting,
        Started
    }

    public enum MonitoringState
    {
        Stopped,
        Starting,
        Started
    }

    public enum BroadcastingState
    {
        Stopped,
        Started,
        Suspended
    }

    public enum AudioPlayerState
    {
    }

    public enum ReasonForStartingBroadcasting
    {
        Resume
    }

    public enum ReasonForStoppingBroadcasting
    {
    }

    public enum PanDirection
    {
    }

    public enum TiltDirection
    {
    }

    public enum ZoomDirection
    {
    }

    public class BroadcastInfo
    {
    }

    public class AudioFormat
    {
    }

    public class BroadcastViewerInfo
    {
    }

    public interface ICamera : IDisposable
    {
        bool IsConnectingFirstTime { get; }
        bool IsAudioAlarmRunning { get; }
        Settings.ICameraSettings Settings { get; }
        BroadcastInfo BroadcastInfo { get; }
        BroadcastingState BroadcastingStatus { get; }
        RecordingState RecordingStatus { get; }
        CaptureState CaptureStatus { get; }
        MonitoringState MonitoringStatus { get; }
        AudioPlayerState AudioPlayerState { get; }
        Image PreviewFrame { get; }
        Image RawFrame { get; }
        Image ProcessedFrame { get; }
        double CurrentFrameRate { get; }
        Size CurrentVideoResolution { get; }
        FrameGrabber.CaptureFailureReason CaptureFailureReason { get; }
        AudioFormat AudioFormat { get; }
        CaptureState AudioCaptureStatus { get; }
        bool AudioPlaybackEnabled { get; }
        bool SupportsPan { get; }
        bool SupportsTilt { get; }
        bool SupportsZoom { get; }
        bool SupportsReset { get; }

        void ApplySettings(Settings.ICameraSettings settings);
        void StartCapture();
        void StopCapture();
        void TakePhoto();
        void StartRecording();
        void StopRecording();
        void StartMonitoring();
        void StopMonitoring();
        void StartBroadcasting(ReasonForStartingBroadcasting reason);
        void StopBroadcasting(ReasonForStoppingBroadcasting reason);
        void StopAudioAlarmAction();
        void StartAudioPlayback();
        void StopAudioPlayback();
        void StartAudioCapture();
        void StopAudioCapture();
        void Pan(PanDirection direction);
        void Tilt(TiltDirection direction);
        void StopPanTiltAction();
        void Zoom(ZoomDirection direction);
        void Reset();
        IEnumerable<BroadcastViewerInfo> GetBroadcastViewers();

        event EventHandler StartingCapture;
        event EventHandler<CaptureStartedEventArgs> CaptureStarted;
        event EventHandler<CaptureStoppedEventArgs> CaptureStopped;
        event EventHandler<CaptureFailedEventArgs> CaptureFailed;
        event EventHandler CurrentVideoResolutionChanged;
        event EventHandler<EncounteredLowDiscSpaceEventArgs> EncounteredLowDiscSpace;
        event EventHandler<PhotoTakenEventArgs> PhotoTaken;
        event EventHandler<TakePhotoActionStartedEventArgs> TakePhotoActionStarted;
        event EventHandler<TakePhotoActionCompletedEventArgs> TakePhotoActionCompleted;
        event EventHandler<TakePhotoActionStoppedEventArgs> TakePhotoActionStopped;
        event EventHandler<TakePhotoFailedEventArgs> TakePhotoFailed;
        event EventHandler<RecordingStartedEventArgs> RecordingStarted;
        event EventHandler<RecordingStoppedEventArgs> RecordingStopped;
        event EventHandler<RecordingCompletedEventArgs> RecordingCompleted;
        event EventHandler<RecordingFailedEventArgs> RecordingFailed;
        event EventHandler<MonitoringStartedEventArgs> MonitoringStarted;
        event EventHandler<MonitoringStoppedEventArgs> MonitoringStopped;
        event EventHandler<MotionDetectedEventArgs> MotionDetected;
        event EventHandler<BroadcastingStartedEventArgs> BroadcastingStarted;
        event EventHandler<BroadcastingStoppedEventArgs> BroadcastingStopped;
        event EventHandler<BroadcastingFailedEventArgs> BroadcastingFailed;
        event EventHandler<BroadcastingPortSwitchedEventArgs> BroadcastingPortSwitched;
        event EventHandler<BroadcastingIPAddressChangedEventArgs> BroadcastingIPAddressChanged;
        event EventHandler ClientInformationChanged;
        event EventHandler<StartingEmailNotificationEventArgs> StartingEmailNotification;
        event EventHandler<EmailNotificationStartedEventArgs> EmailNotificationStarted;
        event EventHandler<EmailNotificationStoppedEventArgs> EmailNotificationStopped;
        event EventHandler<EmailNotificationSentEventArgs> EmailNotificationSent;
        event EventHandler<EmailNotificationFailedEventArgs> EmailNotificationFailed;
        event EventHandler AudioAlarmStarted;
        event EventHandler AudioAlarmCompleted;
        event EventHandler AudioAlarmStopped;
        event EventHandler<AudioAlarmFailedEventArgs> AudioAlarmFailed;
        event EventHandler<StartingLaunchProgramEventArgs> StartingLaunchProgram;
        event EventHandler LaunchProgramStarted;
        event EventHandler<LaunchProgramFailedEventArgs> LaunchProgramFailed;
        event EventHandler AudioCapturingStarted;
        event EventHandler AudioCapturingStopped;
        event EventHandler<AudioCapturingFailedEventArgs> AudioCaptureFailed;
        event EventHandler AudioPlaybackStarted;
        event EventHandler AudioPlaybackStopped;
        event EventHandler<PlaybackFailedEventArgs> AudioPlaybackFailed;
        event EventHandler<NewAudioSampleArrivedEventArgs> NewAudioSampleArrived;
    }
}

namespace Cameras.FrameGrabber
{
    public enum CaptureFailureReason
    {
    }
}

namespace Cameras.Gdip
{
    public interface IGdipCamera : ICamera
    {
        IFrameStream CreateRawFrameStream();
        IFrameStream CreateProcessedFrameStream();
        IFrameStream CreatePreviewFrameStream();
    }

    public interface IFrameStream : IDisposable
    {
        event EventHandler<NewFrameArrivedEventArgs2> NewFrameArrived;
    }

    public class NewFrameArrivedEventArgs2 : EventArgs
    {
        public NewFrameArrivedEventArgs2(Image frame)
        {
            Frame = frame;
        }

        public Image Frame { get; }
    }
}
