namespace MIRINIA.Constants
{
    /// <summary>
    /// Command codes for this panel share the high byte 0x55, except the connect and address
    /// commands, which both panels use with the same values.
    /// </summary>
    public class FS5100Constants
    {
        // известные константы для MIRINIA-5100
        public const byte MIRINIA5100_DEV_TYPE = 1;		// тип устройства для MIRINIA-5100
        public const int  MAX_LINES_5100 = 8;		// максимальное количество шлейфов у MIRINIA-5100
        /// <summary>
        /// Limit on archive records; read requests use indices from MIN_ARCH_5100 upward, so keep
        /// both bounds in step when changing either.
        /// </summary>
        public const int  MAX_ARCH_5100 = 82;		// максимальное количество записей в архиве у MIRINIA-5100
        public const int  MIN_ARCH_5100 = 0;		// минимальный индекс записи в архиве у MIRINIA-5100

        /// <summary>
        /// Device numbers above this value are beyond the four decimal digits the limit allows,
        /// e.g. 9999 is the highest.
        /// </summary>
        public const int MAX_DEVNUM = 9999;		// максимальный номер прибора

        /// <summary>
        /// Same value as in FS5200Constants, so a connection can be opened before the panel model
        /// is known.
        /// </summary>
        public const int CMDCOMMON = 0x433F;		// команда установки соединения с прибором
        public const int CMDNEWID = 0x434E;		// команда установки адреса прибора в сети

        public const int CMDZEROLINE = 0x5501;		// команда обнуления текущего шлейфа
        public const int CMD_STOP_ALARM = 0x5502;		// остановить тревогу
        public const int CMD_START_ALARM = 0x5503;		// запустить тревогу
        public const int CMDALLOWLINE = 0x5504;		// разрешить работу текущего шлейфа
        public const int CMDDENYLINE = 0x5505;		// запретить работу текущего шлейфа
        public const int CMDOUTPUTENABLE = 0x5506;		// включить реле в состояние ПОЖАР-2
        public const int CMDOUTPUTDISABLE = 0x5507;		// выключить реле ПОЖАР-2
        public const int CMDREMOTECNTR = 0x5508;		// удаленное управление
        public const int CMDWRLINE = 0x5509;		// запись в шлейф
        public const int CMDWRCENT = 0x550A;		// запись в прибор
        /// <summary>
        /// The low byte of each code groups commands: 0x0n for actions, 0x1n for the archive, 0x2n
        /// for the clock, 0x3n for reads, 0x4n for phone numbers.
        /// </summary>
        public const int CMDREADARCH = 0x5510;		// читать запись в архиве
        public const int CMD_READ_FIRECOUNTER = 0x5511;		// читать счетчик сбросов ложных пожаров
        public const int CMD_DEL_ARCHIVE = 0x5512;		// очистить архив
        public const int CMD_READ_CLOCK = 0x5520;		// читать часы
        public const int CMD_WRITE_CLOCK = 0x5521;		// записать дату и время
        public const int CMD_WRITE_CLOCKCONST = 0x5522;		// записать дату и время в константу

        public const int CMDREADLINE = 0x5530;		// читать шлейф
        public const int CMDREADCENTR = 0x5531;		// читать прибор
        public const int CMDREADLINESINTEST = 0x5532;		// читать шлейфы в тесте
        public const int CMDREADDISABLEDLINES = 0x5533;		// читать запрещенные шлейфы
        public const int CMDREADDISABLEDOUTPS = 0x5534;		// читать запрещенные выходы
        public const int CMDREADADDONS = 0x5535;		// читать дополнительные устройства
        public const int CMDREADLINESINFIRE1 = 0x5536;		// читать шлейфы в состоянии ПОЖАР-1
        public const int CMDREADLINESINFIRE2 = 0x5537;		// читать шлейфы в состоянии ПОЖАР-2
        public const int CMDREADFAULTS = 0x5538;		// читать неисправности
        public const int CMDREADLINESSTATES = 0x5539;		// читать состояния шлейфов
        public const int CMDREADCONTOUTPUTSSTA = 0x553A;		// читать состояние контрольных выходов
        public const int CMDREADSEQLINESINFIRE = 0x553B;		// читать последовательность пожаров

        public const int CMDWRTELEPHONE    = 0x5540;		// записать номер телефона
        public const int CMDREADTELEPHONE  = 0x5541;		// читать номер телефона

        /// <summary>
        /// Low byte 0xFF sits apart from the grouped ranges; this code writes the whole
        /// configuration.
        /// </summary>
        public const int CMDWRSYSDEF = 0x55FF;	// записать в прибор текущую конфиругацию (CMDWRSYSDEF)
    };
}
