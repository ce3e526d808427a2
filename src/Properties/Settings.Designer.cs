namespace RFIDCalibration.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        public Settings()
        {
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        static Settings()
        {
            defaultInstance = (Settings)Settings.Synchronized(new Settings());
        }
    }
}
