// Stand-in for the camera library's event data. The program only passes these on, so they carry
// no data.
using System;

namespace Cameras
{
    public class CaptureStartedEventArgs : EventArgs
    {
    }

    public class CaptureStoppedEventArgs : EventArgs
    {
    }

    public class CaptureFailedEventArgs : EventArgs
    {
    }

    public class EncounteredLowDiscSpaceEventArgs : EventArgs
    {
    }

    public class PhotoTakenEventArgs : EventArgs
    {
    }

    public class TakePhotoActionStartedEventArgs : EventArgs
    {
    }

    public class TakePhotoActionCompletedEventArgs : EventArgs
    {
    }

    public class TakePhotoActionStoppedEventArgs : EventArgs
    {
    }

    public class TakePhotoFailedEventArgs : EventArgs
    {
    }

    public class MonitoringStartedEventArgs : EventArgs
    {
    }

    public class MonitoringStoppedEventArgs : EventArgs
    {
    }

    public class MotionDetectedEventArgs : EventArgs
    {
    }

    public class LaunchProgramFailedEventArgs : EventArgs
    {
    }

    public class StartingLaunchProgramEventArgs : EventArgs
    {
    }

    public class StartingEmailNotificationEventArgs : EventArgs
    {
    }

    public class EmailNotificationStartedEventArgs : EventArgs
    {
    }

    public class EmailNotificationStoppedEventArgs : EventArgs
    {
    }

    public class EmailNotificationSentEventArgs : EventArgs
    {
    }

    public class EmailNotificationFailedEventArgs : EventArgs
    {
    }

    public class AudioAlarmFailedEventArgs : EventArgs
    {
    }

    public class RecordingStartedEventArgs : EventArgs
    {
    }

    public class RecordingStoppedEventArgs : EventArgs
    {
    }

    public class RecordingCompletedEventArgs : EventArgs
    {
    }

    public class RecordingFailedEventArgs : EventArgs
    {
    }

    public class BroadcastingStartedEventArgs : EventArgs
    {
    }

    public class BroadcastingStoppedEventArgs : EventArgs
    {
    }

    public class BroadcastingFailedEventArgs : EventArgs
    {
    }

    public class BroadcastingPortSwitchedEventArgs : EventArgs
    {
    }

    public class BroadcastingIPAddressChangedEventArgs : EventArgs
    {
    }

    public class WriteEventLogEventArgs : EventArgs
    {
    }
}

namespace Cameras.AudioGrabber
{
    public class AudioCapturingFailedEventArgs : EventArgs
    {
    }

    public class PlaybackFailedEventArgs : EventArgs
    {
    }

    public class NewAudioSampleArrivedEventArgs : EventArgs
    {
    }
}
