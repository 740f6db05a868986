/*
 * Sets the FS5200 counts to 32 lines, 2 outputs and 18 relays, and gives FS5200-typed access to
 * the base class's central and line settings.
 */
namespace MIRINIA.FS5200
{
    public class FS5200Settings : AbstractSettings
    {
        public const int MAX_LINES   = 32;

        public const int MAX_OUTPUTS = 2;

        public const int MAX_RELAYS = 18;

        public FS5200Settings()
            : base()
        {
            NumberOfLines   = MAX_LINES;
            NumberOfOutputs = MAX_OUTPUTS;
            NumberOfRelays  = MAX_RELAYS;
        }

        public FS5200CentralSettings FS5200CentralSettings
        {
            set
            {
                this.AbstractCentralSettings = value;
            }
            get
            {
                // Returns null when the stored central settings are null or belong to another
                // model's class, such as FS5100CentralSettings.
                return this.AbstractCentralSettings as FS5200CentralSettings;
            }
        }

        public FS5200LineSettings[] AllFS5200LineSettings
        {
            set
            {
                this.AllLineSettings = value;
            }
            get
            {
                return this.AllLineSettings as FS5200LineSettings[];
            }
        }
    }
}
