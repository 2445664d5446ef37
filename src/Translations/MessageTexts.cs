/*
 * Gives typed access to localized strings: each method looks up the resource whose key is its own
 * name, taken through nameof, for the current UI culture. The ResourceManager finds the resources
 * by the full name of this type in its assembly. It falls back from the specific culture to its
 * parent cultures and then to the neutral resources. Renaming a method therefore changes the key
 * it reads.
 */
using System.Globalization;
using System.Resources;

namespace Translations
{
    /// <summary>
    /// The program's message texts, read from MessageTexts.resx for the current UI culture.
    /// </summary>
    internal static class MessageTexts
    {
        /// <summary>
        /// Built once and shared; the manager loads the resource set of each culture on first use
        /// and caches it.
        /// </summary>
        private static readonly ResourceManager Texts = new ResourceManager(typeof(MessageTexts));

        private static string Get(string name)
        {
            // CurrentUICulture is read at each call, so a culture change on the calling thread
            // applies to later lookups; a key missing from every culture gives null.
            return Texts.GetString(name, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Each accessor looks its string up again at every call; no string is kept in a field
        /// here.
        /// </summary>
        internal static string CustomLocation() { return Get(nameof(CustomLocation)); }

        internal static string TextLabelCharactersRemaining() { return Get(nameof(TextLabelCharactersRemaining)); }

        internal static string IsValidIPAddressOrDomainName() { return Get(nameof(IsValidIPAddressOrDomainName)); }

        /// <summary>
        /// The key is the method name exactly as spelled here, so the resource entry must carry the
        /// same spelling.
        /// </summary>
        internal static string IsValidPortolNumber() { return Get(nameof(IsValidPortolNumber)); }

        internal static string IsValidUser() { return Get(nameof(IsValidUser)); }

        internal static string WcmEmailSettingContextID() { return Get(nameof(WcmEmailSettingContextID)); }

        internal static string WS_NotStartedMsg() { return Get(nameof(WS_NotStartedMsg)); }

        internal static string CommonApplicationName() { return Get(nameof(CommonApplicationName)); }

        internal static string VSTARTTYPEMANUAL() { return Get(nameof(VSTARTTYPEMANUAL)); }

        internal static string StarterName() { return Get(nameof(StarterName)); }

        internal static string PleaseStartWebCamMonSvc() { return Get(nameof(PleaseStartWebCamMonSvc)); }

        internal static string Yes() { return Get(nameof(Yes)); }

        internal static string CancelMonitoringQuestionText() { return Get(nameof(CancelMonitoringQuestionText)); }

        internal static string CaptionSuffixText() { return Get(nameof(CaptionSuffixText)); }

        internal static string ConfigureHintText() { return Get(nameof(ConfigureHintText)); }

        internal static string ConfirmationCaptionText() { return Get(nameof(ConfirmationCaptionText)); }

        internal static string DeactivatePreviewQuestionText() { return Get(nameof(DeactivatePreviewQuestionText)); }

        internal static string EmailFeatureText() { return Get(nameof(EmailFeatureText)); }

        internal static string FolderAccessDeniedText() { return Get(nameof(FolderAccessDeniedText)); }

        internal static string MessageIntroText() { return Get(nameof(MessageIntroText)); }

        internal static string MonitoringActionText() { return Get(nameof(MonitoringActionText)); }

        internal static string MonitoringRunningText() { return Get(nameof(MonitoringRunningText)); }

        internal static string NotConfiguredText() { return Get(nameof(NotConfiguredText)); }

        internal static string PleaseSetupText() { return Get(nameof(PleaseSetupText)); }

        internal static string PreviewRunningText() { return Get(nameof(PreviewRunningText)); }

        internal static string RecordingActionText() { return Get(nameof(RecordingActionText)); }

        internal static string RecordingFeatureText() { return Get(nameof(RecordingFeatureText)); }

        internal static string RecordingFolderText() { return Get(nameof(RecordingFolderText)); }

        internal static string SetupSuffixText() { return Get(nameof(SetupSuffixText)); }

        internal static string VerifyLocationFormatText() { return Get(nameof(VerifyLocationFormatText)); }
    }
}
