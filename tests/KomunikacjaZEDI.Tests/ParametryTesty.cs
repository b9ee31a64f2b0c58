/*
 * Checks how program parameters in zzs_Parametr are written and read back. Each test gets its own
 * database from BazaDemo, with the add-on's scripts already run, so no test sees another's writes.
 * Values are written through Cl_Parametr or by driving Frm_Ustawienia on the shared UI thread,
 * with Odpowiedzi answering the dialogs it opens. Every result is then read straight from SQL
 * through Wartosc. The last test runs a script of several GO batches through Cl_Polecenie and
 * checks which batches took effect before the failing one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using DevExpress.XtraEditors;
using elmeTia;
using elmeTia.Administracja;
using Xunit;

namespace KomunikacjaZEDI.Tests
{
    /// <summary>
    /// Program parameters (zzs_Parametr) read and written through Cl_Parametr and the settings window, and
    /// SQL scripts run batch by batch by Cl_Polecenie.
    /// </summary>
    public class ParametryTesty : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so each test starts its own
        /// server with a fresh copy of the same seeded database.
        /// </summary>
        private readonly BazaDemo vrcBaza = new BazaDemo();

        public ParametryTesty()
        {
            // Runs the add-on's scripts before any test reads or writes zzs_Parametr rows.
            vrcBaza.ZalozDodatek();
        }

        public void Dispose()
        {
            // Stops the database server process started for this test.
            vrcBaza.Dispose();
        }

        private object Wartosc(string vrpSql, string vrpSymbol)
        {
            using (SqlConnection vrtPolaczenie = new SqlConnection(vrcBaza.CiagPolaczenia))
            using (SqlCommand vrtPolecenie = new SqlCommand(vrpSql, vrtPolaczenie))
            {
                vrtPolecenie.Parameters.AddWithValue("@symbol", vrpSymbol);
                vrtPolaczenie.Open();
                return vrtPolecenie.ExecuteScalar();
            }
        }

        /// <summary>
        /// Reads a private instance field by name through reflection to reach the form's controls;
        /// a wrong name makes GetField return null and the call then throws NullReferenceException.
        /// </summary>
        private static T Pole<T>(object vrpObiekt, string vrpNazwa)
        {
            return (T)vrpObiekt.GetType().GetField(vrpNazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vrpObiekt);
        }

        [Fact]
        public void Ustawienia_zapisuja_wartosci_jako_tekst_a_kazdy_parametr_zachowuje_swoj_opis()
        {
            // The description is captured before the window runs, so the test can show that saving
            // from the window leaves it unchanged.
            string vrtOpisBladTow = (string)Wartosc("SELECT par_Opis FROM zzs_Parametr WHERE par_Symbol = @symbol", "BladTow");
            // A new temporary folder is typed into all three folder fields and later expected back
            // as the KF value.
            string vrtKatalog = Srodowisko.NowyKatalog();
            Cl_Parametr vrtParametry = new Cl_Parametr();
            vrtParametry.Zaladuj();
            // EPU and IPU are set to true and saved (last argument true) before the window opens,
            // so the final asserts show the window keeps them.
            vrtParametry.Aktualizuj("EPU", true, vrtParametry.Pobierz("EPU").Opis, true);
            vrtParametry.Aktualizuj("IPU", true, vrtParametry.Pobierz("IPU").Opis, true);

            // The form must be built and shown on the UI thread: ShowDialog blocks that thread in
            // a modal loop, and Odpowiedzi's timer fills the form during that loop.
            Ui.Uruchom(() =>
            {
                using (Frm_Ustawienia vrtOkno = new Frm_Ustawienia())
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(
                    f =>
                    {
                        // Any other window is refused, and this step stays first in the queue
                        // until the settings form appears.
                        if (!(f is Frm_Ustawienia))
                        {
                            return false;
                        }
                        Pole<ButtonEdit>(f, "frtxtKatalogFaktura").Text = vrtKatalog;
                        Pole<ButtonEdit>(f, "frtxtKatalogFakturaZapim").Text = vrtKatalog;
                        Pole<ButtonEdit>(f, "frtxtKatalogZamowienie").Text = vrtKatalog;
                        Pole<TextEdit>(f, "frtxtGLNMiejscaDostawy").Text = "5900000000001";
                        Pole<CheckEdit>(f, "frbitBlednyTowar").Checked = true;
                        // The press is posted with BeginInvoke so it runs after this timer tick
                        // returns; any question that Zapisz raises is answered "Nie" by the second
                        // step.
                        f.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => Odpowiedzi.Nacisnij(f, "Zapisz")));
                        return true;
                    },
                    Odpowiedzi.Przycisk("Nie")))
                {
                    // OK means a successful save closed the window by itself.
                    Assert.Equal(System.Windows.Forms.DialogResult.OK, vrtOkno.ShowDialog());
                    Assert.Empty(vrtOdpowiedzi.Nieoczekiwane);
                }
            });

            // Booleans are stored as the text "True", not as a bit or a number.
            Assert.Equal("True", Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "BladTow"));
            Assert.Equal(vrtOpisBladTow, Wartosc("SELECT par_Opis FROM zzs_Parametr WHERE par_Symbol = @symbol", "BladTow"));
            Assert.Equal("5900000000001", Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "GLND"));
            Assert.Equal("GLN miejsca dostawy", Wartosc("SELECT par_Opis FROM zzs_Parametr WHERE par_Symbol = @symbol", "GLND"));
            Assert.Equal(vrtKatalog, Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "KF"));
            // The test never changes SKUTEK, so it keeps the value the scripts gave it.
            Assert.Equal("0", Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "SKUTEK"));
            Assert.Equal("True", Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "EPU"));
            Assert.Equal("True", Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "IPU"));
        }

        [Fact]
        public void Ustawienia_bez_wymaganych_pol_nie_zapisuja_a_odlozony_skutek_wymaga_potwierdzenia()
        {
            // -1 is a value the combo box never reports here, so the final assert fails if the
            // step never ran.
            int vrtSkutek = -1;

            Ui.Uruchom(() =>
            {
                using (Frm_Ustawienia vrtOkno = new Frm_Ustawienia())
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(
                    f =>
                    {
                        // The whole sequence is posted so it runs after the tick, with the form
                        // fully shown.
                        f.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                        {
                            // Choosing the second item opens a confirmation (Teksty[1]). Its modal
                            // loop lets Odpowiedzi answer "Nie", so by the next line the index is
                            // expected to be back at 0.
                            Pole<ComboBoxEdit>(f, "frintSkutek").SelectedIndex = 1;
                            vrtSkutek = Pole<ComboBoxEdit>(f, "frintSkutek").SelectedIndex;
                            // An empty invoice folder should make Zapisz fail validation with a
                            // message (Teksty[2]) that is answered OK, so nothing is saved.
                            Pole<ButtonEdit>(f, "frtxtKatalogFaktura").Text = "";
                            Odpowiedzi.Nacisnij(f, "Zapisz");
                            // Anuluj then closes the window with Cancel.
                            Odpowiedzi.Nacisnij(f, "Anuluj");
                        }));
                        return true;
                    },
                    Odpowiedzi.Przycisk("Nie"),
                    Odpowiedzi.Przycisk("OK")))
                {
                    Assert.Equal(System.Windows.Forms.DialogResult.Cancel, vrtOkno.ShowDialog());
                    // Teksty[0] is the settings window itself; indexes 1 and 2 are the two dialogs
                    // in the order they opened.
                    Assert.Contains("Niebieski Plus", vrtOdpowiedzi.Teksty[1]);
                    Assert.Contains("Popraw odpowiednie pola!", vrtOdpowiedzi.Teksty[2]);
                    Assert.Empty(vrtOdpowiedzi.Nieoczekiwane);
                }
            });

            Assert.Equal(0, vrtSkutek);
            // KF is still empty in the database because the invalid save wrote nothing.
            Assert.Equal("", Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "KF"));
        }

        [Fact]
        public void Null_zostaje_w_bazie_jako_NULL_a_liczby_i_znaczniki_jako_tekst()
        {
            Cl_Parametr vrtParametry = new Cl_Parametr();
            vrtParametry.Zaladuj();
            // null is expected to reach the database as SQL NULL, while 2 and true are expected as
            // text.
            vrtParametry.Aktualizuj("EPU", null, vrtParametry.Pobierz("EPU").Opis, true);
            vrtParametry.Aktualizuj("SKUTEK", 2, vrtParametry.Pobierz("SKUTEK").Opis, true);
            vrtParametry.Aktualizuj("DodKK", true, vrtParametry.Pobierz("DodKK").Opis, true);

            Assert.Equal(1, Convert.ToInt32(Wartosc("SELECT COUNT(*) FROM zzs_Parametr WHERE par_Symbol = @symbol AND par_Wartosc IS NULL", "EPU")));

            // A second instance loads from the database, so it reflects what was stored rather
            // than the first instance's in-memory values.
            Cl_Parametr vrtWczytane = new Cl_Parametr();
            vrtWczytane.Zaladuj();
            // NULL loads as DBNull.Value, and its ToString gives "", so callers that use ToString
            // get an empty string.
            Assert.Equal(DBNull.Value, vrtWczytane.Pobierz("EPU").Wartosc);
            Assert.Equal("", vrtWczytane.Pobierz("EPU").Wartosc.ToString());
            Assert.Equal("2", vrtWczytane.Pobierz("SKUTEK").Wartosc);
            Assert.True(Convert.ToBoolean(vrtWczytane.Pobierz("DodKK").Wartosc));
            // An unknown symbol yields null rather than an exception.
            Assert.Null(vrtWczytane.Pobierz("BRAK"));

            // Without saving, only the loaded copy changes.
            vrtWczytane.Aktualizuj("KF", "C:\\x", "opis", false);
            Assert.Equal("C:\\x", vrtWczytane.Pobierz("KF").Wartosc);
            Assert.Equal("", Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "KF"));
        }

        [Fact]
        public void Polecenie_wykonuje_skrypt_paczkami_rozdzielonymi_GO_i_przerywa_na_bledzie()
        {
            Cl_Polecenie vrtPolecenie = new Cl_Polecenie(vrcBaza.CiagPolaczenia);
            // The GO separators vary in case, surrounding spaces and line endings (CRLF and LF).
            // The third batch updates a table that does not exist.
            string vrtSkrypt = "UPDATE zzs_Parametr SET par_Wartosc = 'a' WHERE par_Symbol = 'LOG';\r\n  go  \r\n"
                + "UPDATE zzs_Parametr SET par_Wartosc = 'b' WHERE par_Symbol = 'HAS';\nGO\n"
                + "UPDATE zzs_Brak SET x = 1;\nGO\n"
                + "UPDATE zzs_Parametr SET par_Wartosc = 'c' WHERE par_Symbol = 'ADFT';\n";

            // The third batch is expected to raise SqlException out of Wykonaj.
            Assert.Throws<SqlException>(() => vrtPolecenie.Wykonaj(vrtSkrypt, CommandType.Text, false));

            // The two batches before the failure took effect, and the fourth never ran, so ADFT
            // keeps its empty value.
            Assert.Equal("a", Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "LOG"));
            Assert.Equal("b", Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "HAS"));
            Assert.Equal("", Wartosc("SELECT par_Wartosc FROM zzs_Parametr WHERE par_Symbol = @symbol", "ADFT"));
        }
    }
}
