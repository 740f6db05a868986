/*
 * Builds a settings object with default central-unit values and eight line configurations numbered
 * 1 to 8. generateDefaultSettings is static and creates new objects on every call, so callers can
 * change the result without affecting later calls.
 */
namespace MIRINIA.FS5100
{
    public class FS5100DafaultSettingsGenerator
    {
        public FS5100DafaultSettingsGenerator()
        { 
        }

        public static FS5100Settings generateDefaultSettings()
        {
            FS5100Settings settings = new FS5100Settings();
            FS5100CentralSettings center = new FS5100CentralSettings();
          
            // IDNumber and NewIDNumber are set separately, to -1 and 1234. Recognition time, baud
            // rate and language are stored as the given numbers, every bit of the
            // controlled-outputs byte is cleared, and the modem is left off.
            center.IDNumber = -1;
            center.NewIDNumber = 1234;
            center.RecognitionTime = 80;
            center.BaudRate = 3;
            center.EnabledControlledOutputsByte = 0x00;
            center.Language = 0;
            center.ModemEnabled = false;

            FS5100LineSettings line1 = new FS5100LineSettings();
            FS5100LineSettings line2 = new FS5100LineSettings();
            FS5100LineSettings line3 = new FS5100LineSettings();
            FS5100LineSettings line4 = new FS5100LineSettings();
            FS5100LineSettings line5 = new FS5100LineSettings();
            FS5100LineSettings line6 = new FS5100LineSettings();
            FS5100LineSettings line7 = new FS5100LineSettings();
            FS5100LineSettings line8 = new FS5100LineSettings();
         
            line1.LineNumber = 1;
            line2.LineNumber = 2;
            line3.LineNumber = 3;
            line4.LineNumber = 4;
            line5.LineNumber = 5;
            line6.LineNumber = 6;
            line7.LineNumber = 7;
            line8.LineNumber = 8;

            // Array index i holds the line numbered i + 1, so the order of AllLineSettings matches
            // the line numbers.
            FS5100LineSettings[] allLines = new FS5100LineSettings[] { line1, line2, line3, line4, line5, line6, line7, line8 };

            // Every line gets the same check count, stage timing and thresholds, with
            // LogicalAndWithLine cleared to 0x00 and the removed-detector check turned on.
            for (int i = 0; i < allLines.Length; i++)
            {
                allLines[i].NumberOfChecks = 3;
                allLines[i].TimeStage1to2 = 120;
                allLines[i].Treshold1 = 12;
                allLines[i].Treshold2 = 40;
                allLines[i].TresholdShortCircuit = 70;
                allLines[i].TresholdBrokenLine = 3;
                allLines[i].LogicalAndWithLine = 0x00;
                allLines[i].CheckForRemovedPI = true;
            }
                settings.AbstractCentralSettings = center;
                settings.AllLineSettings = allLines;
            

           

            return settings;
        }
    }
}
