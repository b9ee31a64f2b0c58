/*
 * Holds the program-wide static state (program identity, operator, connection, parameters) and the
 * shared helpers that every form calls: DevExpress message boxes captioned with vrsProgramNazwa,
 * export or print preview of a grid, modal launchers for the start and connection forms, reading a
 * TripleDES-encrypted file, and switching protection of the config file's connectionStrings
 * section. The fields have no synchronisation and are read at call time, so vrsPliki,
 * vrsPlikConfig and vrsCiagPolaczenia must be set before WybierzPodmiot opens Frm_Start2.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;

namespace elmeTia
{
    /// <summary>
    /// Zmienne oraz metody wspólne dla projektu.
    /// </summary>
    static class Cl_Wspolna
    {
        // Informacje o programie
        public static string vrsProgramNazwa = "inDodatki - Komunikacja z EDI (zakupy)";
        /// <summary>
        /// Nazwa programu używana do sprawdzenia licencji.
        /// </summary>
        public static string vrsProgramNazwaLicencja = "inDodatkiKomunikacjaZEDIZakupy";
        public static int vrsProgramId = 20;

        // Informacje o operatorze
        public static int vrsUzytkownikId = 1;
        public static string vrsUzytkownikNazwa = "";
        public static string vrsUzytkownikHaslo = "";
        public static string vrsUzytkownikNazwaSub = "";
        public static string vrsUzytkownikHasloSub = "";
        public static byte? vrsUzytkownikTyp = 1;

        // Informacje o podlączeniu
        public static string vrsWersja = "1.2.0"; // Wersja wymagana w bazie

        // Pliki wchodzące w skład skryptu tworzonego bazę danych
        public static List<string> vrsPliki = new List<string>(new string[] {"WariantyS.sql", "KomunikacjaZEDIS.sql", 
            "ParametrS.sql", "KomunikacjaZEDIInsertyS.sql"});
        /// <summary>
        /// WybierzPodmiot passes this file name to Frm_Start2, while SzyfrujCiagPol opens the
        /// configuration through Application.ExecutablePath instead.
        /// </summary>
        public static string vrsPlikConfig = "inDodatki - Komunikacja z EDI (zakupy).exe.config"; // Nazwa pliku konfiguracji bazy

        /// <summary>
        /// Both stay null until assigned elsewhere, and vrsCiagPolaczenia is handed to Frm_Start2
        /// as it stands at that moment.
        /// </summary>
        public static Administracja.Cl_Parametr vrgParametr;
        public static string vrsCiagPolaczenia;

        public static bool vrsSfera = false;

        /// <summary>
        /// Metoda zwraca scieżkę do pliku wykonywalnego.
        /// </summary>
        /// <returns>Scieżka</returns>
        public static string SciezkaPobierz()
        {
            return Application.StartupPath;
        }

        /// <summary>
        /// Metoda wyświetla komunikat.
        /// </summary>
        /// <param name="vrpKomunikat">Treść komunikatu</param>
        public static void Komunikat(String vrpKomunikat)
        {
            XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Metoda wyświetla komunikat o błędzie.
        /// </summary>
        /// <param name="vrpKomunikat">Treść komunikatu</param>
        public static void Blad(String vrpKomunikat)
        {
            XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Metoda wyświetla komunikat ostrzegawczy.
        /// </summary>
        /// <param name="vrpKomunikat">Treść komunikatu</param>
        public static void Ostrzezenie(String vrpKomunikat)
        {
            XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Metoda przyjmujący komunikat pytający w parametrze (domyślna ikona: Question, domyślny typ: YesNo).
        /// </summary>
        /// <param name="vrpKomunikat">Komunikat</param>
        /// <returns>True/False (Tak/Nie)</returns>
        public static bool Pytanie(String vrpKomunikat)
        {
            // Delegates with the Question icon, so both overloads share one Yes/No decision.
            return Pytanie(vrpKomunikat, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Metoda przyjmujący komunikat pytający w parametrze.
        /// </summary>
        /// <param name="vrpKomunikat">Komunikat</param>
        /// <param name="vrpIkona">Ikona kominkatu</param>
        /// <returns>True/False (Tak/Nie)</returns>
        public static bool Pytanie(String vrpKomunikat, MessageBoxIcon vrpIkona)
        {
            DialogResult vlWynik;
            vlWynik = XtraMessageBox.Show(vrpKomunikat, vrsProgramNazwa, MessageBoxButtons.YesNo, vrpIkona);
            // Only Yes maps to true, so any other dialog result counts as No.
            if(vlWynik == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Metoda eksportuje dane GridControl do formatu CSV lub wyświetla je w formacie wydruku.
        /// </summary>
        /// <param name="vrpGrid">Element GridControl zawierający dane do eksportu lub wydruku.</param>
        /// <param name="vrpWydruk">True/False (Wydruk/Eksport)</param>
        public static void Eksport(GridControl vrpGrid, bool vrpWydruk)
        {
            // Printing opens only the preview, and the user prints from there.
            if(vrpWydruk)
            {
                // Wydruk
                vrpGrid.ShowPrintPreview();
            }
            else
            {
                SaveFileDialog vlPlikOkno = new SaveFileDialog();
                vlPlikOkno.Filter = "Pliki CSV(*.csv)|*.csv|Wszystkie pliki(*.*)|*.*";
                // With no overwrite prompt, choosing an existing file replaces its contents
                // without confirmation.
                vlPlikOkno.OverwritePrompt = false;
                vlPlikOkno.ShowDialog();
                String vlPlik = vlPlikOkno.FileName;

                // A cancelled dialog leaves FileName empty, so nothing is exported and no message
                // appears.
                if(vlPlik.Length > 0)
                {
                    try
                    {
                        // Cells are separated by semicolons, so a grid with columns A and B gives
                        // lines like "1;2".
                        TextExportOptions vlEksportOpcje = new TextExportOptions(";");
                        vrpGrid.ExportToText(vlPlik, vlEksportOpcje);
                        Komunikat("Eksport do pliku: " + vlPlik + " zakończył się powodzeniem.");
                    }
                    catch
                    {
                        // Any exception from the export ends in this single generic message, so
                        // the cause is not shown.
                        Komunikat("Eksport nie powiódł się.");
                    }
                }
            }
        }

        /// <summary>
        /// Metoda uruchamiająca okno wyboru podmiotu.
        /// </summary>
        /// <param name="vrpStart">Informacja, czy jest to pierwsze logowanie do programu.
        /// (Dane operatora wymagane do zalogowania do bazy to tylko wtedy, gdy jest to restart programu).</param>
        /// <param name="vrpRestartProgramu">Informacja, czy element nadrzędny(wywołujący) znajduje się w oknie głównym programu.</param>
        public static void WybierzPodmiot(bool vrpStart, bool vrpRestartProgramu)
        {
            // The two-argument overload always chooses InsertSystem.Subiekt.
            WybierzPodmiot(vrpStart, vrpRestartProgramu, InsertSystem.Subiekt);
        }

        public static void WybierzPodmiot(bool vrpStart, bool vrpRestartProgramu, InsertSystem vrpSystem)
        {
            // ShowDialog is modal, so the caller waits until the start form closes.
            Frm_Start2 vlStart = new Frm_Start2(vrsPliki, vrsPlikConfig, vrpStart, vrsCiagPolaczenia, vrpRestartProgramu, vrpSystem);
            vlStart.ShowDialog();
        }

        /// <summary>
        /// Metoda wczytująca licencje dla podmiotów subiekta.
        /// </summary>
        public static void WczytajPodmiotLicencje()
        {
            Frm_Podlaczenie vlLicencja = new Frm_Podlaczenie();
            vlLicencja.ShowDialog();
        }

        /// <summary>
        /// Reads the whole file into memory, decrypts it and returns the text decoded with Windows
        /// code page 1250; a file encrypted with a different key, IV or mode fails during reading.
        /// </summary>
        public static string DeszyfrujPlik(string vrpPlikWej)
        {
            // Ustawienia szyfrowania
            System.Security.Cryptography.TripleDESCryptoServiceProvider TDES = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            // A 192-bit key means the array below must hold exactly 24 bytes, and the 8-byte IV
            // matches the 64-bit TripleDES block size.
            TDES.KeySize = 192;

            byte[] klucz = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
            TDES.Key = klucz;
            byte[] wektor = { 1, 2, 3, 4, 5, 6, 7, 8 };
            TDES.IV = wektor;

            // Opening with FileMode.Open throws when the file is missing, and that exception
            // reaches the caller.
            System.IO.FileStream input = new System.IO.FileStream(vrpPlikWej, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            System.Security.Cryptography.CryptoStream aesDecryptor = new System.Security.Cryptography.CryptoStream(input,
                    TDES.CreateDecryptor(TDES.Key, TDES.IV), System.Security.Cryptography.CryptoStreamMode.Read);
            
            // The decryptor uses the provider's default CBC mode with PKCS7 padding, so the input
            // length must be a multiple of 8 bytes.
            System.IO.StreamReader decryptedStream = new System.IO.StreamReader(aesDecryptor, Encoding.GetEncoding(1250));

            String plainText = decryptedStream.ReadToEnd();

            // The streams are closed from the reader down to the file stream, so every layer is
            // released.
            aesDecryptor.Flush(); input.Flush();
            decryptedStream.Close(); aesDecryptor.Close(); input.Close();

            return plainText;
        }

        /// <summary>
        /// Switches Windows DPAPI protection of the connectionStrings section in the executable's
        /// config, saving only when the state changes: protected with false unprotects, unprotected
        /// with true protects, and a section already in the requested state stays untouched.
        /// </summary>
        public static void SzyfrujCiagPol(bool vrpSzyfruj)
        {
            try
            {
                // Wyłączenie/włączenie szyfrowania ciągów połączenia.
                System.Configuration.Configuration konfiguracja = System.Configuration.ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                var sekcja = konfiguracja.GetSection("connectionStrings") as System.Configuration.ConnectionStringsSection;
                // If the config has no connectionStrings section, sekcja is null, and the
                // resulting exception passes through the catch to the caller.
                if(sekcja.SectionInformation.IsProtected && !vrpSzyfruj)
                {
                    sekcja.SectionInformation.UnprotectSection();
                    konfiguracja.Save();
                }
                else if(!sekcja.SectionInformation.IsProtected)
                {
                    if(vrpSzyfruj)
                    {
                        // DataProtectionConfigurationProvider ties the encrypted section to the
                        // machine or user that protected it, so the saved file may not decrypt on
                        // another computer.
                        sekcja.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                        konfiguracja.Save();
                    }
                }
            }
            catch(Exception vle)
            {
                throw vle;
            }
        }
    }
}
