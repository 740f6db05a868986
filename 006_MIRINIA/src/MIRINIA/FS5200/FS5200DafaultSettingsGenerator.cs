/*
 * Builds a complete FS5200Settings with fixed default values: one central-settings object and one
 * line-settings object per line. Every line gets the same values except its number.
 */
using System;

namespace MIRINIA.FS5200
{
    /// <summary>
    /// Класс для генерации настроек по умолчанию.
    /// </summary>
    public class FS5200DafaultSettingsGenerator
    {
        /// <summary>
        /// Конструктор класса по умолчанию. 
        /// </summary>
        public FS5200DafaultSettingsGenerator() 
        {
        
        }

        /// <summary>
        /// Метод, генерирующийй настойки по умолчанию.
        /// </summary>
        /// <returns> Экземпляр класса FS5200Settings, который содержит в себе все настройки по умолчанию.</returns>
        public static FS5200Settings generateDefaultSettings()
        {
            FS5200Settings settings = new FS5200Settings();

            FS5200CentralSettings centralS = new FS5200CentralSettings();

            // Telephone1 to Telephone4 stay null and P1 to P4 stay false because they are not
            // assigned here; the archive is the empty list from the base constructor.
            centralS.IDNumber = -1;
            centralS.NewIDNumber = 1234;
            centralS.RecognitionTime = 80;
            centralS.BaudRate = 3;
            centralS.EnabledControlledOutputsByte = 0;
            centralS.Language = 1;
            centralS.ModemEnabled = false;

            // Sized with MAX_LINES, which the FS5200Settings constructor also stores as
            // NumberOfLines, so the count and the array length agree.
            FS5200LineSettings[] allLineSetting = new FS5200LineSettings[FS5200Settings.MAX_LINES];

            for (int i = 0; i < FS5200Settings.MAX_LINES; i++)
            {
                allLineSetting[i] = new FS5200LineSettings();
                // Line numbers are 1-based: index 0 gets 1 and index 31 gets 32.
                allLineSetting[i].LineNumber = i + 1;
                allLineSetting[i].NumberOfChecks = 3;
                allLineSetting[i].TimeStage1to2 = 120;
                allLineSetting[i].Treshold1 = 12;
                allLineSetting[i].Treshold2 = 40;
                allLineSetting[i].TresholdShortCircuit = 70;
                allLineSetting[i].TresholdBrokenLine = 3;
                allLineSetting[i].LogicalAndWithLine = 0;
                allLineSetting[i].CheckForRemovedPI = true;
                allLineSetting[i].TextMessage = String.Empty;
            }

            settings.FS5200CentralSettings = centralS;
            // Assigning through the FS5200-typed property stores an FS5200LineSettings[], so the
            // AllFS5200LineSettings getter later returns this array rather than null.
            settings.AllFS5200LineSettings = allLineSetting;

            return settings;
        }
    }
}
