/*
 * The fields start from the given connection string, and every string built later copies it first,
 * so settings the dialog does not show are kept. The database list is loaded on Load and again on
 * Pobierz, each time through a connection with no database set. OK builds the full string, reads
 * the program version, and runs the scripts only when that version differs or cannot be read. Only
 * then does it save the string to the config file and to Cl_Wspolna.vrsCiagPolaczenia and set the
 * dialog result. PrzyciskiOKAnuluj is also used by Frm_Logowanie.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>
    /// Wybór podmiotu: serwer, login SQL, hasło i baza danych na tym serwerze. Po zatwierdzeniu
    /// uzupełnia strukturę bazy skryptami programu (gdy wersja w bazie jest inna niż
    /// Cl_Wspolna.vrsWersja), zapisuje ciąg połączenia w pliku konfiguracji i w razie potrzeby
    /// uruchamia program ponownie.
    /// </summary>
    class Frm_Start2 : Form
    {
        /// <summary>
        /// This follows the key under which Properties.Settings stores its ConnectionString
        /// setting, so the saved value is what Properties.Settings.Default.ConnectionString reads
        /// after a restart.
        /// </summary>
        private const string vrcNazwaPolaczenia = "KomunikacjaZEDI.Properties.Settings.ConnectionString";

        private List<string> vrcPliki;
        private string vrcPlikConfig;
        private bool vrcStart;
        private bool vrcRestart;
        /// <summary>
        /// Holds the starting connection string; Ciag uses it as the template, and PobierzBazy uses
        /// it to preselect the database.
        /// </summary>
        private SqlConnectionStringBuilder vrcCiag;

        private TextBox txtSerwer;
        private TextBox txtLogin;
        private TextBox txtHaslo;
        private ComboBox cmbBaza;

        /// <param name="vrpPliki">Skrypty programu (obok pliku wykonywalnego), wykonywane w podanej kolejności.</param>
        /// <param name="vrpPlikConfig">Plik konfiguracji (obok pliku wykonywalnego) z ciągiem połączenia.</param>
        /// <param name="vrpStart">Pierwsze uruchomienie (tylko wybór podmiotu): program nie jest uruchamiany ponownie.</param>
        /// <param name="vrpCiagPolaczenia">Bieżący ciąg połączenia (wypełnia pola okna).</param>
        /// <param name="vrpRestart">Uruchomić program ponownie po zapisaniu.</param>
        /// <param name="vrpSystem">System InsERT, którego bazę się wybiera.</param>
        public Frm_Start2(List<string> vrpPliki, string vrpPlikConfig, bool vrpStart, string vrpCiagPolaczenia, bool vrpRestart, InsertSystem vrpSystem)
        {
            vrcPliki = vrpPliki;
            vrcPlikConfig = vrpPlikConfig;
            vrcStart = vrpStart;
            vrcRestart = vrpRestart;
            // A null string becomes empty, so the builder starts with no settings and the fields
            // start blank.
            vrcCiag = new SqlConnectionStringBuilder(vrpCiagPolaczenia ?? "");

            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(340, 190);
            this.Text = "Wybór podmiotu (" + vrpSystem + ") - " + Cl_Wspolna.vrsProgramNazwa;

            txtSerwer = Pole("Serwer:", "txtSerwer", 12, vrcCiag.DataSource);
            txtLogin = Pole("Login SQL:", "txtLogin", 42, vrcCiag.UserID);
            txtHaslo = Pole("Hasło:", "txtHaslo", 72, vrcCiag.Password);
            txtHaslo.UseSystemPasswordChar = true;

            Label lblBaza = new Label();
            lblBaza.Text = "Baza danych:";
            lblBaza.SetBounds(12, 105, 90, 20);
            this.Controls.Add(lblBaza);

            cmbBaza = new ComboBox();
            cmbBaza.Name = "cmbBaza";
            cmbBaza.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBaza.SetBounds(105, 102, 148, 21);
            this.Controls.Add(cmbBaza);

            Button btnBazy = new Button();
            btnBazy.Name = "btnBazy";
            btnBazy.Text = "Pobierz";
            btnBazy.SetBounds(258, 101, 70, 23);
            btnBazy.Click += delegate { PobierzBazy(); };
            this.Controls.Add(btnBazy);

            PrzyciskiOKAnuluj(this, 172, 152, btnOK_Click);

            // The first listing uses the server and login from the starting string; if it fails, a
            // message is shown and the list stays empty.
            this.Load += delegate { PobierzBazy(); };
        }

        /// <summary>
        /// Przyciski "OK" (vrpOK; przycisk domyślny okna) i "Anuluj" (zamyka okno) obok siebie od punktu (vrpX, vrpY).
        /// </summary>
        internal static void PrzyciskiOKAnuluj(Form vrpOkno, int vrpX, int vrpY, EventHandler vrpOK)
        {
            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.SetBounds(vrpX, vrpY, 75, 25);
            btnOK.Click += vrpOK;
            vrpOkno.Controls.Add(btnOK);
            // AcceptButton makes Enter click OK, and the OK handler itself decides whether the
            // dialog closes.
            vrpOkno.AcceptButton = btnOK;

            Button btnAnuluj = new Button();
            btnAnuluj.Name = "btnAnuluj";
            btnAnuluj.Text = "Anuluj";
            // The Cancel button sits 81 pixels to the right: the 75-pixel button width plus a
            // 6-pixel gap.
            btnAnuluj.SetBounds(vrpX + 81, vrpY, 75, 25);
            btnAnuluj.DialogResult = DialogResult.Cancel;
            vrpOkno.Controls.Add(btnAnuluj);
            vrpOkno.CancelButton = btnAnuluj;
        }

        private TextBox Pole(string vrpEtykieta, string vrpNazwa, int vrpY, string vrpWartosc)
        {
            Label vrtEtykieta = new Label();
            vrtEtykieta.Text = vrpEtykieta;
            vrtEtykieta.SetBounds(12, vrpY + 3, 90, 20);
            this.Controls.Add(vrtEtykieta);

            TextBox vrtPole = new TextBox();
            vrtPole.Name = vrpNazwa;
            vrtPole.Text = vrpWartosc;
            vrtPole.SetBounds(105, vrpY, 223, 20);
            this.Controls.Add(vrtPole);
            return vrtPole;
        }

        /// <summary>
        /// Ciąg połączenia z pól okna (pozostałe ustawienia z bieżącego ciągu).
        /// </summary>
        private SqlConnectionStringBuilder Ciag(string vrpBaza)
        {
            // Copying vrcCiag keeps every other setting of the starting string.
            SqlConnectionStringBuilder vrtCiag = new SqlConnectionStringBuilder(vrcCiag.ConnectionString);
            // Only the server name is trimmed; the login and password are used exactly as typed.
            vrtCiag.DataSource = txtSerwer.Text.Trim();
            vrtCiag.UserID = txtLogin.Text;
            vrtCiag.Password = txtHaslo.Text;
            if (vrpBaza == null)
            {
                // Removing the database lets the listing connect even when the starting database
                // does not exist on the server now typed in.
                vrtCiag.Remove("Initial Catalog");
            }
            else
            {
                vrtCiag.InitialCatalog = vrpBaza;
            }
            return vrtCiag;
        }

        /// <summary>
        /// Wypełnia listę baz danych serwera (bez baz systemowych), z bieżącą zaznaczoną.
        /// </summary>
        private void PobierzBazy()
        {
            // Clearing first means a failed connection leaves an empty list rather than the
            // previous server's databases.
            cmbBaza.Items.Clear();
            try
            {
                using (SqlConnection vrtPolaczenie = new SqlConnection(Ciag(null).ConnectionString))
                using (SqlCommand vrtPolecenie = new SqlCommand("SELECT name FROM sys.databases ORDER BY name", vrtPolaczenie))
                {
                    vrtPolaczenie.Open();
                    using (SqlDataReader vrtCzytnik = vrtPolecenie.ExecuteReader())
                    {
                        while (vrtCzytnik.Read())
                        {
                            string vrtNazwa = vrtCzytnik.GetString(0);
                            // Lowercasing makes the system-database filter case-insensitive, so
                            // "Master" is skipped just like "master".
                            if (Array.IndexOf(new string[] { "master", "tempdb", "model", "msdb" }, vrtNazwa.ToLowerInvariant()) < 0)
                            {
                                cmbBaza.Items.Add(vrtNazwa);
                            }
                        }
                    }
                }
                // If the starting database is not listed, nothing is selected, and the user must
                // pick a database before OK.
                cmbBaza.SelectedItem = vrcCiag.InitialCatalog;
            }
            catch (Exception exc)
            {
                Cl_Wspolna.Blad(exc.Message);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbBaza.SelectedItem == null)
            {
                Cl_Wspolna.Blad("Wybierz bazę danych.");
                return;
            }

            try
            {
                string vrtCiag = Ciag(cmbBaza.SelectedItem.ToString()).ConnectionString;

                // A missing table or row gives null here, which differs from any non-null
                // vrsWersja and so counts as a mismatch.
                if (WersjaBazy(vrtCiag) != Cl_Wspolna.vrsWersja)
                {
                    Cl_Polecenie vrtPolecenie = new Cl_Polecenie(vrtCiag);
                    foreach (string vrdPlik in vrcPliki)
                    {
                        // Scripts run in vrcPliki order, each read from the program folder. An
                        // error in any script jumps to the catch, so the later scripts do not run
                        // and nothing is saved.
                        vrtPolecenie.Wykonaj(File.ReadAllText(Path.Combine(Cl_Wspolna.SciezkaPobierz(), vrdPlik)), CommandType.Text, false);
                    }
                }

                // Saving only after the scripts means the config never points to a database whose
                // update threw.
                ZapiszCiag(vrtCiag);
                Cl_Wspolna.vrsCiagPolaczenia = vrtCiag;

                this.DialogResult = DialogResult.OK;

                if (vrcRestart && !vrcStart)
                {
                    // Restart relaunches the process, which then reads the connection string saved
                    // to the file.
                    Application.Restart();
                }
            }
            catch (Exception exc)
            {
                Cl_Wspolna.Blad(exc.Message);
            }
        }

        /// <summary>
        /// Wersja struktury programu w bazie, null gdy jej brak (np. brak tabeli zzs_Wersja).
        /// </summary>
        private static string WersjaBazy(string vrpCiag)
        {
            try
            {
                using (SqlConnection vrtPolaczenie = new SqlConnection(vrpCiag))
                using (SqlCommand vrtPolecenie = new SqlCommand("SELECT wer_Wersja FROM zzs_Wersja WHERE wer_ProgramId = @ProgramId", vrtPolaczenie))
                {
                    vrtPolecenie.Parameters.AddWithValue("@ProgramId", Cl_Wspolna.vrsProgramId);
                    vrtPolaczenie.Open();
                    // The "as string" cast gives null for no row, for a NULL value and for a value
                    // of another type.
                    return vrtPolecenie.ExecuteScalar() as string;
                }
            }
            catch (SqlException)
            {
                // Only SqlException becomes null, so a failed connection also counts as no
                // version; any other exception reaches btnOK_Click.
                return null;
            }
        }

        /// <summary>
        /// Zapisuje ciąg połączenia w pliku konfiguracji przez ConfigurationManager, więc sekcja
        /// connectionStrings zostaje pod swoim dostawcą ochrony.
        /// </summary>
        private void ZapiszCiag(string vrpCiag)
        {
            ExeConfigurationFileMap vrtMapa = new ExeConfigurationFileMap();
            // The config file is resolved in the program folder returned by
            // Cl_Wspolna.SciezkaPobierz, not from the running process's own config path.
            vrtMapa.ExeConfigFilename = Path.Combine(Cl_Wspolna.SciezkaPobierz(), vrcPlikConfig);
            Configuration vrtKonfiguracja = ConfigurationManager.OpenMappedExeConfiguration(vrtMapa, ConfigurationUserLevel.None);

            ConnectionStringSettings vrtWpis = vrtKonfiguracja.ConnectionStrings.ConnectionStrings[vrcNazwaPolaczenia];
            // If the file has no such entry, one is added with the SqlClient provider; otherwise
            // only its connection string changes.
            if (vrtWpis == null)
            {
                vrtKonfiguracja.ConnectionStrings.ConnectionStrings.Add(new ConnectionStringSettings(vrcNazwaPolaczenia, vrpCiag, "System.Data.SqlClient"));
            }
            else
            {
                vrtWpis.ConnectionString = vrpCiag;
            }

            vrtKonfiguracja.Save(ConfigurationSaveMode.Modified);
            // RefreshSection makes the next ConfigurationManager read of connectionStrings load
            // the saved file instead of the cached section.
            ConfigurationManager.RefreshSection("connectionStrings");
        }
    }
}
