/*
 * Drives the invoice download, the order upload and the FTP folder picker in Settings through
 * their own controls, against one FTP server and one demo database shared by the whole class. Each
 * test's constructor points the FTP folder and local folder parameters at a fresh folder on the
 * server and a fresh local one, so a test sees only its own files. Files on the server side are
 * written and read directly on disk, under SerwerFtp.Katalog. Windows that come up during a job
 * are answered by steps built in Okna. Any window beyond those steps is closed and its text kept
 * in vrcNieoczekiwane, which every job helper asserts empty.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using KomunikacjaZEDI.Faktury;
using KomunikacjaZEDI.Ftp;
using KomunikacjaZEDI.Zamowienia;
using Xunit;

namespace KomunikacjaZEDI.Tests
{
    /// <summary>
    /// The FTP jobs against pyftpdlib: "Pobierz z ftp" (invoices), "Wyślij na ftp" (orders) and the
    /// FTP folder buttons in Settings. Each test gets its own folder on the server and a local one.
    /// </summary>
    public class FtpTesty : IClassFixture<FtpTesty.Serwery>
    {
        /// <summary>
        /// xUnit builds one Serwery for the whole class and disposes it after the last test. The
        /// database, the server and every parameter a test changes therefore outlive that test, so
        /// each test sets the switches it relies on (IPU, EPU) itself.
        /// </summary>
        public sealed class Serwery : IDisposable
        {
            public readonly BazaDemo Baza = new BazaDemo();
            public readonly SerwerFtp Ftp = new SerwerFtp();

            public Serwery()
            {
                // Runs once here; BrakParametrowFtp calls it again after deleting FTKF and FTKZ,
                // because the constructor's Ustaw calls need those rows back.
                Baza.ZalozDodatek();
            }

            public void Dispose()
            {
                // The FTP server is stopped before the database.
                Ftp.Dispose();
                Baza.Dispose();
            }
        }

        private readonly Serwery vrcSerwery;
        private readonly string vrcNaSerwerze;
        private readonly string vrcLokalny;
        private readonly string vrcAdresKatalogu;
        /// <summary>
        /// Texts of windows that no step expected, filled by the catch-all step of Okna and
        /// asserted empty after every job.
        /// </summary>
        private readonly List<string> vrcNieoczekiwane = new List<string>();

        public FtpTesty(Serwery vrpSerwery)
        {
            vrcSerwery = vrpSerwery;
            // Points the static connection string of BazaDemo at the fixture database; being
            // static, it is set again for every test before any module is built.
            BazaDemo.UstawCiagPolaczenia(vrpSerwery.Baza.CiagPolaczenia);
            string vrtNazwa = "k" + Guid.NewGuid().ToString("N").Substring(0, 8);
            vrcNaSerwerze = Path.Combine(vrpSerwery.Ftp.Katalog, vrtNazwa);
            Directory.CreateDirectory(vrcNaSerwerze);
            vrcLokalny = Srodowisko.NowyKatalog();
            vrcAdresKatalogu = "ftp://" + vrpSerwery.Ftp.Adres + "/" + vrtNazwa;
            // Each Ustaw asserts that exactly one row changed, so these symbols must already exist
            // in zzs_Parametr. FTKF and FTKZ both name the server folder, and KF and KZ both name
            // the local one, so the download and the upload work between the same two folders.
            Ustaw("ADFT", vrpSerwery.Ftp.Adres);
            Ustaw("LOG", SerwerFtp.Login);
            Ustaw("HAS", SerwerFtp.Haslo);
            Ustaw("FTKF", vrcAdresKatalogu);
            Ustaw("FTKZ", vrcAdresKatalogu);
            Ustaw("KF", vrcLokalny);
            Ustaw("KZ", vrcLokalny);
        }

        /// <summary>
        /// IPU decides whether downloaded files are deleted from the server; the test runs with
        /// both values.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void PobierzZFtp_PlikiXmlTrafiajaDoKF(bool vrpIPU)
        {
            Ustaw("IPU", vrpIPU.ToString());
            // Three XML files, one with an upper-case name and extension, and a text file that
            // must not be fetched.
            File.WriteAllText(Path.Combine(vrcNaSerwerze, "fv1.xml"), Faktura("FV/1"));
            File.WriteAllText(Path.Combine(vrcNaSerwerze, "fv2.xml"), Faktura("FV/2"));
            File.WriteAllText(Path.Combine(vrcNaSerwerze, "FV3.XML"), Faktura("FV/3"));
            File.WriteAllText(Path.Combine(vrcNaSerwerze, "opis.txt"), "-");

            _Document_Invoice vrtFaktury = PobierzZFtp();

            Assert.Equal(Faktura("FV/1"), File.ReadAllText(Path.Combine(vrcLokalny, "fv1.xml")));
            Assert.True(File.Exists(Path.Combine(vrcLokalny, "fv2.xml")));
            // The upper-case name is fetched too, so the download matches XML files without regard
            // to case.
            Assert.True(File.Exists(Path.Combine(vrcLokalny, "FV3.XML")));
            Assert.False(File.Exists(Path.Combine(vrcLokalny, "opis.txt")));
            // With IPU on, only the non-XML file is left on the server; with it off all four stay.
            // Ordinal order puts "FV3.XML" before "fv1.xml", since upper-case letters sort first.
            Assert.Equal(vrpIPU ? new[] { "opis.txt" } : new[] { "FV3.XML", "fv1.xml", "fv2.xml", "opis.txt" }, NaSerwerze());
            // The list is reloaded from KF (its "*.xml" is case-sensitive under Mono, so FV3.XML is not
            // listed there).
            Assert.Equal(new[] { "FV/1", "FV/2" }, vrtFaktury._Invoice_Header.Rows.Cast<_Document_Invoice._Invoice_HeaderRow>()
                .Select(r => r.InvoiceNumber).Where(n => n != "FV/3").OrderBy(n => n));
        }

        [Fact]
        public void PobierzZFtp_BladPlikuTrafiaDoRaportu_IPlikZostajeNaSerwerze()
        {
            // IPU is on, so the file that transfers is removed from the server and only the
            // failing entry should remain.
            Ustaw("IPU", "True");
            File.WriteAllText(Path.Combine(vrcNaSerwerze, "fv1.xml"), Faktura("FV/1"));
            // A folder whose name looks like an invoice: the server refuses to send it.
            Directory.CreateDirectory(Path.Combine(vrcNaSerwerze, "zla.xml"));

            // A single message step: the job goes on past the failing entry and ends by saying the
            // errors went to the report.
            PobierzZFtp(Komunikat("Błędy zostały zapisane w raporcie."));

            Assert.True(File.Exists(Path.Combine(vrcLokalny, "fv1.xml")));
            // The report in the local folder holds the server's 550 reply for the folder it could
            // not fetch, while fv1.xml still came down.
            Assert.Contains("550", File.ReadAllText(Path.Combine(vrcLokalny, "Raport_Importu_Z_Ftp.log")));
            // NaSerwerze lists folders as well as files, which is how the zla.xml folder shows up
            // here.
            Assert.Equal(new[] { "zla.xml" }, NaSerwerze());
        }

        [Fact]
        public void PobierzZFtp_ZleHaslo_KomunikatSerwera()
        {
            // The login is refused, so the only step waits for a window whose text holds the 530
            // reply.
            Ustaw("HAS", "zle");
            File.WriteAllText(Path.Combine(vrcNaSerwerze, "fv1.xml"), Faktura("FV/1"));

            PobierzZFtp(Komunikat("530"));

            // Nothing is fetched and nothing is removed from the server.
            Assert.Empty(Directory.GetFiles(vrcLokalny));
            Assert.Equal(new[] { "fv1.xml" }, NaSerwerze());
        }

        /// <summary>FTP folders missing from the parameters table: both jobs offer Settings instead.</summary>
        [Fact]
        public void BrakParametrowFtp_PytanieOUstawienia()
        {
            // Deletes the two FTP folder rows directly; Ustaw could not do this, as it only
            // updates rows.
            using (SqlConnection vrtPolaczenie = new SqlConnection(vrcSerwery.Baza.CiagPolaczenia))
            using (SqlCommand vrtPolecenie = new SqlCommand("DELETE FROM zzs_Parametr WHERE par_Symbol IN ('FTKF', 'FTKZ')", vrtPolaczenie))
            {
                vrtPolaczenie.Open();
                vrtPolecenie.ExecuteNonQuery();
            }
            // One step serves both jobs. It matches the question about missing parameters and
            // declines Settings with "Nie"; && keeps the button unpressed when the text differs.
            Func<Form, bool> vrtPytanie = f => Odpowiedzi.Tekst(f).Contains("Nie ustawiono poprawnie parametrów aplikacji.") && Odpowiedzi.Nacisnij(f, "Nie");
            try
            {
                PobierzZFtp(vrtPytanie);
                EksportNaFtp(vrtPytanie);
            }
            finally
            {
                // Restores the deleted rows even when an assertion fails. Without them every later
                // constructor would fail at Ustaw("FTKF", ...), because no row would change.
                vrcSerwery.Baza.ZalozDodatek();
            }
        }

        /// <summary>
        /// EPU decides whether uploaded local files are deleted; the test runs with both values.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void EksportNaFtp_PlikiXmlZKZTrafiajaDoFTKZ(bool vrpEPU)
        {
            Ustaw("EPU", vrpEPU.ToString());
            // A name with a space checks that such names survive the upload; "ZD3.xmlx" checks
            // that only the exact .xml extension is sent.
            File.WriteAllText(Path.Combine(vrcLokalny, "ZD 1.xml"), "<zamowienie>1</zamowienie>");
            File.WriteAllText(Path.Combine(vrcLokalny, "ZD2.xml"), "<zamowienie>2</zamowienie>");
            File.WriteAllText(Path.Combine(vrcLokalny, "ZD3.xmlx"), "-");

            EksportNaFtp();

            Assert.Equal(new[] { "ZD 1.xml", "ZD2.xml" }, NaSerwerze());
            Assert.Equal("<zamowienie>1</zamowienie>", File.ReadAllText(Path.Combine(vrcNaSerwerze, "ZD 1.xml")));
            // With EPU on, only the unsent file stays locally; with it off all three stay. Ordinal
            // order puts "ZD 1.xml" before "ZD2.xml", since a space sorts before digits.
            Assert.Equal(vrpEPU ? new[] { "ZD3.xmlx" } : new[] { "ZD 1.xml", "ZD2.xml", "ZD3.xmlx" },
                Directory.GetFiles(vrcLokalny).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void EksportNaFtp_ZleHaslo_RaportIPlikiZostaja()
        {
            // EPU is on, so a local file that is still there afterwards shows that a failed upload
            // deletes nothing.
            Ustaw("EPU", "True");
            Ustaw("HAS", "zle");
            File.WriteAllText(Path.Combine(vrcLokalny, "ZD1.xml"), "<zamowienie/>");

            EksportNaFtp(Komunikat("Błędy zostały zapisane w raporcie."));

            Assert.True(File.Exists(Path.Combine(vrcLokalny, "ZD1.xml")));
            // The refused login's 530 reply goes into the export report in KZ, which is the same
            // folder as KF here.
            Assert.Contains("530", File.ReadAllText(Path.Combine(vrcLokalny, "Raport_Eksportu_Na_Ftp.log")));
            Assert.Empty(NaSerwerze());
        }

        [Fact]
        public void Ustawienia_WyborKataloguFtp()
        {
            // Two levels of folders and one file; the picker lists folders only, so the file must
            // not appear.
            Directory.CreateDirectory(Path.Combine(vrcNaSerwerze, "faktury", "2026"));
            Directory.CreateDirectory(Path.Combine(vrcNaSerwerze, "zamowienia"));
            File.WriteAllText(Path.Combine(vrcNaSerwerze, "plik.xml"), "-");
            // Filled by the window steps inside the UI action and checked only after Ui.Uruchom
            // returns.
            string[] vrtNaPoczatku = null, vrtWFakturach = null, vrtInnyHost = null;

            Ui.Uruchom(() =>
            {
                using (Frm_Ustawienia vrtUstawienia = new Frm_Ustawienia())
                {
                    vrtUstawienia.Show();
                    // The folder field is a private field found through Pole; its first button
                    // opens the picker.
                    DevExpress.XtraEditors.ButtonEdit vrtPole = Pole<DevExpress.XtraEditors.ButtonEdit>(vrtUstawienia, "frtxtFtpKatalogFaktura");
                    // Browsing starts at the stored folder (FTKF); going into "faktury" and choosing
                    // "2026" gives its ftp:// address.
                    using (Odpowiedzi vrtOkna = Okna(f =>
                    {
                        vrtNaPoczatku = Katalogi(f);
                        Wybierz(f, "faktury");
                        // OnDoubleClick is protected, so it is invoked by reflection on the list,
                        // which enters the selected folder as a double click would.
                        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Lista(f), new object[] { EventArgs.Empty });
                        vrtWFakturach = Katalogi(f);
                        Wybierz(f, "2026");
                        return Odpowiedzi.Nacisnij(f, "OK");
                    }))
                    {
                        vrtPole.PerformClick(vrtPole.Properties.Buttons[0]);
                        // One step left is the catch-all from Okna, which stays unused when the
                        // picker was the only window.
                        Assert.Equal(1, vrtOkna.Pozostale);
                    }
                    Assert.Equal(vrcAdresKatalogu + "/faktury/2026", vrtPole.Text);

                    // A path on another host starts at the root of the host entered; Anuluj keeps
                    // the field.
                    vrtPole.Text = "ftp://192.0.2.1/inne";
                    // Captures the list of the picker and cancels it without choosing.
                    using (Odpowiedzi vrtOkna = Okna(f => { vrtInnyHost = Katalogi(f); return Odpowiedzi.Nacisnij(f, "Anuluj"); }))
                    {
                        vrtPole.PerformClick(vrtPole.Properties.Buttons[0]);
                        Assert.Equal(1, vrtOkna.Pozostale);
                    }
                    Assert.Equal("ftp://192.0.2.1/inne", vrtPole.Text);
                }
            });

            Assert.Empty(vrcNieoczekiwane);
            // At the stored folder the list shows ".." and the sub-folders only; plik.xml is left
            // out.
            Assert.Equal(new[] { "..", "faktury", "zamowienia" }, vrtNaPoczatku);
            Assert.Equal(new[] { "..", "2026" }, vrtWFakturach);
            // Here the list holds this test's own folder and no ".." entry, so it is the top level
            // of the server.
            Assert.Contains(Path.GetFileName(vrcNaSerwerze), vrtInnyHost);
            Assert.DoesNotContain("..", vrtInnyHost);
        }

        /// <summary>
        /// Runs the download from a fresh UC_Faktura. The private tool bar item is clicked, the
        /// given steps answer its windows, and the module's invoice dataset is read from its
        /// private field before the module is disposed.
        /// </summary>
        private _Document_Invoice PobierzZFtp(params Func<Form, bool>[] vrpKroki)
        {
            _Document_Invoice vrtFaktury = null;
            Ui.Uruchom(() =>
            {
                using (UC_Faktura vrtModul = new UC_Faktura())
                using (Odpowiedzi vrtOkna = Okna(vrpKroki))
                {
                    Pole<DevExpress.XtraBars.BarItem>(vrtModul, "tbbPobierzZFtp").PerformClick();
                    // One step left means every window matched a given step and the catch-all from
                    // Okna was never used.
                    Assert.Equal(1, vrtOkna.Pozostale);
                    vrtFaktury = Pole<_Document_Invoice>(vrtModul, "_Document_Invoice");
                }
            });
            // Checked after the UI action, so an unexpected window fails the test even though the
            // catch-all closed it.
            Assert.Empty(vrcNieoczekiwane);
            return vrtFaktury;
        }

        /// <summary>
        /// Same pattern as PobierzZFtp, but for the upload through the tool bar item of
        /// UC_Zamowienie.
        /// </summary>
        private void EksportNaFtp(params Func<Form, bool>[] vrpKroki)
        {
            Ui.Uruchom(() =>
            {
                using (UC_Zamowienie vrtModul = new UC_Zamowienie())
                using (Odpowiedzi vrtOkna = Okna(vrpKroki))
                {
                    Pole<DevExpress.XtraBars.BarItem>(vrtModul, "ttpEksportNaFtp").PerformClick();
                    Assert.Equal(1, vrtOkna.Pozostale);
                }
            });
            Assert.Empty(vrcNieoczekiwane);
        }

        /// <summary>
        /// Answers the windows after the transfer with the given steps. Frm_FTP closes itself, so no
        /// step touches it; a window after the last step is closed and noted as unexpected.
        /// </summary>
        private Odpowiedzi Okna(params Func<Form, bool>[] vrpKroki)
        {
            // The catch-all records the window's text, closes the window and returns true so that
            // it counts as answered.
            Func<Form, bool> vrtReszta = f =>
            {
                vrcNieoczekiwane.Add(Odpowiedzi.Tekst(f));
                f.Close();
                return true;
            };
            // Every step, the catch-all included, is wrapped to return false for Frm_FTP, so the
            // progress window never uses up a step. A step whose own text check fails also returns
            // false.
            return new Odpowiedzi(vrpKroki.Concat(new[] { vrtReszta })
                .Select(k => (Func<Form, bool>)(f => !(f is Frm_FTP) && k(f))).ToArray());
        }

        /// <summary>A message box whose text holds vrpTekst, answered with OK.</summary>
        private static Func<Form, bool> Komunikat(string vrpTekst)
        {
            // && presses OK only when the text matches; otherwise the step returns false and no
            // button is pressed.
            return f => Odpowiedzi.Tekst(f).Contains(vrpTekst) && Odpowiedzi.Nacisnij(f, "OK");
        }

        private static ListBox Lista(Form vrpOkno)
        {
            // Controls.Find searches child controls at every depth; a window without lstKatalogi
            // throws at [0].
            return (ListBox)vrpOkno.Controls.Find("lstKatalogi", true)[0];
        }

        /// <summary>The folders the picker lists.</summary>
        private static string[] Katalogi(Form vrpOkno)
        {
            // Sorted ordinally so the asserted arrays do not depend on the order in which the
            // server lists folders.
            return Lista(vrpOkno).Items.Cast<string>().OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        private static void Wybierz(Form vrpOkno, string vrpKatalog)
        {
            Lista(vrpOkno).SelectedItem = vrpKatalog;
        }

        private static T Pole<T>(object vrpObiekt, string vrpNazwa)
        {
            // Reads a private instance field declared on the object's runtime type. A wrong name
            // makes GetField return null, so the call fails with a NullReferenceException.
            return (T)vrpObiekt.GetType().GetField(vrpNazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vrpObiekt);
        }

        private string[] NaSerwerze()
        {
            // Names of the entries in this test's server folder, folders included, in ordinal
            // order.
            return Directory.GetFileSystemEntries(vrcNaSerwerze).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        private void Ustaw(string vrpSymbol, string vrpWartosc)
        {
            using (SqlConnection vrtPolaczenie = new SqlConnection(vrcSerwery.Baza.CiagPolaczenia))
            using (SqlCommand vrtPolecenie = new SqlCommand("UPDATE zzs_Parametr SET par_Wartosc = @wartosc WHERE par_Symbol = @symbol", vrtPolaczenie))
            {
                vrtPolecenie.Parameters.AddWithValue("@wartosc", vrpWartosc);
                vrtPolecenie.Parameters.AddWithValue("@symbol", vrpSymbol);
                vrtPolaczenie.Open();
                // Exactly one row must change, so a missing symbol fails the test here instead of
                // leaving the old value in place.
                Assert.Equal(1, vrtPolecenie.ExecuteNonQuery());
            }
        }

        private static string Faktura(string vrpNumer)
        {
            // The smallest invoice these tests need: a number in the header and a seller name.
            return "<Document-Invoice><Invoice-Header><InvoiceNumber>" + vrpNumer + "</InvoiceNumber></Invoice-Header>"
                + "<Invoice-Parties><Seller><Name>Dostawca</Name></Seller></Invoice-Parties></Document-Invoice>";
        }
    }
}
