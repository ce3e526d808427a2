namespace RFIDCalibration.Properties
{
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    using System.Configuration;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Settings()
        {
        }

        public static Settings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return defaultInstance;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Settings()
        {
            defaultInstance = (Settings)(Settings.Synchronized((SettingsBase)new Settings()));
        }
    }
}
