namespace RFIDCalibration.Properties
{
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceStore
        {
            get
            {
                if (object.ReferenceEquals(RFIDCalibration.Properties.Resources.resourceMan, null))
                {
                    RFIDCalibration.Properties.Resources.resourceMan = new ResourceManager("RFIDCalibration.Properties.Resources", typeof(RFIDCalibration.Properties.Resources).Assembly);
                }
                return RFIDCalibration.Properties.Resources.resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return RFIDCalibration.Properties.Resources.resourceCulture;
            }
            set
            {
                RFIDCalibration.Properties.Resources.resourceCulture = value;
            }
        }
    }
}
