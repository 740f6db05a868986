/*
 * Sets the FS5100 counts to eight lines, eight outputs and eight relays, and offers FS5100-typed
 * views of the base class's central and line settings.
 */
namespace MIRINIA.FS5100
{
    public class FS5100Settings : AbstractSettings
    {
        public const int MAX_LINES = 8;

        public const int MAX_OUTPUTS = 8;

        public const int MAX_RELAYS = 8;

        public FS5100Settings() : base()
        {
            NumberOfLines = MAX_LINES;
            NumberOfOutputs = MAX_OUTPUTS;
            NumberOfRelays = MAX_RELAYS;
        }

        public FS5100CentralSettings FS5100CentralSettings
        {
            set
            {
                this.AbstractCentralSettings = value;
            }
            get
            {
                return this.AbstractCentralSettings as FS5100CentralSettings;
            }
        }

        public FS5100LineSettings[] AllFS5100LineSettings
        {
            set
            {
                this.AllLineSettings = value;
            }
            get
            {
                // The as operator on an array tests the array's own type. An
                // AbstractLineSettings[] assigned through AllLineSettings yields null here even if
                // every element is an FS5100LineSettings.
                return this.AllLineSettings as FS5100LineSettings[];
            }
        }
    }
}
