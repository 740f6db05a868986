namespace FSSettings {
    /// <summary>
    ///   Класс ресурса со строкой поиска;  и т.д.
    /// </summary>
    // Этот класс был создан автоматически с помощью StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FSSettings.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Тревога неисправности.
        /// </summary>
        internal static string _5100_00h {
            get {
                return ResourceManager.GetString("_5100_00h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключено от контроля, сост. HW.
        /// </summary>
        internal static string _5100_00h1IO {
            get {
                return ResourceManager.GetString("_5100_00h1IO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Исчез извещатель ПИ.
        /// </summary>
        internal static string _5100_01h {
            get {
                return ResourceManager.GetString("_5100_01h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Пожарная тревога 2.
        /// </summary>
        internal static string _5100_02h {
            get {
                return ResourceManager.GetString("_5100_02h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключено от контроля, сост. S1.
        /// </summary>
        internal static string _5100_02hIO {
            get {
                return ResourceManager.GetString("_5100_02hIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Пожарная тревога 1.
        /// </summary>
        internal static string _5100_03h {
            get {
                return ResourceManager.GetString("_5100_03h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключено от управления, сост. Z12.
        /// </summary>
        internal static string _5100_84h {
            get {
                return ResourceManager.GetString("_5100_84h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключено от управления, сост. Z11.
        /// </summary>
        internal static string _5100_85h {
            get {
                return ResourceManager.GetString("_5100_85h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключено от управления, состояние S2.
        /// </summary>
        internal static string _5100_85hIO {
            get {
                return ResourceManager.GetString("_5100_85hIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключение извещателей.
        /// </summary>
        internal static string _5100_86h {
            get {
                return ResourceManager.GetString("_5100_86h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Обрыв ШС2.
        /// </summary>
        internal static string _5100_h03 {
            get {
                return ResourceManager.GetString("_5100_h03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Обрыв ШС1.
        /// </summary>
        internal static string _5100_h04 {
            get {
                return ResourceManager.GetString("_5100_h04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Короткое замыкание ШС2.
        /// </summary>
        internal static string _5100_h05 {
            get {
                return ResourceManager.GetString("_5100_h05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Обрыв линии 16-18 ключей.
        /// </summary>
        internal static string _5100_h08 {
            get {
                return ResourceManager.GetString("_5100_h08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в режим тест.
        /// </summary>
        internal static string _5100_h09 {
            get {
                return ResourceManager.GetString("_5100_h09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключено от контроля.
        /// </summary>
        internal static string _5100_hA {
            get {
                return ResourceManager.GetString("_5100_hA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключено от управления.
        /// </summary>
        internal static string _5100_hB {
            get {
                return ResourceManager.GetString("_5100_hB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Обрыв линии 8-11 ключей.
        /// </summary>
        internal static string _5100_hE {
            get {
                return ResourceManager.GetString("_5100_hE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выход из режима тест.
        /// </summary>
        internal static string _5100_hF {
            get {
                return ResourceManager.GetString("_5100_hF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в раздел Неисправность.
        /// </summary>
        internal static string EnterFaultCondition {
            get {
                return ResourceManager.GetString("EnterFaultCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в режим Отключение.
        /// </summary>
        internal static string EnteringDisabling {
            get {
                return ResourceManager.GetString("EnteringDisabling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в раздел ПОЖАР 1.
        /// </summary>
        internal static string EnteringFireСondition1 {
            get {
                return ResourceManager.GetString("EnteringFireСondition1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в раздел ПОЖАР 2.
        /// </summary>
        internal static string EnteringFireСondition2 {
            get {
                return ResourceManager.GetString("EnteringFireСondition2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в раздел Неисправность (Обрыв линии).
        /// </summary>
        internal static string EnteringInterruption {
            get {
                return ResourceManager.GetString("EnteringInterruption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в раздел ПОЖАР 1.
        /// </summary>
        internal static string EnteringPrefireСondition {
            get {
                return ResourceManager.GetString("EnteringPrefireСondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в раздел Неисправность (Исчез извещатель ПИ).
        /// </summary>
        internal static string EnteringRemovedFireDetector {
            get {
                return ResourceManager.GetString("EnteringRemovedFireDetector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в раздел Неисправность (Короткое замыкание).
        /// </summary>
        internal static string EnteringShortCircuitOrOverloading {
            get {
                return ResourceManager.GetString("EnteringShortCircuitOrOverloading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в тестовый режим.
        /// </summary>
        internal static string EnteringTestMode {
            get {
                return ResourceManager.GetString("EnteringTestMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выход из режима отключения.
        /// </summary>
        internal static string ExitDisabling {
            get {
                return ResourceManager.GetString("ExitDisabling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выход из режима неисправность.
        /// </summary>
        internal static string ExitFaultCondition {
            get {
                return ResourceManager.GetString("ExitFaultCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выход из раздела состояния Пожар.
        /// </summary>
        internal static string ExitFireCondition {
            get {
                return ResourceManager.GetString("ExitFireCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выход из раздела неисправность.
        /// </summary>
        internal static string ExitFromFaultCondition {
            get {
                return ResourceManager.GetString("ExitFromFaultCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выход из режима тест.
        /// </summary>
        internal static string ExitTestMode {
            get {
                return ResourceManager.GetString("ExitTestMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Переход в режим ОТКЛ.
        /// </summary>
        internal static string h01 {
            get {
                return ResourceManager.GetString("h01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выход из режима ОТКЛ.
        /// </summary>
        internal static string h04 {
            get {
                return ResourceManager.GetString("h04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Начало контроля состояния.
        /// </summary>
        internal static string h05 {
            get {
                return ResourceManager.GetString("h05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Окончание контроля состояния.
        /// </summary>
        internal static string h06 {
            get {
                return ResourceManager.GetString("h06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Обрыв ШС2.
        /// </summary>
        internal static string h07 {
            get {
                return ResourceManager.GetString("h07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Обрыв ШС1.
        /// </summary>
        internal static string h08 {
            get {
                return ResourceManager.GetString("h08", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Короткое замыкание ШС2.
        /// </summary>
        internal static string h09 {
            get {
                return ResourceManager.GetString("h09", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Короткое замыкание ШС1.
        /// </summary>
        internal static string h0A {
            get {
                return ResourceManager.GetString("h0A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Обрыв линии 16-18 ключей.
        /// </summary>
        internal static string h0B {
            get {
                return ResourceManager.GetString("h0B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Обрыв линии 8-11 ключей.
        /// </summary>
        internal static string h0C {
            get {
                return ResourceManager.GetString("h0C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Вход в режим тест.
        /// </summary>
        internal static string h0F {
            get {
                return ResourceManager.GetString("h0F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Выход из режима тест.
        /// </summary>
        internal static string h10 {
            get {
                return ResourceManager.GetString("h10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Внутренний отказ.
        /// </summary>
        internal static string h11 {
            get {
                return ResourceManager.GetString("h11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отключение линии.
        /// </summary>
        internal static string h12 {
            get {
                return ResourceManager.GetString("h12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Отказ блока управления.
        /// </summary>
        internal static string h13 {
            get {
                return ResourceManager.GetString("h13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Включение выхода S2.
        /// </summary>
        internal static string h14 {
            get {
                return ResourceManager.GetString("h14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Включение выхода S1.
        /// </summary>
        internal static string h15 {
            get {
                return ResourceManager.GetString("h15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Установка даты.
        /// </summary>
        internal static string h16 {
            get {
                return ResourceManager.GetString("h16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Установка времени.
        /// </summary>
        internal static string h17 {
            get {
                return ResourceManager.GetString("h17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Переход в оперативный режим.
        /// </summary>
        internal static string h18 {
            get {
                return ResourceManager.GetString("h18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Лампы.
        /// </summary>
        internal static string h19 {
            get {
                return ResourceManager.GetString("h19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Границы порогов.
        /// </summary>
        internal static string h1A {
            get {
                return ResourceManager.GetString("h1A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Ключи 8-18.
        /// </summary>
        internal static string h1B {
            get {
                return ResourceManager.GetString("h1B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Модем.
        /// </summary>
        internal static string h1C {
            get {
                return ResourceManager.GetString("h1C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Пуск.
        /// </summary>
        internal static string h1D {
            get {
                return ResourceManager.GetString("h1D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Конфигурирование.
        /// </summary>
        internal static string h1E {
            get {
                return ResourceManager.GetString("h1E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Состояние зоны.
        /// </summary>
        internal static string h1F {
            get {
                return ResourceManager.GetString("h1F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Чтение EEPROM.
        /// </summary>
        internal static string h20 {
            get {
                return ResourceManager.GetString("h20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Запись EEPROM.
        /// </summary>
        internal static string h21 {
            get {
                return ResourceManager.GetString("h21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Удаленная программа EEPROM.
        /// </summary>
        internal static string h22 {
            get {
                return ResourceManager.GetString("h22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Сброс.
        /// </summary>
        internal static string h23 {
            get {
                return ResourceManager.GetString("h23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Шлейф {0}: .
        /// </summary>
        internal static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, подобную Гранична линия, контрольовані виходи {0}: .
        /// </summary>
        internal static string MonitoredOutput {
            get {
                return ResourceManager.GetString("MonitoredOutput", resourceCulture);
            }
        }
    }
}
