/*
 * Tests the grid layout variants of the order module UC_Zamowienie. They cover saving, overwriting
 * and deleting through Cl_Wariant, the single default applied when a module is built, the editor
 * window driven through Odpowiedzi, and the main window's variant submenu. Every body runs through
 * Ui.Uruchom because the controls and the editor's modal loop must live on the shared UI thread.
 * Each test has its own database, so variants saved by one test never reach another.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using elmeTia;
using elmeTia.Warianty;
using KomunikacjaZEDI.Zamowienia;
using Xunit;

namespace KomunikacjaZEDI.Tests
{
    /// <summary>
    /// Grid variants (zzs_Wariant) of the order module: the variant editor, the default variant applied when
    /// the module opens, the main window's "Wariant (...)" submenu.
    /// </summary>
    public class WariantyTesty : IDisposable
    {
        /// <summary>
        /// A fresh database per test instance.
        /// </summary>
        private readonly BazaDemo vrcBaza = new BazaDemo();

        public WariantyTesty()
        {
            // The scripts run and the operator id is set on the UI thread, where the tests later
            // build their modules.
            Ui.Uruchom(() =>
            {
                vrcBaza.ZalozDodatek();
                // Operator 1 owns the variants the tests save; the first test switches to 2 only
                // briefly.
                Cl_Wspolna.vrsUzytkownikId = 1;
            });
        }

        public void Dispose()
        {
            vrcBaza.Dispose();
        }

        private static T Pole<T>(object vrpObiekt, string vrpNazwa)
        {
            // Reads a private instance field by reflection; a wrong name throws
            // NullReferenceException.
            return (T)vrpObiekt.GetType().GetField(vrpNazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vrpObiekt);
        }

        private static GridColumn Kolumna(UC_Zamowienie vrpModul, string vrpPole)
        {
            // Finds a column of the module's main grid view by data field; First throws if no
            // column has that field.
            return ((GridView)Pole<GridControl>(vrpModul, "grcZamowienia").MainView).Columns.First(k => k.FieldName == vrpPole);
        }

        /// <summary>
        /// In the editor, in order: "=name" types the variant's name, anything else presses that button (the
        /// last one closes it). Warnings opened on the way are answered by the next steps.
        /// </summary>
        private static Func<Form, bool> Edytor(params string[] vrpKroki)
        {
            // The step refuses other windows, so it stays first in the queue until the editor
            // opens. Once it returns true it is dequeued, so dialogs raised by its presses are
            // answered by the steps after it.
            return f =>
            {
                if (f.Text != "Kreator wariantów")
                {
                    return false;
                }
                // Posted so the tick returns first. A press that opens a warning waits in that
                // warning's modal loop while Odpowiedzi answers it, then the loop goes on with the
                // next step.
                f.BeginInvoke(new MethodInvoker(() =>
                {
                    foreach (string vrdKrok in vrpKroki)
                    {
                        if (vrdKrok.StartsWith("="))
                        {
                            // txtNazwa is searched for anywhere in the editor's control tree; "= "
                            // sets a name of one space.
                            Odpowiedzi.Kontrolki(f).First(k => k.Name == "txtNazwa").Text = vrdKrok.Substring(1);
                        }
                        else
                        {
                            Odpowiedzi.Nacisnij(f, vrdKrok);
                        }
                    }
                }));
                return true;
            };
        }

        [Fact]
        public void Wariant_zapisany_w_kreatorze_jako_domyslny_uklada_siatke_przy_otwarciu_modulu()
        {
            Ui.Uruchom(() =>
            {
                UC_Zamowienie vrtModul = new UC_Zamowienie();
                // Changes to the designed layout that the saved variant must carry: one hidden
                // column and two moved ones.
                Kolumna(vrtModul, "dok_NrPelny").Visible = false;
                Kolumna(vrtModul, "adr_Nazwa").VisibleIndex = 0;
                Kolumna(vrtModul, "eksportuj").VisibleIndex = 3;
                // The width is dragged in the shown grid, as a user does.
                ((DataGridView)Pole<GridControl>(vrtModul, "grcZamowienia").Controls[0]).Columns.Cast<DataGridViewColumn>()
                    .First(k => k.DataPropertyName == "adr_Nazwa").Width = 250;

                // Steps: name "Mój", save, make it default, close. No other dialog is expected.
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(Edytor("=Mój", "Zapisz", "Ustaw domyślny", "Zamknij")))
                {
                    // Opens the editor modally and returns once Zamknij has closed it.
                    vrtModul.PokazEdytorWariantow();
                    // 0 remaining proves the editor step ran.
                    Assert.Equal(0, vrtOdpowiedzi.Pozostale);
                    Assert.Empty(vrtOdpowiedzi.Nieoczekiwane);
                }

                // A newly built module applies the operator's default variant, so these checks
                // read the saved layout.
                UC_Zamowienie vrtNowy = new UC_Zamowienie();
                Assert.False(Kolumna(vrtNowy, "dok_NrPelny").Visible);
                Assert.Equal(0, Kolumna(vrtNowy, "adr_Nazwa").VisibleIndex);
                Assert.Equal(3, Kolumna(vrtNowy, "eksportuj").VisibleIndex);
                Assert.Equal(250, Kolumna(vrtNowy, "adr_Nazwa").Width);

                // The layout belongs to its operator: another one gets the designer's layout.
                Cl_Wspolna.vrsUzytkownikId = 2;
                // Built while operator 2 is set, which has no variant.
                UC_Zamowienie vrtInny = new UC_Zamowienie();
                // Restored at once, because the operator id in Cl_Wspolna is process-wide state.
                Cl_Wspolna.vrsUzytkownikId = 1;
                // Operator 2 gets the designed layout: the column is visible and adr_Nazwa is back
                // at index 3.
                Assert.True(Kolumna(vrtInny, "dok_NrPelny").Visible);
                Assert.Equal(3, Kolumna(vrtInny, "adr_Nazwa").VisibleIndex);
            });
        }

        [Fact]
        public void Podmenu_okna_glownego_podaje_warianty_modulu_i_stosuje_wybrany()
        {
            Ui.Uruchom(() =>
            {
                UC_Zamowienie vrtModul = new UC_Zamowienie();
                Cl_Wariant vrtWarianty = new Cl_Wariant(1, 1);
                // Binds the variant object to this module's grid; each Zapisz stores that grid's
                // current layout under the given name.
                vrtWarianty.Zaladuj(Pole<GridControl>(vrtModul, "grcZamowienia"));
                // The two variants differ only in adr_Nazwa width (40 and 300), which shows which
                // one is applied.
                Kolumna(vrtModul, "adr_Nazwa").Width = 40;
                vrtWarianty.Zapisz("Wąski");
                Kolumna(vrtModul, "adr_Nazwa").Width = 300;
                vrtWarianty.Zapisz("Szeroki");
                vrtWarianty.UstawDomyslny("Szeroki");

                using (Frm_Glowna vrtOkno = new Frm_Glowna())
                {
                    UC_Zamowienie vrtPokazany = new UC_Zamowienie();
                    // Adds the module to the main window through its private PanelDodajObiekt with
                    // false as the second argument; the submenu checks below rely on it.
                    typeof(Frm_Glowna).GetMethod("PanelDodajObiekt", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vrtOkno, new object[] { vrtPokazany, false });

                    BarSubItem vrtLista = Pole<BarSubItem>(vrtOkno, "frmWariantLista");
                    // The caption names the applied variant, here the default one.
                    Assert.Equal("Wariant (Szeroki)", vrtLista.Caption);
                    // Wąski was saved first yet is expected second.
                    Assert.Equal(new[] { "Szeroki", "Wąski" }, vrtLista.ItemLinks.Select(l => l.Item.Caption).ToArray());
                    Assert.Equal(300, Kolumna(vrtPokazany, "adr_Nazwa").Width);

                    // Clicking the second item should apply Wąski to the shown module and rename
                    // the submenu.
                    vrtLista.ItemLinks[1].Item.PerformClick();

                    Assert.Equal("Wariant (Wąski)", vrtLista.Caption);
                    Assert.Equal(40, Kolumna(vrtPokazany, "adr_Nazwa").Width);
                }
            });
        }

        [Fact]
        public void Jeden_domyslny_na_okno_i_operatora_zapis_pod_ta_sama_nazwa_nadpisuje_a_usuniecie_wraca_do_ukladu_projektu()
        {
            Ui.Uruchom(() =>
            {
                UC_Zamowienie vrtModul = new UC_Zamowienie();
                Cl_Wariant vrtWarianty = new Cl_Wariant(1, 1);
                vrtWarianty.Zaladuj(Pole<GridControl>(vrtModul, "grcZamowienia"));
                // Saving A and B and then making each default in turn must leave B as the only
                // default.
                vrtWarianty.Zapisz("A");
                vrtWarianty.Zapisz("B");
                vrtWarianty.UstawDomyslny("A");
                vrtWarianty.UstawDomyslny("B");
                // Saving under the existing name B with width 123 is expected to replace it: the
                // list still has two rows, and a new module shows 123.
                Kolumna(vrtModul, "adr_Nazwa").Width = 123;
                vrtWarianty.Zapisz("B");

                DataTable vrtLista = vrtWarianty.Lista();
                Assert.Equal(new[] { "A", "B" }, vrtLista.Rows.Cast<DataRow>().Select(w => w["wa_Nazwa"].ToString()).ToArray());
                Assert.Equal(new[] { false, true }, vrtLista.Rows.Cast<DataRow>().Select(w => Convert.ToBoolean(w["wa_Domyslny"])).ToArray());
                Assert.Equal(123, Kolumna(new UC_Zamowienie(), "adr_Nazwa").Width);
                // An instance built with 0 as its first argument lists none of the variants saved
                // above.
                Assert.Equal(0, new Cl_Wariant(0, 1).Lista().Rows.Count);

                // Deleting the default B clears the current name and leaves only A, which is not
                // default, so a new module falls back to the designed width.
                vrtWarianty.Usun("B");
                Assert.Equal("", vrtWarianty.Nazwa);
                Assert.Equal(1, vrtWarianty.Lista().Rows.Count);
                Assert.NotEqual(123, Kolumna(new UC_Zamowienie(), "adr_Nazwa").Width);
            });
        }

        [Fact]
        public void Kreator_nie_zapisuje_bez_nazwy_ani_nie_usuwa_wariantu_spoza_listy()
        {
            Ui.Uruchom(() =>
            {
                // A blank name then Zapisz should raise "Podaj nazwę wariantu.", answered by the
                // first OK. "Nieznany" then Usuń should raise "Wybierz wariant z listy.", answered
                // by the second OK. Zamknij closes the editor.
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(Edytor("= ", "Zapisz", "=Nieznany", "Usuń", "Zamknij"),
                    Odpowiedzi.Przycisk("OK"), Odpowiedzi.Przycisk("OK")))
                {
                    new UC_Zamowienie().PokazEdytorWariantow();
                    Assert.Equal(0, vrtOdpowiedzi.Pozostale);
                    // Teksty[0] is the editor itself; the two warnings follow in the order they
                    // opened.
                    Assert.Contains("Podaj nazwę wariantu.", vrtOdpowiedzi.Teksty[1]);
                    Assert.Contains("Wybierz wariant z listy.", vrtOdpowiedzi.Teksty[2]);
                }
                // Neither the blank save nor the failed delete stored anything.
                Assert.Equal(0, new Cl_Wariant(1, 1).Lista().Rows.Count);
            });
        }
    }
}
