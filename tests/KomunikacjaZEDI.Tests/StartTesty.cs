using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using elmeTia;
using Xunit;

namespace KomunikacjaZEDI.Tests
{
    /// <summary>
    /// The start (licence check, login), company selection and the licence rules, on a fresh demo database.
    /// No licence file exists anywhere: only the refusals can be tried.
    /// </summary>
    public class StartTesty : IDisposable
    {
        private readonly BazaDemo vrcBaza = new BazaDemo();

        public void Dispose()
        {
            vrcBaza.Dispose();
        }

        private static object Wartosc(string vrpCiag, string vrpSql)
        {
            using (SqlConnection vrtPolaczenie = new SqlConnection(vrpCiag))
            using (SqlCommand vrtPolecenie = new SqlCommand(vrpSql, vrtPolaczenie))
            {
                vrtPolaczenie.Open();
                return vrtPolecenie.ExecuteScalar();
            }
        }

        private static T Kontrolka<T>(Form vrpOkno, string vrpNazwa) where T : Control
        {
            return (T)Odpowiedzi.Kontrolki(vrpOkno).First(k => k.Name == vrpNazwa);
        }

        [Fact]
        public void Start_BezLicencji_ProgramSieKonczy()
        {
            Ui.Uruchom(() =>
            {
                Assert.Equal(Cl_Licencja3.BrakPliku, new Cl_Licencja3(Cl_Wspolna.vrsProgramNazwaLicencja).Weryfikacja());

                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi())
                {
                    Frm_Glowna vrtOkno = new Frm_Glowna();
                    vrtOkno.Show();
                    // Application.Exit posts a quit; letting it through keeps it from ending a later dialog.
                    Application.DoEvents();

                    Assert.True(vrtOkno.IsDisposed);
                    // No login window and no message: the refusal ends the program at once.
                    Assert.Empty(vrtOdpowiedzi.Teksty);
                }
            });
        }

