namespace paUJnW1IJucsb5ERMc
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Q5QSKsb7437rRA4YyU
    {
        private static ResourceManager resourceManager;
        private static CultureInfo resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Q5QSKsb7437rRA4YyU()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceManager, null))
                {
                    ResourceManager manager = new ResourceManager("paUJnW1IJucsb5ERMc.Q5QSKsb7437rRA4YyU", typeof(Q5QSKsb7437rRA4YyU).Assembly);
                    resourceManager = manager;
                }
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                resourceCulture;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                resourceCulture = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetFirstMessage() =>
            Manager.GetString(KeyLookup.MessageCatalog.kkswixoP6X(0x614), resourceCulture);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSecondMessage() =>
            Manager.GetString(KeyLookup.MessageCatalog.kkswixoP6X(0x622), resourceCulture);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetThirdMessage() =>
            Manager.GetString(KeyLookup.MessageCatalog.kkswixoP6X(0x646), resourceCulture);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetFourthMessage() =>
            Manager.GetString(KeyLookup.MessageCatalog.kkswixoP6X(0x6a8), resourceCulture);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetFifthMessage() =>
            Manager.GetString(KeyLookup.MessageCatalog.kkswixoP6X(0x6f0), resourceCulture);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSixthMessage() =>
            Manager.GetString(KeyLookup.MessageCatalog.kkswixoP6X(0x72e), resourceCulture);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSeventhMessage() =>
            Manager.GetString(KeyLookup.MessageCatalog.kkswixoP6X(0x794), resourceCulture);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetEighthMessage() =>
            Manager.GetString(KeyLookup.MessageCatalog.kkswixoP6X(0x7ce), resourceCulture);
    }
}
