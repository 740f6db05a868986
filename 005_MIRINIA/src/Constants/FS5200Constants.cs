namespace MIRINIA.Constants
{
    /// <summary>
    /// The 5200 panel uses the high byte 0x5A where the 5100 uses 0x55, with the same low bytes,
    /// e.g. CMDREADARCH is 0x5510 on one and 0x5A10 on the other.
    /// </summary>
    public class FS5200Constants
    {
        // известные константы для MIRINIA-5200
        public const byte MIRINIA5200_DEV_TYPE = 2;		// тип устройства для MIRINIA-5200
        /// <summary>
        /// Four times the 5100 limit of 8, so any array sized per zone must use the value for the
        /// connected panel type.
        /// </summary>
        public const int  MAX_LINES_5200 = 32;		// максимальное количество шлейфов у MIRINIA-5200
        /// <summary>
        /// These archive bounds carry the 5100 names but belong to this class; code that looks them
        /// up by name finds FS5200Constants.MAX_ARCH_5100.
        /// </summary>
        public const int  MAX_ARCH_5100 = 82;		// максимальное количество записей в архиве у MIRINIA-5200
        public const int  MIN_ARCH_5100 = 0;		// минимальный индекс записи в архиве у MIRINIA-5200

        public const int MAX_DEVNUM = 9999;		// максимальный номер прибора

        /// <summary>
        /// Shared with FS5100Constants, so these two commands alone cannot tell the panel models
        /// apart.
        /// </summary>
        public const int CMDCOMMON = 0x433F;		// команда установки соединения с прибором
        public const int CMDNEWID = 0x434E;		// команда установки адреса прибора в сети

        public const int CMDZEROLINE = 0x5A01;		// команда обнуления текущего шлейфа
        public const int CMD_STOP_ALARM = 0x5A02;		// остановить тревогу
        public const int CMD_START_ALARM = 0x5A03;		// запустить тревогу
        public const int CMDALLOWLINE = 0x5A04;		// разрешить работу текущего шлейфа
        public const int CMDDENYLINE = 0x5A05;		// запретить работу текущего шлейфа
        public const int CMDOUTPUTENABLE = 0x5A06;		// включить реле в состояние ПОЖАР-2
        public const int CMDOUTPUTDISABLE = 0x5A07;		// выключить реле ПОЖАР-2
        public const int CMDREMOTECNTR = 0x5A08;		// удаленное управление
        public const int CMDWRLINE = 0x5A09;		// запись в шлейф
        public const int CMDWRCENT = 0x5A0A;		// запись в прибор
        /// <summary>
        /// Codes 0x5A0B to 0x5A0F have no counterpart in FS5100Constants and apply only to this
        /// panel.
        /// </summary>
        public const int CMDSUPRESSOUTPUTS = 0x5A0B;		// супрессия контрольных выходов
        public const int CMDRESTOREOUTPUTS = 0x5A0C;		// восстановление контрольных выходов
        public const int CMDFIRE2TO1 = 0x5A0D;		// перевод шлейфов из состояния Пожар 2 в состояние Пожар 1
        public const int CMDWRTEXTLINE = 0x5A0E;		// запись текстового сообщения в шлейф
        public const int CMDWRMODE = 0x5A0F;		// запись в прибор текущего режима функционирования
        public const int CMDREADARCH = 0x5A10;		// читать запись в архиве
        public const int CMD_READ_FIRECOUNTER = 0x5A11;		// читать счетчик сбросов ложных пожаров
        public const int CMD_DEL_ARCHIVE = 0x5A12;		// очистить архив
        public const int CMD_READ_CLOCK = 0x5A20;		// читать часы
        public const int CMD_WRITE_CLOCK = 0x5A21;		// записать дату и время
        public const int CMD_WRITE_CLOCKCONST = 0x5A22;		// записать дату и время в константу

        public const int CMDREADLINE = 0x5A30;		// читать шлейф
        public const int CMDREADCENTR = 0x5A31;		// читать прибор
        public const int CMDREADLINESINTEST = 0x5A32;		// читать шлейфы в тесте
        public const int CMDREADDISABLEDLINES = 0x5A33;		// читать запрещенные шлейфы
        public const int CMDREADDISABLEDOUTPS = 0x5A34;		// читать запрещенные выходы
        public const int CMDREADADDONS = 0x5A35;		// читать дополнительные устройства
        public const int CMDREADLINESINFIRE1 = 0x5A36;		// читать шлейфы в состоянии ПОЖАР-1
        public const int CMDREADLINESINFIRE2 = 0x5A37;		// читать шлейфы в состоянии ПОЖАР-2
        public const int CMDREADFAULTS = 0x5A38;		// читать неисправности
        public const int CMDREADLINESSTATES = 0x5A39;		// читать состояния шлейфов
        public const int CMDREADCONTOUTPUTSSTA = 0x5A3A;		// читать состояние контрольных выходов
        public const int CMDREADSEQLINESINFIRE = 0x5A3B;		// читать последовательность пожаров
        /// <summary>
        /// Text message and mode reads, 0x5A3C and 0x5A3D, are defined only for this panel.
        /// </summary>
        public const int CMDREADTEXTLINE = 0x5A3C;		// читать текстовое сообщение
        public const int CMDREADMODE = 0x5A3D;		// читать текущий режим функционирования

        public const int CMDWRTELEPHONE    = 0x5A40;		// записать номер телефона
        public const int CMDREADTELEPHONE  = 0x5A41;		// читать номер телефона

        /// <summary>
        /// Low byte 0xFF matches the 5100 configuration write; only the high byte differs.
        /// </summary>
        public const int CMDWRSYSDEF = 0x5AFF;	// записать в прибор текущую конфиругацию (CMDWRSYSDEF)
    };
}
