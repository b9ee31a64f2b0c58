using System.Configuration;

namespace KomunikacjaZEDI.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Ciąg połączenia z bazą podmiotu. Czytany wprost z sekcji connectionStrings, bo dostawca
        /// ustawień Mono jej nie czyta.
        /// </summary>
        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.ConnectionString)]
        public string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["KomunikacjaZEDI.Properties.Settings.ConnectionString"].ConnectionString; }
        }

        /// <summary>
        /// Uruchomienie programu tylko w celu wyboru podmiotu.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("False")]
        public bool Start
        {
            get { return (bool)this["Start"]; }
        }
    }
}
