/*
 * Loads orders for a date range into a grid, lets the user tick rows, and writes each ticked order
 * as its own XML order file into the folder stored under parameter KZ. A second toolbar button
 * opens an FTP form and saves that form's error report. On load the date filter is set to the
 * current day; the grid's Load and the Filtruj button fill dok__Dokument through the table
 * adapter, and checkbox edits flip the row's eksportuj flag. Export runs in two phases: it first
 * copies ticked documents and their positions into the shared ds_Zamowienie tables, then walks
 * those tables to write one file per order.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.IO;
using System.Xml;
using elmeTia;
namespace KomunikacjaZEDI.Zamowienia {
    public partial class UC_Zamowienie : elmeTia.UC_Obiekt {
        /// <summary>
        /// Loaded once in the constructor and reloaded before an FTP send. It is read by key for
        /// the export folder (KZ), for the value written as buyer and delivery-point ILN (GLND),
        /// and for the FTP settings.
        /// </summary>
        elmeTia.Administracja.Cl_Parametr vrcParametr;
        /// <summary>
        /// Used only for the KRS() query that fills the buyer's court and capital information.
        /// </summary>
        KomunikacjaZEDI.DS_SubiektTableAdapters.QueriesTableAdapter vrcQA;
        /// <summary>
        /// Staging dataset: zamowienie header rows and zamowieniePozycja line rows, linked by
        /// zp_za_id to za_id. Both tables are cleared at the start of each export, so between runs
        /// they hold only the last export.
        /// </summary>
        DS_Zamowienie  ds_Zamowienie;
        /// <summary>
        /// InitializeComponent must run first because vrcGrid.Zaladuj needs grcZamowienia to exist.
        /// Parameters are loaded here so every handler can read them without loading them again.
        /// </summary>
        public UC_Zamowienie() {
            InitializeComponent();
            vrcModulNazwa = "Zamówienia";
            //Stworzenie okreslonego wariantu grida (nie zmienajac jednak jego ustawien w Subiekcie)
            vrcGrid = new elmeTia.Warianty.Cl_Wariant(1, Cl_Wspolna.vrsUzytkownikId);
            vrcGrid.Zaladuj(grcZamowienia);
            vrcParametr = new elmeTia.Administracja.Cl_Parametr();
            vrcParametr.Zaladuj();
            vrcQA = new  KomunikacjaZEDI.DS_SubiektTableAdapters.QueriesTableAdapter();
            ds_Zamowienie = new DS_Zamowienie();
        }
        /// <summary>
        /// Funkcja pozycja bar menagera dla wczytywanego kontenera (glownie UserKontrol) 
        /// </summary>
        public override DevExpress.XtraBars.BarManager ZwrocBarManagera() {
            // Hands the host the designer's bar manager, which holds the top toolbar, the main
            // menu and the status bar with the record counter.
            return barManager1;
        }
        /// <summary>
        /// Funkcja odswieza licznik rekordow w danej formatce
        /// </summary>
        public override void Odswiez() {
            // Counts the rows seen through the binding source over dok__Dokument; for example,
            // after a fill that returns 7 documents the caption reads "Rekordów: 7". Called after
            // every fill and after clearing the ticks.
            tblRekordow.Caption = "Rekordów: " + dokDokumentBindingSource1.Count;
            
        }
        /// <summary>
        /// Funkcja  do eksportu bez stowrzenia grida wykorzystuje gridView z tej formatki 
        /// </summary>
        public override void Eksport() {
            // Passes this form's own grid to the base class export overload, so no separate grid
            // has to be built.
            Eksport(grcZamowienia, true);
        }
        /// <summary>
        /// Export runs in two phases: first it builds staging rows for every ticked document, then
        /// it writes one XML file per staged order. Without KZ the method offers the settings form
        /// and returns either way, so nothing is exported in this click even if the user then sets
        /// the parameter.
        /// </summary>
        private void ttbEksportuj_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (vrcParametr.Pobierz("KZ") == null || vrcParametr.Pobierz("KZ").Wartosc.ToString() == "") {
                if (Cl_Wspolna.Pytanie("Nie ustawiono poprawnie parametrów aplikacji. Czy zrobić to teraz?"))
                {
                    Frm_Ustawienia frm = new Frm_Ustawienia();
                    frm.ShowDialog();
                }
                return;
            }
            // Every exit below restores the default cursor: the early returns, the staging catch
            // and the normal end.
            this.Cursor = Cursors.WaitCursor;
            try {
                //Nalezy wyczyscic zawartosc tabeli
                
                ds_Zamowienie.zamowienie.Clear();
                // Without clearing, orders staged by an earlier click would be written again
                // together with the new ones.
                ds_Zamowienie.zamowieniePozycja.Clear();
                //Wczytanie informacji o podmiocie
             

                KomunikacjaZEDI.DS_SubiektTableAdapters.podmiotTableAdapter podmiotTableAdapter = new KomunikacjaZEDI.DS_SubiektTableAdapters.podmiotTableAdapter();
                // The issuing party is read once per export. Its first row supplies the buyer data
                // for every order, so an empty podmiot table throws inside the loop and is
                // reported by the catch below.
                podmiotTableAdapter.Fill(dS_Subiekt.podmiot);
                // Walks every loaded document, but only rows whose eksportuj flag is set produce
                // an order.
                foreach (DS_Subiekt.dok__DokumentRow zamDokument in dS_Subiekt.dok__Dokument) {
                    //Sprawdzenie czy dany dokument jest zaznaczony
                    if (zamDokument.eksportuj) {
                        DS_Zamowienie.zamowienieRow zamowienieRow = ds_Zamowienie.zamowienie.NewzamowienieRow();
                        //Zawsze trzeba przypisac id i numer zamowienia poniewaz uzyjemy ich w wypisywaniu pozycji
                        //i dla kazdego zamowienia musi byc tworzony oddzielny plik.
                        zamowienieRow.za_nr_zam = zamDokument.dok_NrPelny;
                        // The issue date becomes OrderDate, while the fulfilment date is only kept
                        // on the staging row.
                        zamowienieRow.za_data_zam = zamDokument.dok_DataWyst;
                        zamowienieRow.za_zadana_data_dost = zamDokument.dok_TerminRealizacji;
                        zamowienieRow.za_uwagi = zamDokument.dok_Uwagi;
                        zamowienieRow.za_waluta = zamDokument.dok_Waluta;

                        //Wypełnienie danych dotyczących podmiotu wystawiającego
                        KomunikacjaZEDI.DS_Subiekt.podmiotRow podmiotRow = (KomunikacjaZEDI.DS_Subiekt.podmiotRow)dS_Subiekt.podmiot.Rows[0];
                        // This is checked inside the loop, so a missing GLND stops the whole
                        // method before the writing phase. No file is written for any order,
                        // including orders already staged in this run.
                        if (vrcParametr.Pobierz("GLND") == null || vrcParametr.Pobierz("GLND").Wartosc.ToString() == "") {
                            this.Cursor = Cursors.Default;
                            if (Cl_Wspolna.Pytanie("Nie ustawiono poprawnie parametrów aplikacji. Czy zrobić to teraz?")) {
                                Frm_Ustawienia frm = new Frm_Ustawienia();
                                frm.ShowDialog();
                                return;
                            }
                            return;
                        }
                        // The same GLND value is used again below as the delivery-point ILN.
                        zamowienieRow.za_gln_kupujacego = vrcParametr.Pobierz("GLND").Wartosc.ToString();
                        zamowienieRow.za_nip_kupujacego = podmiotRow.adr_NIP;
                        zamowienieRow.za_nazwa_kupujacego = podmiotRow.adr_NazwaPelna;
                        zamowienieRow.za_ulica_kupujacego = podmiotRow.adr_Adres;
                        zamowienieRow.za_miasto_kupujacego = podmiotRow.adr_Miejscowosc;
                        zamowienieRow.za_kod_poczt_kup = podmiotRow.adr_Kod;
                        zamowienieRow.za_kraj_kupujacego = podmiotRow.pa_KodPanstwaUE;
                        // The KRS query runs once for each exported order; its result is compared
                        // with two spaces when the file is written.
                        zamowienieRow.za_krs_kupujacego = vrcQA.KRS().ToString();
                        //Wypełnienie danych dotyczących sprzedawcy
                        zamowienieRow.za_kod_sprzed_wg_kup = zamDokument.adr_Symbol;
                        // The contractor's REGON field is what ends up as the Seller ILN in the
                        // file.
                        zamowienieRow.za_gln_sprzedawcy = zamDokument.kh_REGON;
                        zamowienieRow.za_nip_sprzedawcy = zamDokument.adr_NIP;
                        zamowienieRow.za_nazwa_sprzedawcy = zamDokument.adr_NazwaPelna;
                        zamowienieRow.za_ulica_sprzedawcy = zamDokument.adr_Adres;
                        zamowienieRow.za_miasto_sprzedawcy = zamDokument.adr_Miejscowosc;
                        zamowienieRow.za_kod_poczt_sprzed = zamDokument.adr_Kod;
                        zamowienieRow.za_kraj_sprzedawcy = zamDokument.pa_KodPanstwaUE;
                        zamowienieRow.za_gln_miejsca_dost = vrcParametr.Pobierz("GLND").Wartosc.ToString();
                        //Dodanie pozycji
                        decimal sumaIlosci = 0;
                        int iloscPozycji = 0;

                        // A fresh adapter for each order; positions are loaded per document, not
                        // all at once.
                        KomunikacjaZEDI.DS_SubiektTableAdapters.dok_PozycjaTableAdapter dok_PozycjaTableAdapter = new KomunikacjaZEDI.DS_SubiektTableAdapters.dok_PozycjaTableAdapter();
                        // Fills dok_Pozycja with the positions of this document, selected by its
                        // dok_Id.
                        dok_PozycjaTableAdapter.Fill(dS_Subiekt.dok_Pozycja, zamDokument.dok_Id);
                        foreach (DS_Subiekt.dok_PozycjaRow zamDokument_Pozycja in dS_Subiekt.dok_Pozycja) {
                            DS_Zamowienie.zamowieniePozycjaRow zamowieniePozycjaRow = ds_Zamowienie.zamowieniePozycja.NewzamowieniePozycjaRow();
                            // This is the link that the writing phase uses to pick the lines of
                            // each order from the shared line table.
                            zamowieniePozycjaRow.zp_za_id = zamowienieRow.za_id;
                            // Line numbers start at 1 within each order, e.g. three positions are
                            // numbered 1, 2 and 3, and za_ilosc_linii becomes 3.
                            iloscPozycji++;
                            zamowieniePozycjaRow.zp_nr_linii = iloscPozycji;
                            zamowieniePozycjaRow.zp_nazwa_prod = zamDokument_Pozycja.tw_Nazwa;
                            zamowieniePozycjaRow.zp_zam_ilosc = zamDokument_Pozycja.ob_Ilosc;
                            zamowieniePozycjaRow.zp_cena_netto = zamDokument_Pozycja.ob_CenaNetto;
                            zamowieniePozycjaRow.zp_rabat = zamDokument_Pozycja.ob_Rabat;
                            // The match is exact and case-sensitive: only "m" and "km" are mapped,
                            // so "M", "mb" or "szt" all become PCE.
                            if (zamDokument_Pozycja.ob_Jm == "m")
                            {
                                zamowieniePozycjaRow.zp_jedn_miary = "MTR";
                            }else if (zamDokument_Pozycja.ob_Jm == "km"){
                                zamowieniePozycjaRow.zp_jedn_miary = "KMT";
                            }else{
                                zamowieniePozycjaRow.zp_jedn_miary = "PCE";
                            }
                            // The base barcode feeds both the EAN and the buyer's item code, while
                            // the supplier code comes from tw_DostSymbol.
                            zamowieniePozycjaRow.zp_ean_prod = zamDokument_Pozycja.tw_PodstKodKresk;
                            zamowieniePozycjaRow.zp_kod_prod_sprzed = zamDokument_Pozycja.tw_DostSymbol; 
                            zamowieniePozycjaRow.zp_kod_prod_kup = zamDokument_Pozycja.tw_PodstKodKresk;
                            sumaIlosci = sumaIlosci + zamDokument_Pozycja.ob_Ilosc;

                            ds_Zamowienie.zamowieniePozycja.AddzamowieniePozycjaRow(zamowieniePozycjaRow);
                        }
                        // The header totals are set only after all positions are counted, and the
                        // header row is added after its lines.
                        zamowienieRow.za_ilosc_linii = iloscPozycji;
                        zamowienieRow.za_suma_zam_ilosci = sumaIlosci;
                        ds_Zamowienie.zamowienie.AddzamowienieRow(zamowienieRow);
                    }
                }
            } catch (Exception ex) {
                // Any failure in the staging phase reports its message and leaves the method, so
                // no file is written for this export.
                Cl_Wspolna.Blad(ex.Message);
                this.Cursor = Cursors.Default;
                return;
            }
            


            //Wykonanie pliku na podstawie DataSetu
            foreach (DS_Zamowienie.zamowienieRow zamowienieRow in ds_Zamowienie.zamowienie) {
                // Declared outside the try so the catch can close the half-written file and delete
                // it.
                System.IO.StreamWriter myWriter = null;
                try
                {
                    // The path is the KZ folder, a backslash, the order number with "/" and spaces
                    // replaced by "_", and ".xml". For example, "ZK 12/A" becomes "ZK_12_A.xml".
                    // An existing file is overwritten (append is false), and the text is encoded
                    // as UTF-8.
                    myWriter = new System.IO.StreamWriter(
                             vrcParametr.Pobierz("KZ").Wartosc.ToString() + "\\" + zamowienieRow.za_nr_zam.Replace("/", "_").Replace(' ', '_') + ".xml", false, System.Text.Encoding.UTF8);
                    //Utworzenie obiektu odpowiedzialnego za zapis
                    XmlTextWriter xmlWriter = new XmlTextWriter(myWriter);

                    //Zapis nagłówka
                    xmlWriter.WriteStartDocument();
                    // The writer does no indentation of its own, so every line break and tab in
                    // the output comes from these explicit WriteWhitespace calls. Any new element
                    // needs matching calls to keep the layout.
                    xmlWriter.WriteWhitespace("\r\n");
                    // The root holds four blocks in fixed order: Order-Header, Order-Parties,
                    // Order-Lines and Order-Summary.
                    xmlWriter.WriteStartElement("Document-Order");
                    xmlWriter.WriteWhitespace("\r\n");

                    //Zapis zawartości nagłówka
                    xmlWriter.WriteStartElement("Order-Header");
                    // The header holds the order number, the order date, the expected delivery
                    // date, the function code and the remarks.
                    xmlWriter.WriteWhitespace("\r\n");
                    //Numer zamówienia
                    xmlWriter.WriteWhitespace("\t");
                    xmlWriter.WriteElementString("OrderNumber", zamowienieRow.za_nr_zam);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Data zamówienia
                    xmlWriter.WriteWhitespace("\t");
                    // XmlConvert with the pattern yyyy-MM-dd writes only the date part of the
                    // issue date.
                    xmlWriter.WriteElementString("OrderDate", XmlConvert.ToString(zamowienieRow.za_data_zam, "yyyy-MM-dd"));
                    xmlWriter.WriteWhitespace("\r\n");
                    //Oczekiwana data dostawy
                    xmlWriter.WriteWhitespace("\t");
                    // The delivery date is computed when the file is written: today's date plus
                    // three days, so a file written on the 10th of a month carries the 13th.
                    xmlWriter.WriteElementString("ExpectedDeliveryDate", XmlConvert.ToString(DateTime.Now.Date.AddDays(3), "yyyy-MM-dd"));
                    xmlWriter.WriteWhitespace("\r\n");
                    
                    //Function Code
                    xmlWriter.WriteWhitespace("\t");
                    // A fixed value, written the same for every order.
                    xmlWriter.WriteElementString("DocumentFunctionCode", "O");
                    xmlWriter.WriteWhitespace("\r\n");
                    //Comment

                    xmlWriter.WriteWhitespace("\t");
                    xmlWriter.WriteElementString("Remarks", zamowienieRow.za_uwagi);
                    xmlWriter.WriteWhitespace("\r\n");
               
                    // Closes Order-Header; the whitespace after each end tag keeps the next block
                    // on its own line.
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteWhitespace("\r\n");

                    //Order-Parties
                    xmlWriter.WriteStartElement("Order-Parties");
                    // Order-Parties holds Buyer, BuyerHeadquarters, Seller and DeliveryPoint, in
                    // that order.
                    xmlWriter.WriteWhitespace("\r\n");

                    //Kupujący
                    xmlWriter.WriteWhitespace("\t");
                    // Buyer data comes from the first podmiot row, plus the GLND parameter for the
                    // ILN.
                    xmlWriter.WriteStartElement("Buyer");
                    xmlWriter.WriteWhitespace("\r\n");
                    
                    //GLN_Kupujacego
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("ILN", zamowienieRow.za_gln_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");
                    xmlWriter.WriteWhitespace("\t\t");
                    //Nip
                    xmlWriter.WriteElementString("TaxID", zamowienieRow.za_nip_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");

                    xmlWriter.WriteWhitespace("\t\t");
                    //Nazwa Firma
                    xmlWriter.WriteElementString("Name", zamowienieRow.za_nazwa_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Adres ulica
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("StreetAndNumber", zamowienieRow.za_ulica_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Adres miejscowosc
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("CityName", zamowienieRow.za_miasto_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Kod pocztowy
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("PostCode", zamowienieRow.za_kod_poczt_kup);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Kod kraju
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("Country", zamowienieRow.za_kraj_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Informacje o KRS
                    if (zamowienieRow.za_krs_kupujacego != "  ") {
                        xmlWriter.WriteWhitespace("\t\t");
                        xmlWriter.WriteElementString("CourtAndCapitalInformation", zamowienieRow.za_krs_kupujacego);
                        xmlWriter.WriteWhitespace("\r\n");
                    }

                    xmlWriter.WriteWhitespace("\t");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteWhitespace("\r\n");
                    //Lokalizacja Kupującego
                    xmlWriter.WriteWhitespace("\t");
                    // Repeats the buyer's ILN, name and address, without the tax ID and the KRS
                    // information.
                    xmlWriter.WriteStartElement("BuyerHeadquarters");
                    xmlWriter.WriteWhitespace("\r\n");
                    //GLN_Kupujacego
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("ILN", zamowienieRow.za_gln_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");
                    xmlWriter.WriteWhitespace("\t\t");
                    //Nazwa Firma
                    xmlWriter.WriteElementString("Name", zamowienieRow.za_nazwa_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Adres ulica
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("StreetAndNumber", zamowienieRow.za_ulica_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Adres miejscowosc
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("CityName", zamowienieRow.za_miasto_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Kod pocztowy
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("PostCode", zamowienieRow.za_kod_poczt_kup);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Kod kraju
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("Country", zamowienieRow.za_kraj_kupujacego);
                    xmlWriter.WriteWhitespace("\r\n");

                    xmlWriter.WriteWhitespace("\t");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteWhitespace("\r\n");
                                       
                    //Sprzedawca
                    xmlWriter.WriteWhitespace("\t");
                    // Seller data comes from the contractor on the source document, not from the
                    // parameters.
                    xmlWriter.WriteStartElement("Seller");
                    xmlWriter.WriteWhitespace("\r\n");

                    //GLN_Sprzedawcy
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("ILN", zamowienieRow.za_gln_sprzedawcy);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Nazwa Firma
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("Name", zamowienieRow.za_nazwa_sprzedawcy);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Adres ulica
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("StreetAndNumber", zamowienieRow.za_ulica_sprzedawcy);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Adres miejscowosc
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("CityName", zamowienieRow.za_miasto_sprzedawcy);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Kod pocztowy
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("PostCode", zamowienieRow.za_kod_poczt_sprzed);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Kod kraju
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("Country", zamowienieRow.za_kraj_sprzedawcy);
                    xmlWriter.WriteWhitespace("\r\n");
                    //Informacja od Kodzie sprzedającego wg klienta
                    xmlWriter.WriteWhitespace("\t\t");
                    // The contractor's symbol is written as the seller's code by the buyer.
                    xmlWriter.WriteElementString("CodeByBuyer", zamowienieRow.za_kod_sprzed_wg_kup);
                    xmlWriter.WriteWhitespace("\r\n");

                    xmlWriter.WriteWhitespace("\t");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteWhitespace("\r\n");
                    //Miejsce dostawy
                    xmlWriter.WriteWhitespace("\t");
                    // The delivery point carries only an ILN, the same GLND value as the buyer.
                    xmlWriter.WriteStartElement("DeliveryPoint");
                    xmlWriter.WriteWhitespace("\r\n");
                    //gln
                    xmlWriter.WriteWhitespace("\t\t");
                    xmlWriter.WriteElementString("ILN", zamowienieRow.za_gln_miejsca_dost);
                    xmlWriter.WriteWhitespace("\r\n");

                    xmlWriter.WriteWhitespace("\t");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteWhitespace("\r\n");
                    // Closes Order-Parties.
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteWhitespace("\r\n");

                    //Zapis pozycji zamówienia
                    xmlWriter.WriteStartElement("Order-Lines");
                    xmlWriter.WriteWhitespace("\r\n");
                    
                    // Scans every staged line and keeps those whose zp_za_id matches this order,
                    // so each file gets only its own lines, in staging order.
                    foreach (DS_Zamowienie.zamowieniePozycjaRow zamowieniePozycjaRow in ds_Zamowienie.zamowieniePozycja) {
                        if (zamowieniePozycjaRow.zp_za_id == zamowienieRow.za_id) {
                            xmlWriter.WriteWhitespace("\t");
                            xmlWriter.WriteStartElement("Line");
                            xmlWriter.WriteWhitespace("\r\n");

                            xmlWriter.WriteWhitespace("\t\t");
                            xmlWriter.WriteStartElement("Line-Item");
                            xmlWriter.WriteWhitespace("\r\n");

                            xmlWriter.WriteWhitespace("\t\t\t");
                            // XmlConvert gives the line number without culture formatting.
                            xmlWriter.WriteElementString("LineNumber", XmlConvert.ToString(zamowieniePozycjaRow.zp_nr_linii));
                            xmlWriter.WriteWhitespace("\r\n");
                            xmlWriter.WriteWhitespace("\t\t\t");
                            xmlWriter.WriteElementString("EAN", zamowieniePozycjaRow.zp_ean_prod);
                            xmlWriter.WriteWhitespace("\r\n");
                            xmlWriter.WriteWhitespace("\t\t\t");
                            // The buyer's item code repeats the EAN value, since both were staged
                            // from the same barcode.
                            xmlWriter.WriteElementString("BuyerItemCode", zamowieniePozycjaRow.zp_kod_prod_kup);
                            xmlWriter.WriteWhitespace("\r\n");
                            xmlWriter.WriteWhitespace("\t\t\t");
                            xmlWriter.WriteElementString("SupplierItemCode", zamowieniePozycjaRow.zp_kod_prod_sprzed);
                            xmlWriter.WriteWhitespace("\r\n");
                            xmlWriter.WriteWhitespace("\t\t\t");
                            xmlWriter.WriteElementString("ItemDescription", zamowieniePozycjaRow.zp_nazwa_prod); 
                            xmlWriter.WriteWhitespace("\r\n");
                            xmlWriter.WriteWhitespace("\t\t\t");
                            // A fixed item type, the same for every line.
                            xmlWriter.WriteElementString("ItemType", "CU");
                            xmlWriter.WriteWhitespace("\r\n");
                            xmlWriter.WriteWhitespace("\t\t\t");
                            // "f3" follows the current culture, so the comma is turned into a dot;
                            // for example, 12.5 formats as "12,500" under a comma culture and is
                            // written as "12.500".
                            xmlWriter.WriteElementString("OrderedQuantity", zamowieniePozycjaRow.zp_zam_ilosc.ToString("f3").Replace(",", "."));
                            xmlWriter.WriteWhitespace("\r\n");
                            xmlWriter.WriteWhitespace("\t\t\t");
                            // The pack size is always written as one unit with three decimals.
                            xmlWriter.WriteElementString("OrderedUnitPacksize", "1.000");
                            xmlWriter.WriteWhitespace("\r\n");
                            xmlWriter.WriteWhitespace("\t\t\t");
                            xmlWriter.WriteElementString("UnitOfMeasure", zamowieniePozycjaRow.zp_jedn_miary);
                            xmlWriter.WriteWhitespace("\r\n");
                            xmlWriter.WriteWhitespace("\t\t\t");
                            // The net price is rounded to two decimals and uses a dot separator;
                            // for example, 3.456 is written as "3.46".
                            xmlWriter.WriteElementString("OrderedUnitNetPrice", zamowieniePozycjaRow.zp_cena_netto.ToString("f2").Replace(",", "."));
                            xmlWriter.WriteWhitespace("\r\n");
                            xmlWriter.WriteWhitespace("\t\t\t");
                            // Each line repeats the header's expected date: today plus three days.
                            xmlWriter.WriteElementString("ExpectedDeliveryDate", XmlConvert.ToString(DateTime.Now.Date.AddDays(3), "yyyy-MM-dd"));
                            xmlWriter.WriteWhitespace("\r\n");
                       
                            xmlWriter.WriteWhitespace("\t\t");
                            xmlWriter.WriteEndElement();
                            xmlWriter.WriteWhitespace("\r\n");

                            xmlWriter.WriteWhitespace("\t");
                            xmlWriter.WriteEndElement();
                            xmlWriter.WriteWhitespace("\r\n");
                        }
                    }

                    // Closes Order-Lines; an order with no positions still gets an empty
                    // Order-Lines element.
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteWhitespace("\r\n");

                    //Zapis podsumowania zamówienia
                    xmlWriter.WriteStartElement("Order-Summary");
                    xmlWriter.WriteWhitespace("\r\n");
                    xmlWriter.WriteWhitespace("\t");
                    // The line count staged from the number of positions.
                    xmlWriter.WriteElementString("TotalLines", XmlConvert.ToString(zamowienieRow.za_ilosc_linii));
                    xmlWriter.WriteWhitespace("\r\n");
                    xmlWriter.WriteWhitespace("\t");
                    // The quantity total uses the same three-decimal dot format as each line's
                    // quantity.
                    xmlWriter.WriteElementString("TotalOrderedAmount", zamowienieRow.za_suma_zam_ilosci.ToString("f3").Replace(",", "."));
                    xmlWriter.WriteWhitespace("\r\n");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteWhitespace("\r\n");

                    //Zapis koniec pliku XML.
                    xmlWriter.WriteEndElement();

                    //Wykonanie zapisu kodu XML w pliku
                    xmlWriter.Close();
                    // The file is complete only once the writers are closed and the buffered
                    // output has been flushed.
                    myWriter.Close();

                }  catch (Exception ex) {
                    // On a failure the half-written file is closed and deleted, so no partial
                    // order is left in the folder. A file that could not be created is only
                    // reported. The loop then goes on to the next order.
                    if (myWriter != null) {
                        myWriter.Close();
                        // The path is built exactly as at creation, so the file deleted is the one
                        // just closed.
                        FileInfo fi = new FileInfo(vrcParametr.Pobierz("KZ").Wartosc.ToString() + "\\" + zamowienieRow.za_nr_zam.Replace("/", "_").Replace(' ', '_') + ".xml");
                        fi.Delete();
                    }
                    Cl_Wspolna.Blad(ex.Message);
                }
                
            }

            // Reached after every order has been tried; the final message is shown even when some
            // files failed and were reported one by one.
            this.Cursor = Cursors.Default;
            Cl_Wspolna.Komunikat("Zakończono eksport zamówień.");





 
        }

        /// <summary>
        /// Unticks every loaded document, then refreshes the grid so the checkboxes show the
        /// change, and updates the counter. The staging tables are not touched.
        /// </summary>
        private void ttbWyszysc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            foreach (DS_Subiekt.dok__DokumentRow zamDokument in dS_Subiekt.dok__Dokument) {
                zamDokument.eksportuj = false;
            }
            grvZamowienia.RefreshData();
            Odswiez();
        }
        /// <summary>
        /// Fires while the checkbox is being edited. Instead of using the new cell value, the
        /// handler flips eksportuj on the binding source's current row, so it relies on the focused
        /// grid row being that current row. For example, an unticked row becomes ticked.
        /// </summary>
        private void grvZamowienia_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            //Obsługa checkboka ekporutj
            if (e.Column == coleksportuj) {
                // The current item is a DataRowView over dok__Dokument, and its Row is cast back
                // to the typed row.
                DS_Subiekt.dok__DokumentRow zamDokumentRow = ((DS_Subiekt.dok__DokumentRow)((System.Data.DataRowView)dokDokumentBindingSource1.Current).Row);
                zamDokumentRow.eksportuj = !zamDokumentRow.eksportuj;
            }
        }

        /// <summary>
        /// Uses the same KZ guard as export, so without the folder parameter the order list is not
        /// loaded at all.
        /// </summary>
        private void grcZamowienia_Load(object sender, EventArgs e) {
            if (vrcParametr.Pobierz("KZ") == null || vrcParametr.Pobierz("KZ").Wartosc.ToString() == "") {
                if (Cl_Wspolna.Pytanie("Nie ustawiono poprawnie parametrów aplikacji. Czy zrobić to teraz?")) {
                    Frm_Ustawienia frm = new Frm_Ustawienia();
                    frm.ShowDialog();
                }
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try {
                // The designer sets ClearBeforeFill, so each fill replaces the previous list with
                // documents between the two dates.
                dok__DokumentTableAdapter.Fill(dS_Subiekt.dok__Dokument, frdatDataOd.DateTime, frdatDataDo.DateTime);
            } catch (Exception ex) {
                Cl_Wspolna.Blad(ex.Message);
            }
            // Reached after both success and a reported failure, so the cursor is always reset and
            // the counter refreshed.
            this.Cursor = Cursors.Default;
            Odswiez();
        }

        /// <summary>
        /// Reloads the list with whatever dates the two editors hold now; both paths restore the
        /// cursor.
        /// </summary>
        private void bntFiltruj_Click(object sender, EventArgs e) {
            try {
                this.Cursor = Cursors.WaitCursor;
                dok__DokumentTableAdapter.Fill(dS_Subiekt.dok__Dokument, frdatDataOd.DateTime, frdatDataDo.DateTime);
                this.Cursor = Cursors.Default;
                Odswiez();
            } catch (Exception ex) {
                Cl_Wspolna.Blad(ex.Message);
                this.Cursor = Cursors.Default;
            }
        }

        private void UC_Zamowienie_Load(object sender, EventArgs e) {
            try {
                // Sets the start to midnight of the current day. DateTime.Now.Date already has
                // zero hours, minutes and seconds, so the Add calls subtract zero; at 14:35 the
                // start is the same day at 00:00:00.
                frdatDataOd.DateTime = DateTime.Now.Date.AddHours(-DateTime.Now.Date.Hour).AddMinutes(-DateTime.Now.Date.Minute).AddSeconds(-DateTime.Now.Date.Second);
                // One day minus one second after the start, i.e. 23:59:59 of the same day, so the
                // default filter covers the whole current day.
                frdatDataDo.DateTime = frdatDataOd.DateTime.AddDays(1).AddSeconds(-1);

                // Updates the counter; the list itself is loaded by the grid's Load or by Filtruj.
                Odswiez();
            } catch (System.Exception ex) {
                Cl_Wspolna.Blad(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Sends files through the FTP form and saves its error report. Parameters are reloaded
        /// first so that settings saved in the settings form during this session are seen.
        /// </summary>
        private void ttpEksportNaFtp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Reloading here means values changed since the constructor ran are used for the
                // four keys checked below.
                vrcParametr.Zaladuj();

                // A missing or empty FTP setting sends the user to the settings form.
                if (vrcParametr.Pobierz("FTKZ") == null || string.IsNullOrEmpty(vrcParametr.Pobierz("FTKZ").Wartosc.ToString()) ||
                    vrcParametr.Pobierz("LOG") == null || string.IsNullOrEmpty(vrcParametr.Pobierz("LOG").Wartosc.ToString()) ||
                    vrcParametr.Pobierz("HAS") == null || string.IsNullOrEmpty(vrcParametr.Pobierz("HAS").Wartosc.ToString()) ||
                    vrcParametr.Pobierz("ADFT") == null || string.IsNullOrEmpty(vrcParametr.Pobierz("ADFT").Wartosc.ToString()))
                {
                    if (Cl_Wspolna.Pytanie("Nie ustawiono poprawnie parametrów aplikacji. Czy zrobić to teraz?"))
                    {
                        Frm_Ustawienia frm = new Frm_Ustawienia();
                        frm.ShowDialog();
                    }
                    return;
                }

                // The form does the sending and reports back through its dialog result, its
                // Komunikat, IloscBledow and Raport.
                KomunikacjaZEDI.Ftp.Frm_FTP frmFtp = new KomunikacjaZEDI.Ftp.Frm_FTP(true);
                // Cancel shows the form's message as an error. With a non-cancel result and zero
                // errors, nothing more is shown.
                if (frmFtp.ShowDialog() == DialogResult.Cancel)
                {
                    Cl_Wspolna.Blad(frmFtp.Komunikat);
                }
                else if (frmFtp.IloscBledow != 0)
                {
                    try
                    {
                        // Written into the KZ folder. FileMode.Create overwrites an earlier
                        // report, so only the last send's errors are kept.
                        FileStream raport = new FileStream(Convert.ToString(vrcParametr.Pobierz("KZ").Wartosc) + "\\Raport_Eksportu_Na_Ftp.log", FileMode.Create, FileAccess.Write);
                        // The report text is encoded with code page 1250.
                        StreamWriter pliktxt = new StreamWriter(raport, System.Text.Encoding.GetEncoding(1250));
                        pliktxt.Write(frmFtp.Raport);
                        pliktxt.Flush();
                        // Closing the StreamWriter also closes the FileStream under it.
                        pliktxt.Close();
                        Cl_Wspolna.Blad("Błędy zostały zapisane w raporcie.");

                    }
                    catch (Exception ex)
                    {
                        // A report that cannot be written is shown as an error instead of the
                        // "errors saved" message.
                        Cl_Wspolna.Blad(ex.Message);
                    }
                }

            }
            catch(Exception ex)
            {
                // Catches failures in the parameter checks or in the FTP form itself and shows
                // their message.
                Cl_Wspolna.Blad(ex.Message);
            }
        }
        
    }
}
