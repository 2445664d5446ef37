using System.Globalization;
using System.Resources;

namespace Translations
{
    /// <summary>
    /// The program's message texts, read from MessageTexts.resx for the current UI culture.
    /// </summary>
    internal static class MessageTexts
    {
        private static readonly ResourceManager Texts = new ResourceManager(typeof(MessageTexts));

        private static string Get(string name)
        {
            return Texts.GetString(name, CultureInfo.CurrentUICulture);
        }

        internal static string CustomLocation() { return Get(nameof(CustomLocation)); }

        internal static string TextLabelCharactersRemaining() { return Get(nameof(TextLabelCharactersRemaining)); }

        internal static string IsValidIPAddressOrDomainName() { return Get(nameof(IsValidIPAddressOrDomainName)); }

        internal static string IsValidPortolNumber() { return Get(nameof(IsValidPortolNumber)); }

        internal static string IsValidUser() { return Get(nameof(IsValidUser)); }

        internal static string WcmEmailSettingContextID() { return Get(nameof(WcmEmailSettingContextID)); }

        internal static string WS_NotStartedMsg() { return Get(nameof(WS_NotStartedMsg)); }

        internal static string CommonApplicationName() { return Get(nameof(CommonApplicationName)); }

        internal static string VSTARTTYPEMANUAL() { return Get(nameof(VSTARTTYPEMANUAL)); }

        internal static string StarterName() { return Get(nameof(StarterName)); }

        internal static string PleaseStartWebCamMonSvc() { return Get(nameof(PleaseStartWebCamMonSvc)); }

        internal static string Yes() { return Get(nameof(Yes)); }
    }
}
