/*
 * Drives the main window and the two modules through their controls. xUnit builds a new instance
 * for every test, so each test gets its own BazaDemo and its own KF and KZ folders. The
 * constructor copies two example invoices into KF, stores the folders and GLND in the parameters,
 * and sets the user fields a login would leave. Glowna opens the window without its Load handler,
 * Nawigacja and Kliknij reach modules and commands through the navigation bar and the bars, and
 * Wiersze and Pasek read back what the grid and the bars show. Windows are answered by Odpowiedzi
 * steps, and Sprawdz checks that every step was used and no window was unexpected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using elmeTia;
using elmeTia.Administracja;
using KomunikacjaZEDI.Faktury;
using KomunikacjaZEDI.Zamowienia;
using Xunit;

namespace KomunikacjaZEDI.Tests
{
    /// <summary>
    /// The main window's jobs behind the licence check (no licence exists: the window is driven as it stands
    /// after login, without its Load), and the lists of the two modules, the order export and the payment
    /// forms, on a fresh demo database with folders KF (the two example invoices) and KZ of their own.
    /// </summary>
    public class GlownaTesty : IDisposable
    {
        /// <summary>
        /// A new demo database for every test, disposed in Dispose.
        /// </summary>
        private readonly BazaDemo vrcBaza = new BazaDemo();
        /// <summary>
        /// KF and KZ are separate folders, so exported orders never land among the invoices the
        /// list reads.
        /// </summary>
        private readonly string vrcKF = Srodowisko.NowyKatalog();
        private readonly string vrcKZ = Srodowisko.NowyKatalog();

        public GlownaTesty()
        {
            foreach (string vrdPlik in new[] { "FV_101_2024.xml", "FV_55_2024.xml" })
            {
                // The example invoices are copied from Dane next to the test assembly; a missing
                // file fails every test here.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dane", vrdPlik), Path.Combine(vrcKF, vrdPlik));
            }
            Ui.Uruchom(() =>
            {
                vrcBaza.ZalozDodatek();
                Cl_Parametr vrtParametr = new Cl_Parametr();
                vrtParametr.Zaladuj();
                // Each Aktualizuj passes back the parameter's current description, so only the
                // value changes.
                vrtParametr.Aktualizuj("KF", vrcKF, vrtParametr.Pobierz("KF").Opis, true);
                vrtParametr.Aktualizuj("KZ", vrcKZ, vrtParametr.Pobierz("KZ").Opis, true);
                // GLND comes back as the buyer's ILN in exported orders, as
                // Eksport_zamowien_jeden_plik_Document_Order_na_zaznaczone_zamowienie asserts.
                vrtParametr.Aktualizuj("GLND", "5901234000017", vrtParametr.Pobierz("GLND").Opis, true);
                // What the login leaves.
                Cl_Wspolna.vrsUzytkownikId = 1;
                Cl_Wspolna.vrsUzytkownikNazwa = "Szef";
            });
        }

        public void Dispose()
        {
            vrcBaza.Dispose();
        }

        /// <summary>
        /// The main window shown as after a granted licence and login: its Load (licence check, login,
        /// splash) is left out, since no licence exists; the panel starts empty.
        /// </summary>
        private static Frm_Glowna Glowna()
        {
            Frm_Glowna vrtOkno = new Frm_Glowna();
            // Builds a delegate to the private Frm_Glowna_Load on this instance. Delegates with
            // the same target and method are equal, so -= removes the subscribed handler and Show
            // runs without it.
            vrtOkno.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), vrtOkno, "Frm_Glowna_Load");
            vrtOkno.Show();
            // Lets the messages queued by Show run before the test reads the window.
            Application.DoEvents();
            return vrtOkno;
        }

        private static Control Panel(Frm_Glowna vrpOkno)
        {
            // Single also checks that the window has exactly one panel.
            return vrpOkno.Controls.OfType<PanelControl>().Single();
        }

        private static void Nawigacja(Frm_Glowna vrpOkno, string vrpPozycja)
        {
            // Navigation entries are the Buttons inside the NavBarControl, found by their text;
            // DoEvents lets the chosen module load before the test goes on.
            vrpOkno.Controls.OfType<NavBarControl>().Single().Controls.OfType<Button>().Single(p => p.Text == vrpPozycja).PerformClick();
            Application.DoEvents();
        }

        /// <summary>The form's own bars (menu, tool bars, status bar), as strips.</summary>
        private static IEnumerable<ToolStrip> Paski(Control vrpOkno)
        {
            // Only the bars docked directly on the given control, not bars inside child controls;
            // given a module, it reads the module's own bars.
            return vrpOkno.Controls.OfType<BarDockControl>().SelectMany(d => d.Controls.OfType<ToolStrip>());
        }

        /// <summary>The texts on the bar showing that item (separators left out).</summary>
        private static string[] Pasek(Control vrpOkno, string vrpPozycja)
        {
            // Picks the one strip that holds the item; Single throws if the text is on no strip or
            // on two. A null text becomes "", which is how an item without text shows in the
            // expected arrays.
            return Paski(vrpOkno).Single(p => p.Items.Cast<ToolStripItem>().Any(e => e.Text == vrpPozycja))
                .Items.Cast<ToolStripItem>().Where(e => !(e is ToolStripSeparator)).Select(e => e.Text ?? "").ToArray();
        }

        /// <summary>Clicks a bar item, through its sub-menus: ("Program", "Zamknij").</summary>
        private static void Kliknij(Control vrpOkno, params string[] vrpSciezka)
        {
            // Starts with the items of all bars. After each name the candidates become the
            // drop-down items of the item just found, so ("Komunikacja", "Import faktur") clicks
            // the entry under Komunikacja. A path that passes through an item without a drop-down
            // throws at the next Single.
            IEnumerable<ToolStripItem> vrtPozycje = Paski(vrpOkno).SelectMany(p => p.Items.Cast<ToolStripItem>());
            ToolStripItem vrtPozycja = null;
            foreach (string vrdTekst in vrpSciezka)
            {
                vrtPozycja = vrtPozycje.Single(e => e.Text == vrdTekst);
                vrtPozycje = vrtPozycja is ToolStripDropDownItem ? ((ToolStripDropDownItem)vrtPozycja).DropDownItems.Cast<ToolStripItem>() : null;
            }
            vrtPozycja.PerformClick();
            Application.DoEvents();
        }

        /// <summary>The grid's rows as shown: the listed columns' texts, joined by "|".</summary>
        private static string[] Wiersze(Control vrpModul, params string[] vrpKolumny)
        {
            // Each cell is found by its column's header text and read as formatted, so dates
            // appear as the grid shows them; rows are sorted so the grid's own order does not
            // matter.
            DataGridView vrtSiatka = Odpowiedzi.Kontrolki(vrpModul).OfType<DataGridView>().Single();
            return vrtSiatka.Rows.Cast<DataGridViewRow>()
                .Select(w => string.Join("|", vrpKolumny.Select(k => Convert.ToString(w.Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.HeaderText == k).FormattedValue))))
                .OrderBy(w => w).ToArray();
        }

        private static void Sprawdz(Odpowiedzi vrpOdpowiedzi)
        {
            // No steps left and no unexpected windows: every expected window came up and nothing
            // else did.
            Assert.Equal(0, vrpOdpowiedzi.Pozostale);
            Assert.Empty(vrpOdpowiedzi.Nieoczekiwane);
        }

        [Fact]
        public void Nawigacja_i_menu_otwieraja_moduly_w_panelu_a_tytul_nazywa_modul()
        {
            Ui.Uruchom(() =>
            {
                using (Frm_Glowna vrtOkno = Glowna())
                {
                    // The title is the program name, the version and " - ", followed by the
                    // module's name.
                    string vrtTytul = Cl_Wspolna.vrsProgramNazwa + " " + Cl_Wspolna.vrsWersja + " - ";
                    Nawigacja(vrtOkno, "Import faktur");
                    UC_Faktura vrtFaktury = Assert.IsType<UC_Faktura>(Panel(vrtOkno).Controls.Cast<Control>().Single());
                    Assert.Equal(vrtTytul + "Faktury", vrtOkno.Text);
                    // The module already shown stays (no second copy).
                    Kliknij(vrtOkno, "Komunikacja", "Import faktur");
                    // Choosing the module already shown keeps the same instance in the panel.
                    Assert.Same(vrtFaktury, Panel(vrtOkno).Controls.Cast<Control>().Single());

                    Nawigacja(vrtOkno, "Eksport zamówień");
                    Assert.IsType<UC_Zamowienie>(Panel(vrtOkno).Controls.Cast<Control>().Single());
                    Assert.Equal(vrtTytul + "Zamówienia", vrtOkno.Text);
                    // No history: the module left is disposed.
                    Assert.True(vrtFaktury.IsDisposed);

                    // The menu route to both modules, ending with the title naming the module
                    // shown.
                    Kliknij(vrtOkno, "Komunikacja", "Import faktur");
                    Assert.IsType<UC_Faktura>(Panel(vrtOkno).Controls.Cast<Control>().Single());
                    Kliknij(vrtOkno, "Komunikacja", "Eksport zamówień");
                    Assert.IsType<UC_Zamowienie>(Panel(vrtOkno).Controls.Cast<Control>().Single());
                    Assert.Equal(vrtTytul + "Zamówienia", vrtOkno.Text);
                }
            });
        }

        [Fact]
        public void Pozycje_modulu_dolaczone_do_paskow_okna_raz_i_zdjete_przy_zmianie_modulu()
        {
            Ui.Uruchom(() =>
            {
                using (Frm_Glowna vrtOkno = Glowna())
                {
                    // The bottom bar before any module: an item without text, the shared commands,
                    // and "Wariant ()" while no variant is chosen.
                    string[] vrtDol = { "", "Odśwież", "Eksport", "Wariant ()", "Kreator wariantów" };
                    Assert.Equal(new[] { "elmeTia" }, Pasek(vrtOkno, "elmeTia"));
                    Assert.Equal(vrtDol, Pasek(vrtOkno, "Odśwież"));

                    // Runs twice, so coming back to a module shows that its items are merged only
                    // once and taken off again when it leaves.
                    for (int i = 0; i < 2; i++)
                    {
                        Nawigacja(vrtOkno, "Import faktur");
                        // The record count joins the bar once the list has loaded, 2 for the two
                        // invoices in KF; the checks wait for it first.
                        Ui.Czekaj(() => Pasek(vrtOkno, "Odśwież").Last() == "Rekordów: 2");
                        Assert.Equal(new[] { "elmeTia", "Importuj", "Pobierz z ftp", "Wyczyść" }, Pasek(vrtOkno, "elmeTia"));
                        Assert.Equal(vrtDol.Concat(new[] { "Rekordów: 2" }), Pasek(vrtOkno, "Odśwież"));
                        // The module's own bars are hidden: its items show once, on the form.
                        Assert.DoesNotContain(Odpowiedzi.Kontrolki(Panel(vrtOkno)).OfType<ToolStrip>(), p => p.Visible);

                        Nawigacja(vrtOkno, "Eksport zamówień");
                        // 0 orders, since the order list opens on today's date and the demo data
                        // has none for it.
                        Ui.Czekaj(() => Pasek(vrtOkno, "Odśwież").Last() == "Rekordów: 0");
                        Assert.Equal(new[] { "elmeTia", "Eksportuj", "Wyślij na ftp", "Wyczyść" }, Pasek(vrtOkno, "elmeTia"));
                        Assert.Equal(vrtDol.Concat(new[] { "Rekordów: 0" }), Pasek(vrtOkno, "Odśwież"));
                    }
                }
            });
        }

        [Fact]
        public void Odswiez_wczytuje_modul_ponownie()
        {
            Ui.Uruchom(() =>
            {
                using (Frm_Glowna vrtOkno = Glowna())
                {
                    Nawigacja(vrtOkno, "Import faktur");
                    Ui.Czekaj(() => Wiersze(Panel(vrtOkno), "Numer faktury").Length == 2);
                    // Deletes one invoice file after the list has loaded; only a reload can drop
                    // that invoice from the grid.
                    File.Delete(Path.Combine(vrcKF, "FV_55_2024.xml"));

                    Kliknij(vrtOkno, "Odśwież");

                    // After the reload only FV 101/2024 remains, and the count on the bar follows
                    // it.
                    Assert.Equal(new[] { "FV 101/2024" }, Wiersze(Panel(vrtOkno), "Numer faktury"));
                    Assert.Contains("Rekordów: 1", Pasek(vrtOkno, "Odśwież"));
                }
            });
        }

        [Fact]
        public void Eksport_otwiera_podglad_wydruku()
        {
            Ui.Uruchom(() =>
            {
                using (Frm_Glowna vrtOkno = Glowna())
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(Odpowiedzi.Przycisk("Zamknij")))
                {
                    // The single step closes the print preview with "Zamknij"; the preview's title
                    // is asserted after the click.
                    Nawigacja(vrtOkno, "Eksport zamówień");
                    Kliknij(vrtOkno, "Eksport");
                    Sprawdz(vrtOdpowiedzi);
                    Assert.StartsWith("Podgląd wydruku", vrtOdpowiedzi.Teksty.Single());
                }
            });
        }

        [Fact]
        public void Kreator_wariantow_zapisuje_wariant_widoczny_potem_w_podmenu()
        {
            Ui.Uruchom(() =>
            {
                using (Frm_Glowna vrtOkno = Glowna())
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(f =>
                {
                    // Names the variant in the editor's txtNazwa field, then saves and closes in
                    // one step; && presses Zamknij only when Zapisz returned true.
                    Odpowiedzi.Kontrolki(f).Single(k => k.Name == "txtNazwa").Text = "Mój";
                    return Odpowiedzi.Nacisnij(f, "Zapisz") && Odpowiedzi.Nacisnij(f, "Zamknij");
                }))
                {
                    Nawigacja(vrtOkno, "Eksport zamówień");
                    Kliknij(vrtOkno, "Kreator wariantów");
                    Sprawdz(vrtOdpowiedzi);
                    Assert.StartsWith("Kreator wariantów", vrtOdpowiedzi.Teksty.Single());

                    // The variant item now carries the saved name in its own text, and its
                    // sub-menu lists that name.
                    ToolStripDropDownItem vrtWarianty = (ToolStripDropDownItem)Paski(vrtOkno).SelectMany(p => p.Items.Cast<ToolStripItem>()).Single(e => e.Text == "Wariant (Mój)");
                    Assert.Equal(new[] { "Mój" }, vrtWarianty.DropDownItems.Cast<ToolStripItem>().Select(e => e.Text));
                    // Merged again after the editor: still once.
                    Assert.Equal(new[] { "elmeTia", "Eksportuj", "Wyślij na ftp", "Wyczyść" }, Pasek(vrtOkno, "elmeTia"));
                }
            });
        }

        [Fact]
        public void O_programie_pokazuje_nazwe_i_wersje()
        {
            Ui.Uruchom(() =>
            {
                using (Frm_Glowna vrtOkno = Glowna())
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(Odpowiedzi.Przycisk("OK")))
                {
                    Kliknij(vrtOkno, "Informacje", "O programie");
                    Sprawdz(vrtOdpowiedzi);
                    // The name and the version are on separate lines of the message.
                    Assert.Contains(Cl_Wspolna.vrsProgramNazwa + "\nWersja: " + Cl_Wspolna.vrsWersja, vrtOdpowiedzi.Teksty.Single());
                }
            });
        }

        /// <summary>"Nie" keeps the window; "Tak" ends the program without asking again on closing.</summary>
        [Fact]
        public void Zamknij_pyta_i_konczy_tylko_po_potwierdzeniu()
        {
            Ui.Uruchom(() =>
            {
                string vrtPytanie = "Czy na pewno chcesz zakończyć pracę programu?";
                using (Frm_Glowna vrtOkno = Glowna())
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(Odpowiedzi.Przycisk("Nie"), Odpowiedzi.Przycisk("Tak")))
                {
                    Kliknij(vrtOkno, "Program", "Zamknij");
                    Assert.Contains(vrtPytanie, vrtOdpowiedzi.Teksty.Single());
                    // After "Nie" the window is still shown.
                    Assert.True(vrtOkno.Visible);

                    Kliknij(vrtOkno, "Program", "Zamknij");
                    // Application.Exit posts a quit; letting it through keeps it from ending a later dialog.
                    Application.DoEvents();
                    Sprawdz(vrtOdpowiedzi);
                    // Two texts in all: the second click asks once, and closing the window asks
                    // nothing more.
                    Assert.Equal(2, vrtOdpowiedzi.Teksty.Count);
                    Assert.True(vrtOkno.IsDisposed);
                }
            });
        }

        [Fact]
        public void Lista_faktur_pokazuje_pliki_xml_z_KF_z_numerem_data_i_dostawca()
        {
            // A non-XML file in KF, which the list must not show.
            File.WriteAllText(Path.Combine(vrcKF, "notatka.txt"), "nie faktura");
            Ui.Uruchom(() =>
            {
                using (Frm_Glowna vrtOkno = Glowna())
                {
                    Nawigacja(vrtOkno, "Import faktur");
                    Ui.Czekaj(() => Wiersze(Panel(vrtOkno), "Numer faktury").Length == 2);
                    // Each row shows the number, the sale date and the seller read from one
                    // invoice file; dates appear as yyyy-MM-dd.
                    Assert.Equal(new[] { "FV 101/2024|2024-05-21|Elektro-Hurt Sp. z o.o.", "FV 55/2024|2024-05-22|Oświetlenie Plus S.A." },
                        Wiersze(Panel(vrtOkno), "Numer faktury", "Data sprzedaży", "Dostawca"));
                }
            });
        }

        /// <summary>The order module on a window of its own, its list filtered to 20 May 2024.</summary>
        private static void Zamowienia(Action<UC_Zamowienie> vrpAkcja)
        {
            Ui.Uruchom(() =>
            {
                // A plain Form hosts the module alone, so Paski on the module reads its own bars
                // and not those of a main window.
                using (Form vrtOkno = new Form())
                {
                    UC_Zamowienie vrtModul = new UC_Zamowienie { Dock = DockStyle.Fill };
                    vrtOkno.Controls.Add(vrtModul);
                    vrtOkno.Show();
                    Application.DoEvents();
                    // Opened on today's orders: none in the demo data.
                    Assert.Empty(Wiersze(vrtModul, "Numer"));
                    Odpowiedzi.Kontrolki(vrtModul).OfType<DateEdit>().Single(d => d.Name == "frdatDataOd").DateTime = new DateTime(2024, 5, 20);
                    // The upper bound of 23:59:59 covers the whole of 20 May.
                    Odpowiedzi.Kontrolki(vrtModul).OfType<DateEdit>().Single(d => d.Name == "frdatDataDo").DateTime = new DateTime(2024, 5, 20, 23, 59, 59);
                    // The grid changes only after Filtruj is clicked.
                    Odpowiedzi.Kontrolki(vrtModul).OfType<SimpleButton>().Single(p => p.Text == "Filtruj").PerformClick();
                    vrpAkcja(vrtModul);
                }
            });
        }

        [Fact]
        public void Lista_zamowien_miedzy_datami_po_Filtruj()
        {
            Zamowienia(vrtModul =>
            {
                // The two orders of 20 May, in the sorted order Wiersze returns.
                Assert.Equal(new[] { "ZD 2/2024|Oświetlenie Plus", "ZD 3/2024|Kable Nord" }, Wiersze(vrtModul, "Numer", "Kontrahent"));
                // With no main window to merge into, the count is on the module's own bars.
                Assert.Contains("Rekordów: 2", Paski(vrtModul).SelectMany(p => p.Items.Cast<ToolStripItem>()).Select(e => e.Text));
            });
        }

        /// <summary>Ticks the first orders in the grid's check-box column, as a click does.</summary>
        private static void Zaznacz(UC_Zamowienie vrpModul, int vrpIle)
        {
            // OnCellClick is protected, so it is invoked by reflection. Calling it on rows 0 to
            // vrpIle-1 of the Eksportuj column ticks the first rows in grid order.
            DataGridView vrtSiatka = Odpowiedzi.Kontrolki(vrpModul).OfType<DataGridView>().Single();
            MethodInfo vrtKlik = typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance);
            int vrtKolumna = vrtSiatka.Columns.Cast<DataGridViewColumn>().Single(k => k.HeaderText == "Eksportuj").Index;
            for (int w = 0; w < vrpIle; w++)
            {
                vrtKlik.Invoke(vrtSiatka, new object[] { new DataGridViewCellEventArgs(vrtKolumna, w) });
            }
        }

        /// <summary>KZ names a folder that is gone: the order is reported, the export ends and the cursor is back.</summary>
        [Fact]
        public void Eksport_zamowien_do_brakujacego_katalogu_zglasza_blad()
        {
            Cl_Parametr vrtParametr = new Cl_Parametr();
            vrtParametr.Zaladuj();
            // KZ now names a subfolder "brak" that is never created.
            vrtParametr.Aktualizuj("KZ", Path.Combine(vrcKZ, "brak"), vrtParametr.Pobierz("KZ").Opis, true);
            Zamowienia(vrtModul =>
            {
                Zaznacz(vrtModul, 1);
                // Two OK steps: first the error naming the folder, then the message that the
                // export has ended.
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(Odpowiedzi.Przycisk("OK"), Odpowiedzi.Przycisk("OK")))
                {
                    Kliknij(vrtModul, "Eksportuj");
                    Sprawdz(vrtOdpowiedzi);
                    Assert.Contains("brak", vrtOdpowiedzi.Teksty[0]);
                    Assert.Contains("Zakończono eksport zamówień.", vrtOdpowiedzi.Teksty[1]);
                }
                // The cursor is back to the default even after the error.
                Assert.Equal(Cursors.Default, vrtModul.Cursor);
            });
        }

        [Fact]
        public void Eksport_zamowien_jeden_plik_Document_Order_na_zaznaczone_zamowienie()
        {
            Zamowienia(vrtModul =>
            {
                // Ticks both listed orders, ZD 2/2024 and ZD 3/2024, and each one gives its own
                // file.
                Zaznacz(vrtModul, 2);
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(Odpowiedzi.Przycisk("OK")))
                {
                    Kliknij(vrtModul, "Eksportuj");
                    Sprawdz(vrtOdpowiedzi);
                    Assert.Contains("Zakończono eksport zamówień.", vrtOdpowiedzi.Teksty.Single());
                }
            });

            // The file name is the order number with spaces and slashes turned into underscores,
            // so "ZD 3/2024" gives "ZD_3_2024.xml".
            Assert.Equal(new[] { "ZD_2_2024.xml", "ZD_3_2024.xml" }, Directory.GetFiles(vrcKZ).Select(Path.GetFileName).OrderBy(n => n));
            XElement vrtZamowienie = XDocument.Load(Path.Combine(vrcKZ, "ZD_3_2024.xml")).Root;
            Assert.Equal("Document-Order", vrtZamowienie.Name.LocalName);
            Assert.Equal("ZD 3/2024", (string)vrtZamowienie.Element("Order-Header").Element("OrderNumber"));
            XElement vrtStrony = vrtZamowienie.Element("Order-Parties");
            // The buyer's ILN is the GLND stored in the constructor.
            Assert.Equal(new[] { "5901234000017", "779-234-56-74", "Sklep Demo Sp. z o.o." },
                new[] { "ILN", "TaxID", "Name" }.Select(e => (string)vrtStrony.Element("Buyer").Element(e)));
            Assert.Equal(new[] { "270456788", "Kable Nord Sp. z o.o.", "KABLE" },
                new[] { "ILN", "Name", "CodeByBuyer" }.Select(e => (string)vrtStrony.Element("Seller").Element(e)));
            // Each line gives its number, EAN, quantity with three decimals, unit and net price
            // with two decimals.
            Assert.Equal(new[] { "1|5901234100021|0.500|KMT|9500.00", "2|5901234100014|100.000|MTR|2.10" },
                vrtZamowienie.Element("Order-Lines").Elements("Line").Select(l => l.Element("Line-Item")).Select(p => string.Join("|",
                    new[] { "LineNumber", "EAN", "OrderedQuantity", "UnitOfMeasure", "OrderedUnitNetPrice" }.Select(e => (string)p.Element(e)))));
            // TotalLines counts the 2 lines. TotalOrderedAmount 100.500 is the sum of the
            // quantities, 0.500 + 100.000, not of the line values.
            Assert.Equal(new[] { "2", "100.500" }, new[] { "TotalLines", "TotalOrderedAmount" }.Select(e => (string)vrtZamowienie.Element("Order-Summary").Element(e)));
            // Each file holds its own order's lines only.
            Assert.Equal(new[] { "Żarówka LED 9W E27" }, XDocument.Load(Path.Combine(vrcKZ, "ZD_2_2024.xml")).Descendants("ItemDescription").Select(e => e.Value));
        }

        [Fact]
        public void Parametry_faktur_podaja_formy_platnosci_z_bazy_i_wymagaja_wyboru()
        {
            Ui.Uruchom(() =>
            {
                using (Frm_ParametryFaktur vrtOkno = new Frm_ParametryFaktur())
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(Odpowiedzi.Przycisk("OK")))
                {
                    vrtOkno.Show();
                    // The window's only combo box lists the payment forms read from the database,
                    // shown through GetItemText.
                    ComboBox vrtFormy = Odpowiedzi.Kontrolki(vrtOkno).OfType<ComboBox>().Single();
                    Assert.Equal(new[] { "Gotówka", "Przelew 14 dni", "Karta płatnicza" }, vrtFormy.Items.Cast<object>().Select(vrtFormy.GetItemText));

                    // Ticking this box makes choosing a payment form required.
                    Odpowiedzi.Kontrolki(vrtOkno).OfType<CheckBox>().Single(k => k.Text == "Inna porma płatności").Checked = true;
                    Odpowiedzi.Nacisnij(vrtOkno, "OK");
                    Sprawdz(vrtOdpowiedzi);
                    Assert.Contains("Wybierz formę płatności", vrtOdpowiedzi.Teksty.Single());
                    // OK with no form chosen shows a message and leaves DialogResult at None, so
                    // the window stays open.
                    Assert.Equal(DialogResult.None, vrtOkno.DialogResult);

                    vrtFormy.SelectedIndex = 2;
                    Odpowiedzi.Nacisnij(vrtOkno, "OK");
                    Assert.Equal(DialogResult.OK, vrtOkno.DialogResult);
                    // With the third entry chosen, OK gives FormaPlatnosci 3 and TypPlatnosci 2.
                    Assert.Equal(new[] { 3, 2 }, new[] { vrtOkno.FormaPlatnosci, vrtOkno.TypPlatnosci });
                }
            });
        }
    }
}
