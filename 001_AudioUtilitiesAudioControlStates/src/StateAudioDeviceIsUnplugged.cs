using AudioUtilities.AudioControl;
using AudioUtilities.AudioControl.States;

namespace AudioUtilities.AudioControl.States
{
    /// <summary>
    /// State is set when default device is unplugged or disabled. 
    /// Playback controls are disabled; settings and device selection stay available.
    /// </summary>
    class StateAudioDeviceIsUnplugged : State
    {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Apply(AudioUtilities.AudioControl.AudioControl e)
        {
            // Set before the calls below so they act on the control passed in.
            _audioControl = e;
            HideInfoTip();
            EnableSettingsButton();
            EnableDevicesDropDownBtn();
            ShowWarningIconWithToolTip(AudioUtilities.StringResources.Strings.AudioDeviceIsUnpluggedOrDisabled);
            // Shown first, then disabled, so the button stays visible but cannot be used while the
            // device is missing.
            ShowPlayStopButton();
            DisablePlayStopButton();
            DisableSpeakersIcon();
            DisableVolumeSlider();
        }
    }
}
