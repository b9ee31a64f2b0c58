/*
 * Drives the add-on's EDI invoice import end to end through its own window. Each test copies an
 * example XML invoice, sometimes edited, into a fresh KF folder. It then opens the invoice module,
 * ticks every listed row, presses "Importuj" and answers each modal dialog with a scripted step,
 * in order. The constructor builds the demo database, sets the login, the Polish culture and the
 * baseline parameters, and Dispose undoes the culture and the database. The tests then check the
 * new rows in dok__Dokument and dok_Pozycja, the per-invoice log in KF, which folder holds the XML
 * and vrcWierszePo, which only Importuj sets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using elmeTia;
using elmeTia.Administracja;
using KomunikacjaZEDI.Faktury;
using Xunit;

namespace KomunikacjaZEDI.Tests
{
    /// <summary>
    /// "Importuj" of the invoice module: ticked EDI invoices become Subiekt documents through the Sfera
    /// stand-in, on a fresh demo database, with folders KF and KFZ of their own.
    /// </summary>
    public class ImportTesty : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test case, so each test gets its own
        /// demo database and its own pair of folders.
        /// </summary>
        private readonly BazaDemo vrcBaza = new BazaDemo();
        /// <summary>
        /// Invoices are listed from KF. The tests show an imported file moves to KFZ, while one
        /// that fails stays in KF.
        /// </summary>
        private readonly string vrcKF = Srodowisko.NowyKatalog();
        private readonly string vrcKFZ = Srodowisko.NowyKatalog();
        /// <summary>
        /// Holds the culture found before the switch to pl-PL, so Dispose can put it back.
        /// </summary>
        private CultureInfo vrcKultura;
        /// <summary>
        /// Number of rows the module's list still shows after the import. 0 means every ticked
        /// invoice left KF, and 1 means the single invoice is still there.
        /// </summary>
        private int vrcWierszePo;

        public ImportTesty()
        {
            Ui.Uruchom(() =>
            {
                vrcBaza.ZalozDodatek();
                // Login values the add-on reads from Cl_Wspolna. They are set before any module is
                // opened.
                Cl_Wspolna.vrsUzytkownikNazwa = "Szef";
                Cl_Wspolna.vrsUzytkownikHaslo = "demo";
                // The import reads "2.15" as "2,15": it runs on a Polish system, as the add-on's users do.
                vrcKultura = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            });
            // Baseline for every test. DokTyp 0 gives an FZ document, and the PZ test shows DokTyp
            // 1 gives dok_Typ 10. TypKon 0 finds the supplier by NIP, and TypKon 1 finds it by
            // REGON. BladTow and DodKK start off. Tests call Parametry again to override single
            // values.
            Parametry("KF", vrcKF, "KFZ", vrcKFZ, "SKUTEK", 2, "DokTyp", 0, "TypKon", 0, "BladTow", false, "DodKK", false);
        }

        public void Dispose()
        {
            Ui.Uruchom(() => Thread.CurrentThread.CurrentCulture = vrcKultura);
            vrcBaza.Dispose();
        }

        /// <summary>
        /// Takes flat name/value pairs. An odd count throws at vrpPary[i + 1]. Every update keeps
        /// the parameter's current description read through Pobierz, so only the value changes.
        /// </summary>
        private void Parametry(params object[] vrpPary)
        {
            Cl_Parametr vrtParametr = new Cl_Parametr();
            vrtParametr.Zaladuj();
            for (int i = 0; i < vrpPary.Length; i += 2)
            {
                vrtParametr.Aktualizuj((string)vrpPary[i], vrpPary[i + 1], vrtParametr.Pobierz((string)vrpPary[i]).Opis, true);
            }
        }

        /// <summary>Puts an example invoice into KF, with one text replaced.</summary>
        private void Faktura(string vrpPlik, string vrpCo = "", string vrpNaCo = "")
        {
            // Example invoices are read from the Dane folder beside the test assembly.
            string vrtTresc = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dane", vrpPlik));
            // Keeps the file name. An empty vrpCo copies the text unchanged, because
            // String.Replace throws ArgumentException on an empty search text. An empty vrpNaCo is
            // allowed and deletes the text.
            File.WriteAllText(Path.Combine(vrcKF, vrpPlik), vrpCo == "" ? vrtTresc : vrtTresc.Replace(vrpCo, vrpNaCo));
        }

        /// <summary>
        /// Opens the invoice module, ticks every listed invoice and presses "Importuj", answering the
        /// dialogs in order (from the opening on). Keeps the number of invoices listed afterwards.
        /// </summary>
        private void Importuj(params Func<Form, bool>[] vrpKroki)
        {
            // Each step gets the dialog's Form and returns the result of pressing a button. Steps
            // begin with the dialogs that appear while the module opens, such as "Parametry
            // faktur" or a read error. Odpowiedzi hands them out in the order given.
            Ui.Uruchom(() =>
            {
                using (Form vrtOkno = new Form())
                using (Odpowiedzi vrtOdpowiedzi = new Odpowiedzi(vrpKroki))
                {
                    UC_Faktura vrtModul = new UC_Faktura { Dock = DockStyle.Fill };
                    vrtOkno.Controls.Add(vrtModul);
                    vrtOkno.Show();
                    // Pumps pending messages after Show so the grid and its data source exist
                    // before they are read.
                    Application.DoEvents();
                    // Single fails the test if the module shows no grid or more than one.
                    BindingSource vrtLista = (BindingSource)Odpowiedzi.Kontrolki(vrtModul).OfType<DevExpress.XtraGrid.GridControl>().Single().DataSource;
                    // Fails early when KF produced no listed invoice, instead of pressing Importuj
                    // with nothing ticked.
                    Assert.NotEmpty(vrtLista);
                    foreach (DataRowView vrdWiersz in vrtLista)
                    {
                        // Ticks the rows through the bound DataRow, not through grid cells, so
                        // every listed invoice is selected.
                        vrdWiersz.Row["importuj"] = true;
                    }
                    // Finds the button by caption across all tool strips. Single throws if the
                    // caption is missing or appears twice.
                    Odpowiedzi.Kontrolki(vrtModul).OfType<ToolStrip>().SelectMany(p => p.Items.Cast<ToolStripItem>())
                        .Single(e => e.Text == "Importuj").PerformClick();
                    // Any dialog no step was scripted for counts as unexpected. Leftover steps
                    // mean an expected dialog never appeared. Both fail the test.
                    Assert.Empty(vrtOdpowiedzi.Nieoczekiwane);
                    Assert.Equal(0, vrtOdpowiedzi.Pozostale);
                    // Read while the window is still open, after the module has refreshed its list
                    // following the import.
                    vrcWierszePo = vrtLista.Count;
                }
            });
        }

        /// <summary>A dialog step: checks that the window says the text, then presses the button.</summary>
        private static Func<Form, bool> Okno(string vrpTekst, string vrpPrzycisk)
        {
            return f =>
            {
                // Contains matches part of the window text, so a step may pin only a fragment such
                // as "nie istnieje.".
                Assert.Contains(vrpTekst, Odpowiedzi.Tekst(f));
                return Odpowiedzi.Nacisnij(f, vrpPrzycisk);
            };
        }

        private DataTable Tabela(string vrpSql)
        {
            DataTable vrtTabela = new DataTable();
            // Also used for UPDATE statements. Fill runs the command and leaves the table empty.
            using (SqlDataAdapter vrtAdapter = new SqlDataAdapter(vrpSql, vrcBaza.CiagPolaczenia))
            {
                vrtAdapter.Fill(vrtTabela);
            }
            return vrtTabela;
        }

        /// <summary>Documents the import added (the demo data has dok_Id 1..4).</summary>
        private DataTable NoweDokumenty()
        {
            // Ordered by dok_Id so rows come in the order the import created them.
            return Tabela("SELECT * FROM dok__Dokument WHERE dok_Id > 4 ORDER BY dok_Id");
        }

        private string Raport(string vrpNumer)
        {
            // The log name replaces every slash of the number with an underscore, so FV
            // 345/05/2024 becomes "FV 345_05_2024". It is read as code page 1250 so the Polish
            // letters in the assertions compare equal.
            return File.ReadAllText(Path.Combine(vrcKF, "Raport_Importu_" + vrpNumer + ".log"), System.Text.Encoding.GetEncoding(1250));
        }

        [Fact]
        public void Importuj_FakturaStajeSieDokumentemFZ()
        {
            // Copied unchanged, so the supplier NIP and both EANs match the demo data.
            Faktura("FV_101_2024.xml");

            Importuj(Okno("Parametry faktur", "OK"), Okno("Zakończono import faktur.", "OK"));

            // Single also checks that exactly one document was added.
            DataRow vrtDokument = NoweDokumenty().Rows.Cast<DataRow>().Single();
            Assert.Equal(1, vrtDokument["dok_Typ"]);
            Assert.Equal("FZ 2/2024", vrtDokument["dok_NrPelny"]);
            Assert.Equal("FV 101/2024", vrtDokument["dok_NrPelnyOryg"]);
            Assert.Equal(new DateTime(2024, 5, 21), vrtDokument["dok_DataWyst"]);
            Assert.Equal(1, vrtDokument["dok_PlatnikId"]);
            Assert.Equal((int)InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWszedl, vrtDokument["dok_Status"]);
            // The lines are 100 × 2.15 = 215 and 20 × 8.50 = 170 net. With no other payment form
            // chosen, the whole gross sum is cash.
            Assert.Equal(473.55m, vrtDokument["dok_WartBrutto"]);
            Assert.Equal(473.55m, vrtDokument["dok_KwGotowka"]);
            DataTable vrtPozycje = Tabela("SELECT ob_TowId, ob_Ilosc, ob_CenaNetto FROM dok_Pozycja WHERE ob_DokHanId = " + vrtDokument["dok_Id"] + " ORDER BY ob_Lp");
            // Both lines flattened in ob_Lp order as product, quantity, net price. "2.15" in the
            // XML became 2.15m under pl-PL.
            Assert.Equal(new object[] { 1, 100m, 2.15m, 3, 20m, 8.50m }, vrtPozycje.Rows.Cast<DataRow>().SelectMany(w => w.ItemArray));
            Assert.True(File.Exists(Path.Combine(vrcKFZ, "FV_101_2024.xml")));
            Assert.False(File.Exists(Path.Combine(vrcKF, "FV_101_2024.xml")));
            string vrtRaport = Raport("FV 101_2024");
            // The log prints prices with a comma because the culture is pl-PL.
            Assert.Contains("różni się od ostatniej ceny zakupu. Poprzednia cena: 2,10. Obecna cena: 2,15", vrtRaport);
            Assert.Contains("Zaimportowano fakturę o numerze FV 101/2024.", vrtRaport);
            Assert.Equal(0, vrcWierszePo);
        }

        [Fact]
        public void NieznanyDostawca_FakturaPominieta()
        {
            // Changes the supplier NIP so that no contractor matches it.
            Faktura("FV_101_2024.xml", "525-123-45-60", "999-999-99-99");

            Importuj(Okno("Parametry faktur", "OK"), Okno("Nie odnaleziono kontrahenta o numerze NIP: 999-999-99-99.", "OK"),
                Okno("Podczas importu pojawiły się błędy.", "OK"));

            Assert.Equal(0, NoweDokumenty().Rows.Count);
            // The invoice was skipped, so its file stays in KF and the row stays listed.
            Assert.True(File.Exists(Path.Combine(vrcKF, "FV_101_2024.xml")));
            Assert.Contains("Nie odnaleziono kontrahenta o numerze NIP: 999-999-99-99.", Raport("FV 101_2024"));
            Assert.Equal(1, vrcWierszePo);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ZablokowanyTowar_BladDokumentZapisanyTylkoPrzyBladTow(bool vrpBladTow)
        {
            Parametry("BladTow", vrpBladTow);
            // Swaps the second line's EAN for that of a product the log reports as blocked.
            Faktura("FV_101_2024.xml", "5901234100038", "5901234100045");

            if (vrpBladTow)
            {
                // With BladTow on, no per-invoice error dialog appears. The invoice is saved
                // without the blocked line, and the file moves to KFZ.
                Importuj(Okno("Parametry faktur", "OK"), Okno("Podczas importu pojawiły się błędy.", "OK"));
            }
            else
            {
                // With BladTow off, the whole invoice is rejected and its file stays in KF.
                Importuj(Okno("Parametry faktur", "OK"), Okno("Faktura o numerze FV 101/2024 nie została zaimportowana z powodu błędów.", "OK"),
                    Okno("Podczas importu pojawiły się błędy.", "OK"));
            }

            DataTable vrtDokumenty = NoweDokumenty();
            Assert.Equal(vrpBladTow ? 1 : 0, vrtDokumenty.Rows.Count);
            Assert.Equal(vrpBladTow, File.Exists(Path.Combine(vrcKFZ, "FV_101_2024.xml")));
            string vrtRaport = Raport("FV 101_2024");
            Assert.Contains("Towar o Kodzie EAN: 5901234100045(Gniazdo podwójne białe) został zablokowany (linia 2).", vrtRaport);
            if (vrpBladTow)
            {
                // Only the first line's product 1 reached the document.
                Assert.Equal(new object[] { 1 }, Tabela("SELECT ob_TowId FROM dok_Pozycja WHERE ob_DokHanId = " + vrtDokumenty.Rows[0]["dok_Id"]).Rows.Cast<DataRow>().Select(w => w[0]));
                Assert.Contains("Zaimportowano fakturę o numerze FV 101/2024 z błędami.", vrtRaport);
            }
        }

        [Theory]
        [InlineData("Tak")]
        [InlineData("Nie")]
        public void PowtorzonyNumerOryginalny_PytaPrzedImportem(string vrpPrzerwac)
        {
            // Gives the invoice an original number that the demo data already holds, which
            // triggers the question.
            Faktura("FV_101_2024.xml", "FV 101/2024", "FV 345/05/2024");

            Importuj(Okno("Parametry faktur", "OK"),
                Okno("W bazie danych znajduje się już dokument o numerze oryginalnym: FV 345/05/2024. Czy przerwać import?", vrpPrzerwac),
                Okno(vrpPrzerwac == "Tak" ? "Podczas importu pojawiły się błędy." : "Zakończono import faktur.", "OK"));

            Assert.Equal(vrpPrzerwac == "Tak" ? 0 : 1, NoweDokumenty().Rows.Count);
            Assert.Contains(vrpPrzerwac == "Tak" ? "Przerwano import dokumentu o numerze FV 345/05/2024" : "Został zaimportowany ponownie.",
                Raport("FV 345_05_2024"));
        }

        [Fact]
        public void PZvDostawcaPoRegonie()
        {
            // Switches to a PZ document, with the supplier found by REGON instead of NIP.
            Parametry("DokTyp", 1, "TypKon", 1);
            // A 13-digit ILN, as suppliers send it: too long for an int.
            Tabela("UPDATE kh__Kontrahent SET kh_REGON = '5901234000024' WHERE kh_Id = 1");
            // The invoice's ILN is changed to the same 13 digits, so only a REGON match can find
            // contractor 1.
            Faktura("FV_101_2024.xml", "<ILN>141234562</ILN>", "<ILN>5901234000024</ILN>");

            Importuj(Okno("Parametry faktur", "OK"), Okno("Zakończono import faktur.", "OK"));

            DataRow vrtDokument = NoweDokumenty().Rows.Cast<DataRow>().Single();
            Assert.Equal(10, vrtDokument["dok_Typ"]);
            Assert.Equal("PZ 1/2024", vrtDokument["dok_NrPelny"]);
            Assert.Equal(1, vrtDokument["dok_PlatnikId"]);
            // Contractor 1 is both payer and recipient on the PZ.
            Assert.Equal(1, vrtDokument["dok_OdbiorcaId"]);
            Assert.Equal(2, Tabela("SELECT ob_Id FROM dok_Pozycja WHERE ob_DokHanId = " + vrtDokument["dok_Id"]).Rows.Count);
        }

        [Theory]
        [InlineData("Przelew 14 dni", "dok_KwKredyt", "dok_KredytId", 2)]
        [InlineData("Karta płatnicza", "dok_KwKarta", "dok_KartaId", 3)]
        public void WybranaFormaPlatnosci_CalaKwotaWTejFormie(string vrpForma, string vrpKwota, string vrpFormaId, int vrpFpId)
        {
            Faktura("FV_101_2024.xml");

            // The first dialog is the parameters window. The step ticks the checkbox by its
            // caption as written and picks the form in its only combo box. A caption not in the
            // list gives index -1, which leaves nothing selected.
            Importuj(f =>
            {
                Odpowiedzi.Kontrolki(f).OfType<CheckBox>().Single(k => k.Text == "Inna porma płatności").Checked = true;
                ComboBox vrtFormy = Odpowiedzi.Kontrolki(f).OfType<ComboBox>().Single();
                vrtFormy.SelectedIndex = vrtFormy.Items.IndexOf(vrpForma);
                return Odpowiedzi.Nacisnij(f, "OK");
            }, Okno("Zakończono import faktur.", "OK"));

            DataRow vrtDokument = NoweDokumenty().Rows.Cast<DataRow>().Single();
            // Cash drops to 0 and the full 473.55 lands in the chosen form's amount column, with
            // that form's id.
            Assert.Equal(new object[] { 0m, 473.55m, vrpFpId }, new[] { vrtDokument["dok_KwGotowka"], vrtDokument[vrpKwota], vrtDokument[vrpFormaId] });
        }

        /// <summary>
        /// An unknown EAN: the user creates the product on Subiekt's card and saves it or closes the card,
        /// or picks an existing product (found by searching) and adds the EAN to its extra barcodes.
        /// </summary>
        [Theory]
        [InlineData("Zapisz")]
        [InlineData("Zamknij")]
        [InlineData("OK")]
        public void NieznanyKod_NowyLubIstniejacyTowar(string vrpWybor)
        {
            // DodKK is on in every test that reaches the product dialogs.
            Parametry("DodKK", true);
            // FV_55_2024 comes from supplier 2 and has one line with an unknown EAN.
            Faktura("FV_55_2024.xml");
            // These two steps are shared by the "Zapisz" and "Zamknij" cases: confirm the
            // question, then open a new product from the choice window.
            Func<Form, bool> vrtPytanie = Okno("Towar o kodzie EAN \"5908888000011\" (Lampa sufitowa LED 18W) nie istnieje.", "Tak");
            Func<Form, bool> vrtNowy = Okno("Wybór towaru - Lampa sufitowa LED 18W EAN: 5908888000011", "Nowy towar");

            if (vrpWybor == "OK")
            {
                // "OK" case: types "LED 9W" into the search box of the choice window and picks the
                // product found, which is product 5. The EAN is then added to its extra barcodes.
                Importuj(Okno("Parametry faktur", "OK"), vrtPytanie, f =>
                {
                    Odpowiedzi.Kontrolki(f).OfType<TextBox>().Single().Text = "LED 9W";
                    return Odpowiedzi.Nacisnij(f, "OK");
                }, Okno("Dodać kod EAN \"5908888000011\" do listy dodadkowych kodów kreskowych towaru?", "Tak"), Okno("Zakończono import faktur.", "OK"));
            }
            else if (vrpWybor == "Zapisz")
            {
                // "Zapisz" case: the product card opens with symbol OP-LS18, and saving it creates
                // product 6.
                Importuj(Okno("Parametry faktur", "OK"), vrtPytanie, vrtNowy, Okno("OP-LS18", "Zapisz"), Okno("Zakończono import faktur.", "OK"));
            }
            else
            {
                // "Zamknij" case: closing the card cancels the product, so the invoice is rejected
                // and nothing is saved.
                Importuj(Okno("Parametry faktur", "OK"), vrtPytanie, vrtNowy, Okno("OP-LS18", "Zamknij"), Okno("Anulowano dodawanie towaru.", "OK"),
                    Okno("nie została zaimportowana z powodu błędów.", "OK"), Okno("Podczas importu pojawiły się błędy.", "OK"));
                Assert.Equal(0, NoweDokumenty().Rows.Count);
                return;
            }

            // The product id expected on the second document line. It is the existing product 5,
            // or the new product 6 after the first demo ids.
            int vrtTowar = vrpWybor == "OK" ? 5 : 6;
            if (vrpWybor == "OK")
            {
                Assert.Equal(5, Tabela("SELECT kk_IdTowar FROM tw_KodKreskowy WHERE kk_Kod = '5908888000011'").Rows[0][0]);
            }
            else
            {
                // The new product takes its name, its EAN as primary code and its purchase price
                // of 45 from the invoice line.
                Assert.Equal(new object[] { 6, "OP-LS18", "Lampa sufitowa LED 18W", 45m },
                    Tabela("SELECT tw_Id, tw_Symbol, tw_Nazwa, tw_CenaZakupu FROM tw__Towar WHERE tw_PodstKodKresk = '5908888000011'").Rows[0].ItemArray);
            }
            DataRow vrtDokument = NoweDokumenty().Rows.Cast<DataRow>().Single();
            Assert.Equal(2, vrtDokument["dok_PlatnikId"]);
            // Flattened in ob_Lp order: product 3 × 10, then the chosen product × 5.
            Assert.Equal(new object[] { 3, 10m, vrtTowar, 5m },
                Tabela("SELECT ob_TowId, ob_Ilosc FROM dok_Pozycja WHERE ob_DokHanId = " + vrtDokument["dok_Id"] + " ORDER BY ob_Lp").Rows.Cast<DataRow>().SelectMany(w => w.ItemArray));
        }

        /// <summary>
        /// A line linked in the product dialog to an existing product without a primary barcode (one of two
        /// such products): an unknown EAN becomes its primary code, an empty one is linked as it is. The
        /// document line is the product the user picked.
        /// </summary>
        [Theory]
        [InlineData("5908888000011")]
        [InlineData("")]
        public void PowiazanyTowarBezKodu_TrafiaNaDokument(string vrpEan)
        {
            Parametry("DodKK", true);
            // Products 2 and 5 lose their primary barcode, so two products lack one.
            Tabela("UPDATE tw__Towar SET tw_PodstKodKresk = '' WHERE tw_Id IN (2, 5)");
            // Keeps the unknown EAN, or deletes it when vrpEan is empty.
            Faktura("FV_55_2024.xml", "5908888000011", vrpEan);
            Func<Form, bool> vrtWybor = f =>
            {
                Assert.Contains("Wybór towaru - Lampa sufitowa LED 18W EAN: " + vrpEan, Odpowiedzi.Tekst(f));
                Odpowiedzi.Kontrolki(f).OfType<TextBox>().Single().Text = "LED 9W";
                return Odpowiedzi.Nacisnij(f, "OK");
            };

            if (vrpEan == "")
            {
                // Without an EAN, the first question is the missing-code one. The picked product
                // is linked and no code is added.
                Importuj(Okno("Parametry faktur", "OK"), Okno("Nie podano kodu EAN dla towaru \"Lampa sufitowa LED 18W\".", "Tak"), vrtWybor,
                    Okno("Zakończono import faktur.", "OK"));
            }
            else
            {
                // Product 5 has no primary code, so the EAN is offered as its primary barcode, not
                // as an extra one.
                Importuj(Okno("Parametry faktur", "OK"), Okno("nie istnieje.", "Tak"), vrtWybor,
                    Okno("Dodać kod EAN \"5908888000011\" jako podstawowy kod kreskowy towaru?", "Tak"), Okno("Zakończono import faktur.", "OK"));
                Assert.Equal("5908888000011", Tabela("SELECT tw_PodstKodKresk FROM tw__Towar WHERE tw_Id = 5").Rows[0][0]);
            }

            DataRow vrtDokument = NoweDokumenty().Rows.Cast<DataRow>().Single();
            // The second line is product 5, the product picked in the dialog.
            Assert.Equal(new object[] { 3, 5 },
                Tabela("SELECT ob_TowId FROM dok_Pozycja WHERE ob_DokHanId = " + vrtDokument["dok_Id"] + " ORDER BY ob_Lp").Rows.Cast<DataRow>().Select(w => w[0]));
        }

        /// <summary>
        /// A line whose position can't be added (no quantity), for a product found by its EAN or picked for
        /// a line without one: the line is an error, so the invoice is not saved and stays in KF.
        /// </summary>
        [Theory]
        [InlineData("5901234100052")]
        [InlineData("")]
        public void PozycjaZBledem_FakturaNieZapisana(string vrpEan)
        {
            Parametry("DodKK", true);
            // 5901234100052 is an EAN the demo data knows, since the last test finds product 5
            // with it. That case needs no product dialog.
            Faktura("FV_55_2024.xml", "5908888000011", vrpEan);
            string vrtPlik = Path.Combine(vrcKF, "FV_55_2024.xml");
            // Empties the quantity of the line whose quantity is 5.000, the second one, so its
            // position can't be added.
            File.WriteAllText(vrtPlik, File.ReadAllText(vrtPlik).Replace("<InvoiceQuantity>5.000</InvoiceQuantity>", "<InvoiceQuantity></InvoiceQuantity>"));
            // The first step presses OK without checking the text, so the line error's wording is
            // not pinned.
            Func<Form, bool>[] vrtKoniec = { Odpowiedzi.Przycisk("OK"), Okno("Faktura o numerze FV 55/2024 nie została zaimportowana z powodu błędów.", "OK"),
                Okno("Podczas importu pojawiły się błędy.", "OK") };

            if (vrpEan == "")
            {
                // An empty EAN first goes through the missing-code question and the product pick,
                // then ends like the other case.
                Importuj(new[] { Okno("Parametry faktur", "OK"), Okno("Nie podano kodu EAN", "Tak"), f =>
                {
                    Odpowiedzi.Kontrolki(f).OfType<TextBox>().Single().Text = "LED 9W";
                    return Odpowiedzi.Nacisnij(f, "OK");
                } }.Concat(vrtKoniec).ToArray());
            }
            else
            {
                Importuj(new[] { Okno("Parametry faktur", "OK") }.Concat(vrtKoniec).ToArray());
            }

            Assert.Equal(0, NoweDokumenty().Rows.Count);
            // The rejected invoice stays in KF.
            Assert.True(File.Exists(vrtPlik));
        }

        /// <summary>An invoice without its lines block ends the run with an error, and the end message says so.</summary>
        [Fact]
        public void FakturaBezPozycji_ImportKonczySieBledem()
        {
            Faktura("FV_101_2024.xml");
            string vrtPlik = Path.Combine(vrcKF, "FV_101_2024.xml");
            string vrtTresc = File.ReadAllText(vrtPlik);
            // Cuts from "<Invoice-Lines>" up to, but not including, "<Invoice-Summary>". If the
            // example lacked either tag, IndexOf would give -1 and Remove would throw.
            File.WriteAllText(vrtPlik, vrtTresc.Remove(vrtTresc.IndexOf("<Invoice-Lines>"), vrtTresc.IndexOf("<Invoice-Summary>") - vrtTresc.IndexOf("<Invoice-Lines>")));

            // The unchecked OK dismisses the error about the missing lines.
            Importuj(Okno("Parametry faktur", "OK"), Odpowiedzi.Przycisk("OK"), Okno("Podczas importu pojawiły się błędy.", "OK"));

            Assert.Equal(0, NoweDokumenty().Rows.Count);
        }

        /// <summary>
        /// A file cut off mid-way: its error is shown at each reading of KF and it is left in KF; the other
        /// invoices keep their own supplier, lines and file.
        /// </summary>
        [Fact]
        public void UszkodzonyPlik_PominietyAInneFakturyZachowujaSwojeDane()
        {
            Parametry("DodKK", true);
            Faktura("FV_101_2024.xml");
            // The unknown EAN becomes a known one, so this invoice runs without product dialogs.
            Faktura("FV_55_2024.xml", "5908888000011", "5901234100052");
            string vrtTresc = File.ReadAllText(Path.Combine(vrcKF, "FV_55_2024.xml")).Replace("FV 55/2024", "FV 1/2024");
            // A third file, renumbered FV 1/2024, cut before the first "</Line>" so its XML never
            // closes.
            File.WriteAllText(Path.Combine(vrcKF, "FV_1_2024.xml"), vrtTresc.Substring(0, vrtTresc.IndexOf("</Line>")));

            // The damaged file's error shows when the module opens, before "Parametry faktur". It
            // shows again after the summary, when KF is read once more. That is why the steps are
            // in this order.
            Importuj(Odpowiedzi.Przycisk("OK"), Okno("Parametry faktur", "OK"), Okno("Zakończono import faktur.", "OK"), Odpowiedzi.Przycisk("OK"));

            // Sorted by original number as text, so "FV 101/2024" comes before "FV 55/2024".
            DataTable vrtDokumenty = Tabela("SELECT dok_Id, dok_NrPelnyOryg, dok_PlatnikId FROM dok__Dokument WHERE dok_Id > 4 ORDER BY dok_NrPelnyOryg");
            Assert.Equal(new object[] { "FV 101/2024", 1, "FV 55/2024", 2 }, vrtDokumenty.Rows.Cast<DataRow>().SelectMany(w => new[] { w[1], w[2] }));
            // Lines in ob_Lp order: products 1 and 3 for FV 101/2024, and products 3 and 5 for FV
            // 55/2024.
            Assert.Equal(new object[] { 1, 3, 3, 5 }, vrtDokumenty.Rows.Cast<DataRow>().SelectMany(d =>
                Tabela("SELECT ob_TowId FROM dok_Pozycja WHERE ob_DokHanId = " + d[0] + " ORDER BY ob_Lp").Rows.Cast<DataRow>().Select(w => w[0])));
            // Only the damaged file stays in KF, and the list shows no row for it.
            Assert.Equal(new[] { "FV_1_2024.xml" }, Directory.GetFiles(vrcKF, "*.xml").Select(Path.GetFileName));
            Assert.Equal(0, vrcWierszePo);
        }
    }
}