        [Fact]
        public void Logowanie_ZleHasloOdrzucone_DobreUstawiaOperatora()
        {
            Ui.Uruchom(() =>
            {
                Cl_Wspolna.vrsUzytkownikId = 0;
                Cl_Wspolna.vrsUzytkownikNazwa = "";

                using (Frm_Logowanie vrtOkno = new Frm_Logowanie(true))
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(Odpowiedzi.Przycisk("OK")))
                {
                    vrtOkno.Show();
                    Assert.Equal("Szef", Kontrolka<ComboBox>(vrtOkno, "cmbOperator").Text);

                    Kontrolka<TextBox>(vrtOkno, "txtHaslo").Text = "zle";
                    Odpowiedzi.Nacisnij(vrtOkno, "OK");
                    Assert.Contains("Nieprawidłowe hasło.", vrtOdpowiedzi.Teksty.Single());
                    Assert.NotEqual(DialogResult.OK, vrtOkno.DialogResult);
                    Assert.Equal("", Cl_Wspolna.vrsUzytkownikNazwa);

                    Kontrolka<TextBox>(vrtOkno, "txtHaslo").Text = "demo";
                    Odpowiedzi.Nacisnij(vrtOkno, "OK");
                    Assert.Equal(DialogResult.OK, vrtOkno.DialogResult);
                    Assert.Equal(1, Cl_Wspolna.vrsUzytkownikId);
                    Assert.Equal("Szef", Cl_Wspolna.vrsUzytkownikNazwa);
                    Assert.Equal("demo", Cl_Wspolna.vrsUzytkownikHaslo);
                    Assert.Single(vrtOdpowiedzi.Teksty);
                }
            });
        }

        /// <summary>
        /// Picks a database and presses OK: the scripts run only when the version row differs, and the
        /// connection string lands in the config file, still under its protection provider.
        /// </summary>
        [Fact]
        public void WyborPodmiotu_SkryptyWedlugWersji_CiagZapisanyWKonfiguracji()
        {
            // A second database on the server, to be listed and chosen.
            File.Copy(Path.Combine(vrcBaza.Katalog, "Demo.db"), Path.Combine(vrcBaza.Katalog, "Inna.db"));
            string vrtConfig = Path.Combine(Srodowisko.NowyKatalog(), Cl_Wspolna.vrsPlikConfig);
            File.Copy(Path.Combine(Srodowisko.Repozytorium(), "src", "app.config"), vrtConfig);
            string vrtInna = new SqlConnectionStringBuilder(vrcBaza.CiagPolaczenia) { InitialCatalog = "Inna" }.ConnectionString;

            Action vrtWybierzInna = () => Ui.Uruchom(() =>
            {
                using (Frm_Start2 vrtOkno = new Frm_Start2(Cl_Wspolna.vrsPliki, vrtConfig, true, vrcBaza.CiagPolaczenia, true, InsertSystem.Subiekt))
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi())
                {
                    vrtOkno.Show();
                    ComboBox vrtBazy = Kontrolka<ComboBox>(vrtOkno, "cmbBaza");
                    Assert.Equal(new[] { "Demo", "Inna" }, vrtBazy.Items.Cast<string>());
                    Assert.Equal("Demo", vrtBazy.SelectedItem);
                    Assert.Equal("sa", Kontrolka<TextBox>(vrtOkno, "txtLogin").Text);

                    vrtBazy.SelectedItem = "Inna";
                    Odpowiedzi.Nacisnij(vrtOkno, "OK");
                    Assert.Equal(DialogResult.OK, vrtOkno.DialogResult);
                    Assert.Empty(vrtOdpowiedzi.Teksty);
                }
            });

            // No version row (a bare Subiekt database): the scripts make the add-on's tables.
            vrtWybierzInna();
            Assert.Equal(Cl_Wspolna.vrsWersja, Wartosc(vrtInna, "SELECT wer_Wersja FROM zzs_Wersja WHERE wer_ProgramId = 20"));
            Assert.Equal(16, Convert.ToInt32(Wartosc(vrtInna, "SELECT COUNT(*) FROM zzs_Parametr")));
            Assert.Equal(vrtInna, Cl_Wspolna.vrsCiagPolaczenia);
            string vrtTresc = File.ReadAllText(vrtConfig);
            Assert.Contains("configProtectionProvider=\"DataProtectionConfigurationProvider\"", vrtTresc);
            Assert.Contains("Initial Catalog=Inna", vrtTresc);

            // The same version: the scripts are not run again (a removed row stays removed).
            Wartosc(vrtInna, "DELETE FROM zzs_Parametr WHERE par_Symbol = 'KF'");
            vrtWybierzInna();
            Assert.Equal(15, Convert.ToInt32(Wartosc(vrtInna, "SELECT COUNT(*) FROM zzs_Parametr")));

            // Another version: they are run.
            Wartosc(vrtInna, "UPDATE zzs_Wersja SET wer_Wersja = '1.1.0' WHERE wer_ProgramId = 20");
            vrtWybierzInna();
            Assert.Equal(16, Convert.ToInt32(Wartosc(vrtInna, "SELECT COUNT(*) FROM zzs_Parametr")));
            Assert.Equal(Cl_Wspolna.vrsWersja, Wartosc(vrtInna, "SELECT wer_Wersja FROM zzs_Wersja WHERE wer_ProgramId = 20"));
        }

        [Fact]
        public void Licencja_PlikNieczytelny_Odrzucony()
        {
            Cl_Licencja3 vrtLicencja = new Cl_Licencja3(Cl_Wspolna.vrsProgramNazwaLicencja);
            // Not a licence: a few plain bytes in the licence's place.
            File.WriteAllText(vrtLicencja.PlikLicencji, "to nie jest licencja");
            try
            {
                Assert.Equal(Cl_Licencja3.BladPliku, vrtLicencja.Weryfikacja());
                Assert.Null(vrtLicencja.NazwaFirmy);
                Assert.Null(vrtLicencja.NIP);
            }
            finally
            {
                File.Delete(vrtLicencja.PlikLicencji);
            }
        }

        /// <summary>
        /// The company's licence window: a chosen file that is no licence is refused and not copied.
        /// </summary>
        [Fact]
        public void Podlaczenie_WczytaniePlikuNieLicencji_Odrzucone()
        {
            string vrtPlik = Path.Combine(Srodowisko.NowyKatalog(), "firma.lic");
            File.WriteAllText(vrtPlik, "to nie jest licencja");
            Cl_Licencja3 vrtLicencja = new Cl_Licencja3(Cl_Wspolna.vrsProgramNazwaLicencja);

            Ui.Uruchom(() =>
            {
                using (Frm_Podlaczenie vrtOkno = new Frm_Podlaczenie())
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(
                    f =>
                    {
                        // The file dialog: its file name box is the editable combo box.
                        Odpowiedzi.Kontrolki(f).OfType<ComboBox>().First(k => k.DropDownStyle == ComboBoxStyle.DropDown).Text = vrtPlik;
                        return Odpowiedzi.Nacisnij(f, "Open");
                    },
                    Odpowiedzi.Przycisk("OK")))
                {
                    vrtOkno.Show();
                    Assert.Equal("Brak pliku licencji.", Kontrolka<Label>(vrtOkno, "lblStan").Text);

                    Odpowiedzi.Nacisnij(vrtOkno, "Wczytaj plik licencji");

                    Assert.Equal(0, vrtOdpowiedzi.Pozostale);
                    Assert.Contains("nie jest prawidłową licencją", vrtOdpowiedzi.Teksty.Last());
                    Assert.False(File.Exists(vrtLicencja.PlikLicencji));
                    Assert.Equal("Brak pliku licencji.", Kontrolka<Label>(vrtOkno, "lblStan").Text);
                }
            });
        }
    }
}
