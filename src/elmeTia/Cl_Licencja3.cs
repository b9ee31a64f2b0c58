using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>
    /// Licencja programu dla podmiotu. Plik licencji (zaszyfrowany, odczytywany przez
    /// Cl_Wspolna.DeszyfrujPlik) leży obok programu pod nazwą &lt;program&gt;.lic i po odszyfrowaniu
    /// zawiera wiersze klucz=wartość: Program, NIP, Firma, WaznaDo (rrrr-mm-dd).
    /// </summary>
    class Cl_Licencja3
    {
        /// <summary>Licencja prawidłowa.</summary>
        public const int LicencjaOK = 0;
        /// <summary>Brak pliku licencji.</summary>
        public const int BrakPliku = 1;
        /// <summary>Pliku nie da się odczytać lub brak w nim wymaganych danych.</summary>
        public const int BladPliku = 2;
        /// <summary>Licencja dla innego programu.</summary>
        public const int InnyProgram = 3;
        /// <summary>Licencja dla innego podmiotu (NIP podmiotu w bazie jest inny).</summary>
        public const int InnyPodmiot = 4;
        /// <summary>Licencja wygasła.</summary>
        public const int Wygasla = 5;

        private string vrcProgram;

        public string NazwaFirmy { get; private set; }
        public string NIP { get; private set; }

        public Cl_Licencja3(string vrpProgram)
        {
            vrcProgram = vrpProgram;
        }

        /// <summary>
        /// Ścieżka pliku licencji, który czyta Weryfikacja.
        /// </summary>
        public string PlikLicencji
        {
            get { return Path.Combine(Cl_Wspolna.SciezkaPobierz(), vrcProgram + ".lic"); }
        }

        /// <summary>
        /// Sprawdza plik licencji programu dla podmiotu bieżącej bazy (Cl_Wspolna.vrsCiagPolaczenia).
        /// </summary>
        /// <returns>0 (LicencjaOK), gdy licencja jest ważna; wtedy NazwaFirmy i NIP są wypełnione. Inaczej kod błędu.</returns>
        public int Weryfikacja()
        {
            return Sprawdz(PlikLicencji);
        }

        private int Sprawdz(string vrpPlik)
        {
            NazwaFirmy = null;
            NIP = null;

            if (!File.Exists(vrpPlik))
            {
                return BrakPliku;
            }

            Dictionary<string, string> vrtDane = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                foreach (string vrdWiersz in Cl_Wspolna.DeszyfrujPlik(vrpPlik).Split('\n'))
                {
                    int vrtZnak = vrdWiersz.IndexOf('=');
                    if (vrtZnak > 0)
                    {
                        vrtDane[vrdWiersz.Substring(0, vrtZnak).Trim()] = vrdWiersz.Substring(vrtZnak + 1).Trim();
                    }
                }
            }
            catch (Exception)
            {
                return BladPliku;
            }

            DateTime vrtWaznaDo;
            if (!vrtDane.ContainsKey("Program") || !vrtDane.ContainsKey("NIP") || !vrtDane.ContainsKey("Firma")
                || !vrtDane.ContainsKey("WaznaDo")
                || !DateTime.TryParseExact(vrtDane["WaznaDo"], "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out vrtWaznaDo))
            {
                return BladPliku;
            }

            if (vrtDane["Program"] != vrcProgram)
            {
                return InnyProgram;
            }

            if (Cyfry(vrtDane["NIP"]) == "" || Cyfry(vrtDane["NIP"]) != Cyfry(NipPodmiotu()))
            {
                return InnyPodmiot;
            }

            if (vrtWaznaDo < DateTime.Today)
            {
                return Wygasla;
            }

            NazwaFirmy = vrtDane["Firma"];
            NIP = vrtDane["NIP"];

            return LicencjaOK;
        }

        /// <summary>
        /// NIP podmiotu z bazy danych (adres firmy w adr__Ewid, typ adresu 2).
        /// </summary>
        private static string NipPodmiotu()
        {
            using (SqlConnection vrtPolaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
            using (SqlCommand vrtPolecenie = new SqlCommand("SELECT adr_NIP FROM adr__Ewid WHERE adr_TypAdresu = @typ", vrtPolaczenie))
            {
                vrtPolecenie.Parameters.AddWithValue("@typ", 2);
                vrtPolaczenie.Open();
                return Convert.ToString(vrtPolecenie.ExecuteScalar());
            }
        }

        private static string Cyfry(string vrpTekst)
        {
            System.Text.StringBuilder vrtWynik = new System.Text.StringBuilder();
            foreach (char vrdZnak in vrpTekst ?? "")
            {
                if (char.IsDigit(vrdZnak))
                {
                    vrtWynik.Append(vrdZnak);
                }
            }
            return vrtWynik.ToString();
        }

        /// <summary>
        /// Pozwala wybrać plik licencji i kopiuje go tam, skąd czyta go Weryfikacja.
        /// </summary>
        /// <param name="vrpSprawdz">Sprawdzić wybrany plik przed przyjęciem (program zawsze sprawdza: nieprawidłowy nie zastępuje obecnego).</param>
        /// <param name="vrpKomunikat">Poinformować użytkownika o wczytaniu pliku.</param>
        public void ZmienPlikLicencji(bool vrpSprawdz, bool vrpKomunikat)
        {
            OpenFileDialog vrtOkno = new OpenFileDialog();
            vrtOkno.Filter = "Plik licencji (*.lic)|*.lic|Wszystkie pliki (*.*)|*.*";

            if (vrtOkno.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            int vrtWynik = Sprawdz(vrtOkno.FileName);
            if (vrtWynik != LicencjaOK)
            {
                Cl_Wspolna.Blad("Wybrany plik nie jest prawidłową licencją programu dla tego podmiotu (kod " + vrtWynik + ").");
                return;
            }

            File.Copy(vrtOkno.FileName, PlikLicencji, true);

            if (vrpKomunikat)
            {
                Cl_Wspolna.Komunikat("Wczytano plik licencji.");
            }
        }
    }
}
