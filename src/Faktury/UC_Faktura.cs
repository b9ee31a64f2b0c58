/*
 * Lists the invoice XML files found in the folder held in parameter KF, shows their headers in a
 * DevExpress grid, and imports the rows the user ticks as documents through the COM object model
 * reached via vrcSfera. WczytajFaktury reads every file into the typed dataset _Document_Invoice.
 * The grid binds to that dataset's Invoice-Header table, and the importuj flag on each header row
 * records the tick. Importuj then walks the ticked headers and, for each one, finds the supplier,
 * creates a document, adds a position per line item, sets the payment, saves, moves the file to
 * folder KFZ and adds to a report log. vrcParametr is loaded in the constructor and read by every
 * handler, so it must be loaded before the grid's Load event fills the list.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using InsERT;
using System.Runtime.InteropServices;
using elmeTia;
using elmeTia.Towar;
using elmeTia.Warianty;
using KomunikacjaZEDI.Faktury;
using KomunikacjaZEDI;

namespace KomunikacjaZEDI.Faktury
{
    /// <summary>
    /// Grid screen for invoices. It overrides ZwrocBarManagera, Odswiez and Eksport so the host can
    /// reach its toolbars, reload the list and export the grid.
    /// </summary>
    public class UC_Faktura : UC_Obiekt
    {
        #region Zmienne

        /// <summary>
        /// Application parameters read by key through Pobierz. Zaladuj loads them once, and
        /// Importuj and the FTP handler load them again so that changes made in the settings form
        /// are used. WczytajFaktury reads KF from whatever was loaded last.
        /// </summary>
        elmeTia.Administracja.Cl_Parametr vrcParametr;
        /// <summary>
        /// Query adapter used to turn a NIP without dashes into a contractor id and a primary
        /// barcode into a product id. Both results are passed through Convert.ToInt32.
        /// </summary>
        DS_SubiektTableAdapters.QueriesTableAdapter vrcQA;
        /// <summary>
        /// Invoice number of the last ticked invoice that Importuj reached, or empty if none was
        /// reached. It becomes part of the report file name, so with several ticked invoices the
        /// report is named after the last one. Example: "FV/12/A" gives Raport_Importu_FV_12_A.log.
        /// </summary>
        string vrcDokNazwa;
        /// <summary>
        /// Connection to the COM object model. It is null until Importuj creates it and connects
        /// with the stored user name and password, and each run creates a new one.
        /// </summary>
        elmeTia.Sfera.Cl_SferaGT1 vrcSfera;

        #endregion

        #region Konstruktor

        /// <summary>
        /// InitializeComponent must run before Zaladuj, because Zaladuj passes the grid created
        /// there to the layout loader. The grid's Load event fills the list later, once vrcParametr
        /// is ready.
        /// </summary>
        public UC_Faktura()
        {
            InitializeComponent();
            vrcModulNazwa = "Faktury";
            Zaladuj();
        }

        #endregion

        #region Zdarzenia

        /// <summary>
        /// Connected to the grid's Load event in InitializeComponent. Importuj also calls it with
        /// null arguments to reload the list after a run.
        /// </summary>
        private void grcFaktury_Load(object sender, EventArgs e)
        {
            WczytajFaktury();
        }

        #endregion

        #region Metody

        /// <summary>
        /// Prepares the grid layout, the parameters and the query adapter. An exception shows a
        /// message and stops the setup, so the fields after the step that failed keep their default
        /// values.
        /// </summary>
        private void Zaladuj()
        {
            try
            {
                //Przygotowuje do wczytania zakładkę z okna
                vrcGrid = new Cl_Wariant(0, elmeTia.Cl_Wspolna.vrsUzytkownikId);

                //Wczytuje zakładkę z okna
                vrcGrid.Zaladuj(grcFaktury);

                // The first load of the parameters. The handlers that follow depend on KF, KFZ,
                // SKUTEK and the other keys being present here.
                vrcParametr = new elmeTia.Administracja.Cl_Parametr();
                vrcParametr.Zaladuj();
                vrcQA = new KomunikacjaZEDI.DS_SubiektTableAdapters.QueriesTableAdapter();
                // Left null on purpose so no connection exists until an import starts.
                vrcSfera = null;
            }
            catch (Exception ex)
            {
                elmeTia.Cl_Wspolna.Blad(ex.Message);
            }
        }

        /// <summary>
        /// Lets the host reach the bar manager that holds this screen's top toolbar, main menu and
        /// status bar.
        /// </summary>
        public override DevExpress.XtraBars.BarManager ZwrocBarManagera()
        {
            return this.barManager1;
        }

        #endregion

        /// <summary>
        /// A refresh reads the folder again. Every importuj flag is set back to false, so any ticks
        /// are lost.
        /// </summary>
        public override void Odswiez()
        {
            WczytajFaktury();
        }

        /// <summary>
        /// Exports the grid through the two-argument Eksport of the base class.
        /// </summary>
        public override void Eksport()
        {
            Eksport(grcFaktury, true);
        }

        /// <summary>
        /// Imports every ticked invoice in one pass. The steps run in order: check the parameters,
        /// ask for payment options, connect, then for each ticked header find the supplier, create
        /// the document, add the positions, recalculate, set the payment, save or reject, and move
        /// the file. The report is written at the end. vrlBlad counts the errors of the current
        /// invoice and decides whether it is saved; the sum with vrlBladRazem decides the final
        /// message.
        /// </summary>
        private void Importuj()
        {
            try
            {
                // Gathers messages for all invoices. It is written to a file only after the COM
                // objects are released, so the report is written even when the outer catch ended
                // the run.
                StringBuilder vrlRaport = new StringBuilder();
                // Loads the parameters again so this run uses the current settings and not those
                // read when the control was built.
                vrcParametr = new elmeTia.Administracja.Cl_Parametr();
                vrcParametr.Zaladuj();

                // Worked example for the two counters: with three invoices giving 0, 2 and 1
                // errors, vrlBladRazem is 0 before the third invoice starts, becomes 2 when it
                // starts, and vrlBlad ends at 1, so the final sum is 3.
                int vrlBlad = 0;
                int vrlBladRazem = 0;
                
                //Sprawdza czy użytkownik ustawił poprawnie parametry
                if (vrcParametr.Pobierz("KFZ") == null || vrcParametr.Pobierz("KFZ").Wartosc.ToString() == "" || vrcParametr.Pobierz("SKUTEK") == null)
                {
                    // Whatever the user answers, the method returns without importing. A user who
                    // changed the settings must start the import again.
                    if (elmeTia.Cl_Wspolna.Pytanie("Nie ustawiono poprawnie parametrów aplikacji. Czy zrobić to teraz?"))
                    {
                        Frm_Ustawienia vrlUstawienia = new Frm_Ustawienia();
                        vrlUstawienia.ShowDialog();
                    }
                    return;
                }
                
                // Every path out of the run below sets the cursor back to Default, including the
                // early returns.
                this.Cursor = Cursors.WaitCursor;

                // Every COM reference is declared outside the try, so the outer finally can
                // release whatever is still held when an exception or a return leaves the loop.
                SuDokumentyManager vrlSuDokumentyManager = null;
                SuDokument vrlSuDokument = null;
                TowaryManager vrlTowaryManager = null;
                Towar vrlTowar = null;
                TowaryLista vrlTowaryLista = null;
                TwZakupy vrlTwZakupy = null;
                TwZakup vrlTwZakup = null;
                SuPozycje vrlSuPozycje = null;
                SuPozycja vrlSuPozycja = null;

                try
                {
                    // The dialog supplies the payment form id and the payment type used in the
                    // payment step after recalculation. If it is closed without OK, nothing is
                    // imported and no report is written.
                    Frm_ParametryFaktur vrlParametryFaktur = new Frm_ParametryFaktur();
                    
                    if (vrlParametryFaktur.ShowDialog() == DialogResult.OK)
                    {
                        int vrlFormaPlatnosci = vrlParametryFaktur.FormaPlatnosci;
                        int vrlTypPlatnosci = vrlParametryFaktur.TypPlatnosci;
                        bool vrlDrukuj = vrlParametryFaktur.Drukuj;
                        bool vrlParamatry = vrlParametryFaktur.ParametryDrukowania;
                        bool vrlCzySaZaznaczone = false;

                        // Cleared so that a run in which no ticked invoice is reached does not
                        // reuse the name of the previous run.
                        vrcDokNazwa = "";

                        // One SqlConnection is shared by the REGON lookup and the barcode
                        // procedure. Each use opens it only if it is not open and closes it in its
                        // own finally.
                        SqlConnection vrlSqlLaczenie = new SqlConnection(Properties.Settings.Default.ConnectionString);

                        // A new connection is made for every run. Rozlacz is called only when the
                        // loop ends normally; the early return for no ticked rows skips it.
                        vrcSfera = new elmeTia.Sfera.Cl_SferaGT1();
                        vrcSfera.Polacz(
                            Properties.Settings.Default.ConnectionString,
                            elmeTia.Cl_Wspolna.vrsUzytkownikNazwa,
                            elmeTia.Cl_Wspolna.vrsUzytkownikHaslo);

                        // Both managers stay in use for the whole loop and are released only in
                        // the outer finally.
                        vrlSuDokumentyManager = vrcSfera.sub.SuDokumentyManager;
                        vrlTowaryManager = vrcSfera.sub.TowaryManager;

                        int vrlKontrahentId, vrlKontrahentIdSprzedawcy;
                        string vrlKontrahentNip, vrlKontrahentRegon;

                        // Visits every header row in dataset order. Rows whose importuj flag is
                        // false are passed over without any message.
                        foreach (_Document_Invoice._Invoice_HeaderRow dr in _Document_Invoice._Invoice_Header.Rows )//POCZTĄTEK PĘTLI
                        {
                            if (dr.importuj)
                            {
                                vrlCzySaZaznaczone = true;
                                vrlRaport.Append("Rozpoczynam import faktury o numerze " + dr.InvoiceNumber + ". \r\n");
                                // The error count is reset for each invoice, for the save check
                                // below; the errors of the invoices before are kept in
                                // vrlBladRazem for the message at the end of the run.
                                vrlBladRazem += vrlBlad;
                                vrlBlad = 0;

                                vrlKontrahentId = 0;
                                vrlKontrahentIdSprzedawcy = 0;
                                vrlKontrahentNip = "";
                                vrlKontrahentRegon = "";
                                #region Obsluga klienta glownego

                                // Set before the duplicate and supplier checks, so an invoice
                                // skipped by those checks still gives its name to the report.
                                vrcDokNazwa = dr.InvoiceNumber;

                                // Counts documents whose original number equals this invoice
                                // number. Any count above zero triggers the question; if the count
                                // query fails, it returns 0 and the import goes on.
                                if (SprawdzCzyIstniejeDokument(dr.InvoiceNumber) > 0)
                                {
                                    if (elmeTia.Cl_Wspolna.Pytanie("W bazie danych znajduje się już dokument o numerze oryginalnym: " + dr.InvoiceNumber + ". Czy przerwać import?"))
                                    {

                                        vrlBlad++;

                                        vrlRaport.Append("Przerwano import dokumentu o numerze " + dr.InvoiceNumber + " ponieważ występuje on już w bazie danych. \r\n");
                                        // break stops the whole loop, so this invoice and every
                                        // later checked invoice are left out. The continue
                                        // statements after the supplier lookups skip only the
                                        // current invoice.
                                        break;
                                    }
                                    else
                                    {
                                        vrlRaport.Append("Dokument o numerze oryginalnym: " + dr.InvoiceNumber + " występuje już w bazie danych. Został zaimportowany ponownie. \r\n");
                                    }
                                }


                                // Finds the parties row that belongs to this header by id. If the
                                // file has no such row, the [0] indexer throws and the outer catch
                                // ends the whole run.
                                _Document_Invoice._Invoice_PartiesRow vrlParties = (_Document_Invoice._Invoice_PartiesRow) _Document_Invoice._Invoice_Parties.Select("id = " + dr.id.ToString())[0];
                            

                                // TypKon 0 matches the supplier by the seller's TaxID, any other
                                // value by the seller's ILN against kh_REGON. Example for the
                                // first case: TaxID "123-456-78-90" is looked up as "1234567890".
                                if (Convert.ToInt32(vrcParametr.Pobierz("TypKon").Wartosc) == 0)//odczytaj kontrahenta z tabeli glownej
                                {

                                    #region Sprawdzanie kontrahenta w bazie

                                    // Seller rows are tied to the invoice through
                                    // _Invoice_Parties_Id. Only the first matching seller is used.
                                    foreach (_Document_Invoice.SellerRow drSprzedawca in _Document_Invoice.Seller)
                                    {
                                        if (drSprzedawca._Invoice_Parties_Id == vrlParties._Invoice_Parties_Id)
                                        {
                                            vrlKontrahentNip = drSprzedawca.TaxID;
                                            vrlKontrahentId = Convert.ToInt32(vrcQA.PobierzIdKontrahenta(vrlKontrahentNip.Replace("-", "")));
                                            break;
                                        }
                                    }

                                    // Id 0 also covers the case where no seller row matched. The
                                    // NIP in the message is then empty, and the invoice is skipped
                                    // before any document is created.
                                    if (vrlKontrahentId == 0)
                                    {
                                        elmeTia.Cl_Wspolna.Ostrzezenie("Nie odnaleziono kontrahenta o numerze NIP: " + vrlKontrahentNip + ".");
                                        vrlRaport.Append("Nie odnaleziono kontrahenta o numerze NIP: " + vrlKontrahentNip + ".");
                                        vrlBlad++;
                                        continue;
                                    }

                                    #endregion Sprawdzanie kontrahenta w bazie
                                }
                                else
                                {
                                    #region Sprawdzanie rodzaju ClientID

                                    // SQL errors are shown here and not passed on. The id then
                                    // stays 0, so the invoice is skipped with the REGON warning
                                    // below.
                                    try
                                    {
                                        if (vrlSqlLaczenie.State != System.Data.ConnectionState.Open)
                                        {
                                            vrlSqlLaczenie.Open();
                                        }
                                        
                                        foreach (_Document_Invoice.SellerRow drSprzedawca in _Document_Invoice.Seller)
                                        {
                                            if (drSprzedawca._Invoice_Parties_Id == vrlParties._Invoice_Parties_Id)
                                            {
                                                vrlKontrahentRegon = drSprzedawca.ILN;

                                                // An empty ILN leaves the id at 0, which leads to
                                                // the "not found" warning below.
                                                if (vrlKontrahentRegon.Equals(""))
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    // ExecuteScalar returns null when no contractor has
                                                    // this REGON, and Convert.ToInt32(null) gives 0,
                                                    // which leads to the same warning.
                                                    SqlCommand vrlSql = new SqlCommand();

                                                    vrlSql.Connection = vrlSqlLaczenie;

                                                    vrlSql.CommandType = System.Data.CommandType.Text;
                                                    // The ILN goes into the query as text, so a 13-digit
                                                    // ILN or a REGON with leading zeros is compared as it
                                                    // stands in the file.
                                                    vrlSql.CommandText = "SELECT ISNULL(kh_id, 0) AS Expr1 FROM kh__Kontrahent WHERE kh_REGON LIKE @kh_REGON";
                                                    vrlSql.Parameters.AddWithValue("@kh_REGON", vrlKontrahentRegon);

                                                    vrlKontrahentId = Convert.ToInt32(vrlSql.ExecuteScalar());
                                                    break;
                                                }
                                            }
                                        } 
                                    }
                                    catch (Exception ex)
                                    {
                                        elmeTia.Cl_Wspolna.Blad(ex.Message);
                                    }
                                    finally
                                    {
                                        // Closing here lets the barcode lookup further on open the
                                        // shared connection again for each line.
                                        if (vrlSqlLaczenie != null &&
                                        vrlSqlLaczenie.State != System.Data.ConnectionState.Closed)
                                        {
                                            vrlSqlLaczenie.Close();
                                        }
                                    }

                                    if (vrlKontrahentId == 0)
                                    {
                                        elmeTia.Cl_Wspolna.Ostrzezenie("Nie odnaleziono kontrahenta o numerze REGON: " + vrlKontrahentRegon + ".");
                                        vrlRaport.Append("Nie odnaleziono kontrahenta o numerze REGON: " + vrlKontrahentRegon + ".");
                                        vrlBlad++;
                                        continue;
                                    }
                                    #endregion Sprawdzanie rodzaju ClientID
                                }
                                #endregion Obsluga klienta glownego

                                vrlRaport.Append("Dodaje dokument przez sfere: " + dr.InvoiceNumber + ". \r\n");
                                #region Obsluga dodawania naglowka

                                #region Dodawanie do zakupów
                                // DokTyp 0 creates a document through DodajFZ with only the
                                // contractor set. Any other value uses DodajPZv and sets the
                                // recipient to the same contractor. Payment amounts are later set
                                // only for DokTyp 0.
                                if (Convert.ToInt32(vrcParametr.Pobierz("DokTyp").Wartosc) == 0)
                                {
                                    vrlSuDokument = vrlSuDokumentyManager.DodajFZ();
                                    vrlRaport.Append("Dodaje kontrahenta do dokumentu: " + dr.InvoiceNumber + ". \r\n");
                                    vrlSuDokument.KontrahentId = vrlKontrahentId;
                                }
                                #endregion Dodawanie do zakupów

                                #region Dodawanie do przyjęcia
                                else
                                {
                                    vrlSuDokument = vrlSuDokumentyManager.DodajPZv();
                                    vrlRaport.Append("Dodaje kontrahenta do dokumentu: " + dr.InvoiceNumber + ". \r\n");
                                    vrlSuDokument.KontrahentId = vrlKontrahentId;
                                    vrlSuDokument.OdbiorcaId = vrlKontrahentId;
                                }
                                #endregion Dodawanie do przyjęcia

                                // Automatic recalculation is turned off while positions are added.
                                // Przelicz, called once the positions are added, must run before
                                // the payment amounts read WartoscBrutto.
                                vrlSuDokument.AutoPrzeliczanie = false;
                                // The original number is the same string that
                                // SprawdzCzyIstniejeDokument looks for in dok_NrPelnyOryg before
                                // import.
                                vrlSuDokument.NumerOryginalny = dr.InvoiceNumber;
                                // A date that Convert.ToDateTime cannot read throws into the outer
                                // catch, which stops this invoice and all later ones.
                                vrlSuDokument.DataWystawienia = Convert.ToDateTime(dr.InvoiceDate);
                                #region Ustawianie statusu dokumentu
                                vrlRaport.Append("Ustawiam status dokumentu: " + dr.InvoiceNumber + ". \r\n");
                                // Parameter SKUTEK must be 0, 1 or 2. Any other value leaves the
                                // status that the document was created with. The parameter check
                                // at the start of Importuj requires only that SKUTEK exists, not
                                // that it holds one of these values.
                                if (Convert.ToInt32(vrcParametr.Pobierz("SKUTEK").Wartosc) == 0)//ustaw blokade na dokument
                                {
                                    vrlSuDokument.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZablokowany;
                                }
                                else if (Convert.ToInt32(vrcParametr.Pobierz("SKUTEK").Wartosc) == 1)//ustaw dokument na zero
                                {
                                    vrlSuDokument.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZero;
                                }
                                else if (Convert.ToInt32(vrcParametr.Pobierz("SKUTEK").Wartosc) == 2)//ustaw dokment jako ktory "wszedl" do magazynu
                                {
                                    vrlSuDokument.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWszedl;
                                }
                                #endregion Ustawianie statusu dokumentu

                                // The positions collection is used by every line of this invoice
                                // and released after the invoice is finished.
                                vrlSuPozycje = vrlSuDokument.Pozycje;
                                #endregion Obsluga dodawania naglowka

                                vrlRaport.Append("Rozpoczynam dodawanie pozycji do dokumentu: " + dr.InvoiceNumber + ". \r\n");
                                #region Obsluga dodawania pozycji

                                // Finds the lines container of this invoice by header id. As with
                                // the parties row, if none exists the run ends in the outer catch.
                                _Document_Invoice._Invoice_LinesRow vrlLinePosition = (_Document_Invoice._Invoice_LinesRow)_Document_Invoice._Invoice_Lines.Select("id = " + dr.id.ToString())[0];

                                // Line rows whose _Invoice_Lines_Id is null are skipped first,
                                // because reading that typed column on a DBNull value throws
                                // StrongTypingException.
                                foreach (_Document_Invoice.LineRow drLinie in _Document_Invoice.Line)
                                {
                                    if (!drLinie.Is_Invoice_Lines_IdNull() && drLinie._Invoice_Lines_Id == vrlLinePosition._Invoice_Lines_Id)
                                    {
                                        // Items are joined to their line through Line_Id. A break
                                        // in the branches below leaves this item loop, so later
                                        // items with the same Line_Id are not visited after it.
                                        foreach (_Document_Invoice._Line_ItemRow drItem in _Document_Invoice._Line_Item)
                                        {
                                            if (drItem.Line_Id == drLinie.Line_Id)
                                            {
                                                // An empty EAN goes to the question below. A
                                                // non-empty one goes straight to the barcode
                                                // procedure. vrlTwId stays 0 until a product is
                                                // found or chosen.
                                                string vrlKodEan = drItem.EAN;
                                                int vrlTwId = 0;

                                                #region Sprawdzanie czy Towar istnieje dla wartosci kodu EAN, puste

                                                if (vrlKodEan == "")//pobranie towaru przez nazwe i powiazanie kodu z kodem EAN
                                                {
                                                    if (elmeTia.Cl_Wspolna.Pytanie("Nie podano kodu EAN dla towaru \"" + drItem.ItemDescription + "\".\nDodać towar do bazy danych lub powiązać go z istniejącym towarem?"))
                                                    {
                                                        try
                                                        {
                                                            // The form's result picks the branch: OK links an
                                                            // existing product by TowarID, Yes creates a new
                                                            // product, and Cancel counts an error and skips the
                                                            // line.
                                                            Frm_TowarWybor vrlTowarWybor = new Frm_TowarWybor();
                                                            vrlTowarWybor.Text = "Wybór towaru - " + drItem.ItemDescription + " EAN: " + drItem.EAN;

                                                            vrlTowarWybor.ShowDialog();

                                                            if (vrlTowarWybor.DialogResult == DialogResult.OK)//pobranie towaru i powiązanie
                                                            {
                                                                // The product is loaded by the chosen id, and
                                                                // vrlKodEan takes its primary barcode so the report
                                                                // names the code found in the database.
                                                                vrlTowar = vrlTowaryManager.WczytajTowar(vrlTowarWybor.TowarID);
                                                                vrlKodEan = vrlTowar.KodyKreskowe.Podstawowy.ToString();

                                                                vrlTwId = vrlTowarWybor.TowarID;

                                                                vrlTowar.Zapisz();

                                                                // SprawdzCzyAktywny returns the tw_Zablokowany flag.
                                                                // A false result therefore means the product is not
                                                                // blocked, and only then is a position added.
                                                                if (!SprawdzCzyAktywny(vrlTwId))
                                                                {
                                                                    vrlRaport.Append("Dodaje pozyjce do dokumentu: " + dr.InvoiceNumber + " (linia " + drItem.LineNumber + "). \r\n");
                                                                    vrlSuPozycja = (SuPozycja)vrlSuPozycje.Dodaj(vrlTwId);

                                                                    // The file uses '.' as decimal point, and
                                                                    // Convert.ToDecimal follows the current culture.
                                                                    // With a comma-decimal culture, "12.50" becomes
                                                                    // "12,50" and is read as 12.5.
                                                                    vrlSuPozycja.IloscJm = Convert.ToDecimal(drItem.InvoiceQuantity.Replace(".", ","));
                                                                    vrlSuPozycja.CenaNettoPrzedRabatem = Convert.ToDecimal(drItem.InvoiceUnitNetPrice.Replace(".", ","));

                                                                    vrlTwZakupy = vrlTowar.Zakupy;

                                                                    // A price that differs from the purchase price read
                                                                    // from Zakupy only adds a report line. It does not
                                                                    // count as an error.
                                                                    vrlTwZakup = (TwZakup)vrlTwZakupy.Wczytaj(12);//pobranei wartosci ceny zakupu
                                                                    vrlRaport.Append("Towar z faktury o kodzie EAN: " + drItem.EAN + " (" + drItem.ItemDescription + ") powiązano z towarem o kodzie EAN \"" + vrlKodEan + "\" (" + vrlTowar.Nazwa + ") znajdującym się w bazie (linia " + drItem.LineNumber + ").\r\n");
                                                                    if (Convert.ToDecimal(vrlTwZakup.Wartosc) != Convert.ToDecimal(drItem.InvoiceUnitNetPrice.Replace(".", ",")))
                                                                    {
                                                                        vrlRaport.Append("Cena towaru o kodzie EAN: " + vrlKodEan + "(" + vrlTowar.Nazwa + ") różni się od ostatniej ceny zakupu. Poprzednia cena: " + Convert.ToDecimal(vrlTwZakup.Wartosc).ToString("#0.00#") + ". Obecna cena: " + drItem.InvoiceUnitNetPrice.Replace(".", ",") + " (linia " + drItem.LineNumber + ").\r\n");
                                                                    }
                                                                    break;
                                                                }
                                                                else
                                                                {
                                                                    vrlBlad++;
                                                                    vrlRaport.Append("Towar o kodzie EAN: " + vrlKodEan + "(" + vrlTowar.Nazwa + ") został zablokowany (linia " + drItem.LineNumber + ").\r\n");
                                                                    break;
                                                                }
                                                            }
                                                            else if (vrlTowarWybor.DialogResult == DialogResult.Yes)//dodanie towaru jesli nie istnieje
                                                            {
                                                                // The new product is filled from the item's supplier
                                                                // code, description and net price before its window
                                                                // opens. In this branch it gets no barcode, because
                                                                // the item has none.
                                                                vrlTowar = vrlTowaryManager.DodajTowar();

                                                                if (!drItem.IsSupplierItemCodeNull())
                                                                {
                                                                    vrlTowar.Symbol = drItem.SupplierItemCode;
                                                                }

                                                                if (!drItem.IsItemDescriptionNull())
                                                                {
                                                                    vrlTowar.Nazwa = drItem.ItemDescription;
                                                                }

                                                                vrlTowar.CenaKartotekowa = Convert.ToDecimal(drItem.InvoiceUnitNetPrice.Replace(".", ",")); //ustawienie w kartotece towarów ceny z pliku xml

                                                                vrlTowar.Wyswietl(false); //wywolanie okna towarow blokada do czasu zapisu i wyjscia z tego okna
                                                                
                                                                //jesli anulowano dodawanie towaru
                                                                if (vrlTowar.Identyfikator.ToString() == "")
                                                                {
                                                                    elmeTia.Cl_Wspolna.Komunikat("Anulowano dodawanie towaru.");
                                                                    vrlBlad++;
                                                                    vrlRaport.Append("Nie udało się pobrać towaru o kodzie EAN: " + drItem.EAN + "(" + drItem.ItemDescription + ") (linia " + drItem.LineNumber + ").\r\n");
                                                                    break;
                                                                }
                                                                else//sprawdza czy towar jest blokowany na dokumencie do kupna
                                                                {
                                                                    vrlKodEan = vrlTowar.KodyKreskowe.Podstawowy.ToString();
                                                                    // The id comes from the saved product's
                                                                    // Identifikator, and the blocked check below uses
                                                                    // that id.
                                                                    vrlTwId = Convert.ToInt32(vrlTowar.Identyfikator);
                                                                    vrlRaport.Append("Dodaje do bazy danych towar o  kodzie EAN: " + vrlKodEan + "(" + vrlTowar.Nazwa + ") (linia " + drItem.LineNumber + ").\r\n");
                                                                    vrlTowar.Zamknij();

                                                                    if (!SprawdzCzyAktywny(vrlTwId))
                                                                    {
                                                                        vrlRaport.Append("Dodaje pozyjce do dokumentu: " + dr.InvoiceNumber + " (linia " + drItem.LineNumber + "). \r\n");
                                                                        vrlSuPozycja = (SuPozycja)vrlSuPozycje.Dodaj(vrlTwId);

                                                                        vrlSuPozycja.IloscJm = Convert.ToDecimal(drItem.InvoiceQuantity.Replace(".", ","));
                                                                        vrlSuPozycja.CenaNettoPrzedRabatem = Convert.ToDecimal(drItem.InvoiceUnitNetPrice.Replace(".", ","));
                                                                        break;
                                                                    }
                                                                    else
                                                                    {
                                                                        vrlBlad++;
                                                                        vrlRaport.Append("Towar o kodzie EAN: " + vrlKodEan + "(" + vrlTowar.Nazwa + ") został zablokowany (linia " + drItem.LineNumber + ").\r\n");
                                                                        break;
                                                                    }


                                                                }
                                                            }
                                                            else if (vrlTowarWybor.DialogResult == DialogResult.Cancel)
                                                            {
                                                                vrlBlad++;
                                                                vrlRaport.Append("Nie udało się pobrać towaru o kodzie EAN: " + drItem.EAN + "(" + drItem.ItemDescription + ") (linia " + drItem.LineNumber + ").\r\n");
                                                                break;
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            elmeTia.Cl_Wspolna.Blad(ex.Message);
                                                            vrlBlad++;
                                                            break;
                                                        }
                                                        finally
                                                        {
                                                            // COM wrappers for each line are released here, so
                                                            // the next line starts with null references. The
                                                            // finally block of the whole import relies on those
                                                            // nulls to avoid releasing twice.
                                                            if (vrlSuPozycja != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlSuPozycja);
                                                                vrlSuPozycja = null;
                                                            }

                                                            if (vrlTowar != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlTowar);
                                                                vrlTowar = null;
                                                            }
                                                            if (vrlTwZakup != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlTwZakup);
                                                                vrlTwZakup = null;
                                                            }

                                                            if (vrlTwZakupy != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlTwZakupy);
                                                                vrlTwZakupy = null;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The user declined to link or add a product, so the
                                                        // line counts as an error and gets no position.
                                                        vrlBlad++;
                                                        vrlRaport.Append("Nie podano kodu EAN dla towaru \"" + drItem.ItemDescription + "\" (linia " + drItem.LineNumber + ").\r\n");
                                                        break;
                                                    }
                                                }

                                                #endregion Sprawdzanie czy Towar istnieje dla wartosci kodu EAN, puste

                                                #region Sprawdzanie czy Towar istnieje dla wartosci kodu EAN, inne niz puste

                                                // The stored procedure gets the code and the DodKK
                                                // parameter value as its bit argument.
                                                // @tw_PodstKodKresk is declared as VarChar of size
                                                // 20, so a longer code is cut to 20 characters when
                                                // sent.
                                                try
                                                {
                                                    if (vrlSqlLaczenie.State != System.Data.ConnectionState.Open)
                                                    {
                                                        vrlSqlLaczenie.Open();
                                                    }

                                                    SqlCommand vrlSql = new SqlCommand();

                                                    vrlSql.Connection = vrlSqlLaczenie;

                                                    vrlSql.CommandType = System.Data.CommandType.StoredProcedure;

                                                    vrlSql.CommandText = "zzs_ie_TowarIdPobierz";

                                                    vrlSql.Parameters.Add("@tw_PodstKodKresk", System.Data.SqlDbType.VarChar, 20);
                                                    vrlSql.Parameters.Add("@BracDodatkowe", System.Data.SqlDbType.Bit);

                                                    vrlSql.Parameters["@tw_PodstKodKresk"].Value = vrlKodEan;
                                                    vrlSql.Parameters["@BracDodatkowe"].Value = vrcParametr.Pobierz("DodKK").Wartosc;

                                                    // A result of 0 means no product was found for this
                                                    // code, and the code then goes to the "missing
                                                    // product" branch below. If the query fails, the line
                                                    // is counted as an error.
                                                    vrlTwId = Convert.ToInt32(vrlSql.ExecuteScalar());


                                                }
                                                catch (Exception ex)
                                                {
                                                    elmeTia.Cl_Wspolna.Blad(ex.Message);
                                                    vrlBlad++;
                                                    break;
                                                }
                                                finally
                                                {
                                                    // The finally also runs when the catch leaves
                                                    // through break, so the connection is closed before
                                                    // the next line in either case.
                                                    if (vrlSqlLaczenie.State != System.Data.ConnectionState.Closed)
                                                    {
                                                        vrlSqlLaczenie.Close();
                                                    }
                                                }

                                                if (vrlTwId != 0)
                                                {
                                                    // A blocked product counts as an error and adds a
                                                    // report line, and the invoice gets no position for
                                                    // this line.
                                                    if (!SprawdzCzyAktywny(vrlTwId))
                                                    {
                                                        vrlRaport.Append("Dodaje pozyjce do dokumentu: " + dr.InvoiceNumber + " (linia " + drItem.LineNumber + ").\r\n");

                                                        try
                                                        {

                                                            // The position is added by id, while the product
                                                            // used for the price check below is loaded again by
                                                            // its barcode.
                                                            vrlSuPozycja = (SuPozycja)vrlSuPozycje.Dodaj(vrlTwId);

                                                            vrlSuPozycja.IloscJm = Convert.ToDecimal(drItem.InvoiceQuantity.Replace(".", ","));
                                                            vrlSuPozycja.CenaNettoPrzedRabatem = Convert.ToDecimal(drItem.InvoiceUnitNetPrice.Replace(".", ","));

                                                            vrlTowar = vrlTowaryManager.WczytajTowar(vrlKodEan);

                                                            vrlTwZakupy = vrlTowar.Zakupy;

                                                            vrlTwZakup = (TwZakup)vrlTwZakupy.Wczytaj(12);
                                                            if (Convert.ToDecimal(vrlTwZakup.Wartosc) != Convert.ToDecimal(drItem.InvoiceUnitNetPrice.Replace(".", ",")))
                                                            {
                                                                vrlRaport.Append("Cena towaru o kodzie EAN: " + vrlKodEan + "(" + vrlTowar.Nazwa + ") różni się od ostatniej ceny zakupu. Poprzednia cena: " + Convert.ToDecimal(vrlTwZakup.Wartosc).ToString("#0.00#") + ". Obecna cena: " + drItem.InvoiceUnitNetPrice.Replace(".", ",") + " (linia " + drItem.LineNumber + ").\r\n");
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            // An error while adding or checking the position
                                                            // counts against the invoice. The finally below
                                                            // still releases whatever was taken.
                                                            elmeTia.Cl_Wspolna.Blad(ex.Message);
                                                            vrlBlad++;
                                                        }
                                                        finally
                                                        {
                                                            if (vrlSuPozycja != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlSuPozycja);
                                                                vrlSuPozycja = null;
                                                            }

                                                            if (vrlTowar != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlTowar);
                                                                vrlTowar = null;
                                                            }

                                                            if (vrlTwZakupy != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlTwZakupy);
                                                                vrlTwZakupy = null;
                                                            }

                                                            if (vrlTwZakup != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlTwZakup);
                                                                vrlTwZakup = null;
                                                            }
                                                        }
                                                        // Leaves the item loop after this item, once the
                                                        // finally has released the position and product
                                                        // objects.
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        vrlBlad++;
                                                        vrlRaport.Append("Towar o Kodzie EAN: " + vrlKodEan + "(" + drItem.ItemDescription + ") został zablokowany (linia " + drItem.LineNumber + ").\r\n");
                                                        break;
                                                    }
                                                }
                                                else//brak towaru o lokazlizacji EAN
                                                {
                                                    // The code was not found. The user can link the line
                                                    // to an existing product and attach this code to it,
                                                    // create a new product with this code, or skip the
                                                    // line.
                                                    if (elmeTia.Cl_Wspolna.Pytanie("Towar o kodzie EAN \"" + vrlKodEan + "\" (" + drItem.ItemDescription + ") nie istnieje.\nDodać towar do bazy danych lub powiązać go z istniejącym towarem?"))
                                                    {
                                                        try
                                                        {
                                                            Frm_TowarWybor vrlTowarWybor = new Frm_TowarWybor();
                                                            vrlTowarWybor.Text = "Wybór towaru - " + drItem.ItemDescription + " EAN: " + drItem.EAN;

                                                            vrlTowarWybor.ShowDialog();

                                                            if (vrlTowarWybor.DialogResult == DialogResult.OK)
                                                            {
                                                                vrlTowar = vrlTowaryManager.WczytajTowar(vrlTowarWybor.TowarID);

                                                                vrlRaport.Append("Towar o kodzie EAN \"" + vrlKodEan + "\" (" + drItem.ItemDescription + ") powiązano z towarem o kodzie EAN \"" + vrlTowar.KodyKreskowe.Podstawowy.ToString() + "\" (" + vrlTowar.Nazwa + ") znajdującym się w bazie (linia " + drItem.LineNumber + ").\r\n");

                                                                // A product with no primary barcode is offered this
                                                                // code as its primary code. Otherwise the code is
                                                                // offered as an additional barcode, and the
                                                                // product's primary code stays as it is.
                                                                if (vrlTowar.KodyKreskowe.Podstawowy.ToString() == "")
                                                                {
                                                                    if (elmeTia.Cl_Wspolna.Pytanie("Dodać kod EAN \"" + vrlKodEan + "\" jako podstawowy kod kreskowy towaru?"))
                                                                    {
                                                                        vrlTowar.KodyKreskowe.Podstawowy = vrlKodEan;
                                                                        vrlRaport.Append("Do towaru dodano podstawowy kod kreskowy \"" + vrlKodEan + "\" (linia " + drItem.LineNumber + ").\r\n");
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (elmeTia.Cl_Wspolna.Pytanie("Dodać kod EAN \"" + vrlKodEan + "\" do listy dodadkowych kodów kreskowych towaru?"))
                                                                    {
                                                                        vrlTowar.KodyKreskowe.Dodaj(vrlKodEan);
                                                                        vrlRaport.Append("Do towaru o kodzie EAN \"" + vrlTowar.KodyKreskowe.Podstawowy.ToString() + "\" dodano dodatkowy kod kreskowy \"" + vrlKodEan + "\" (linia " + drItem.LineNumber + ").\r\n");
                                                                    }
                                                                }

                                                                // Whether or not the code was attached, vrlKodEan
                                                                // now holds the product's own primary code, which
                                                                // the report lines below use.
                                                                vrlKodEan = vrlTowar.KodyKreskowe.Podstawowy.ToString();

                                                                vrlTwId = vrlTowarWybor.TowarID;

                                                                vrlTowar.Zapisz();

                                                                if (!SprawdzCzyAktywny(vrlTwId))
                                                                {
                                                                    vrlRaport.Append("Dodaje pozyjce do dokumentu: " + dr.InvoiceNumber + " (linia " + drItem.LineNumber + "). \r\n");
                                                                    vrlSuPozycja = (SuPozycja)vrlSuPozycje.Dodaj(vrlTwId);

                                                                    vrlSuPozycja.IloscJm = Convert.ToDecimal(drItem.InvoiceQuantity.Replace(".", ","));
                                                                    vrlSuPozycja.CenaNettoPrzedRabatem = Convert.ToDecimal(drItem.InvoiceUnitNetPrice.Replace(".", ","));


                                                                    vrlTwZakupy = vrlTowar.Zakupy;

                                                                    vrlTwZakup = (TwZakup)vrlTwZakupy.Wczytaj(12);
                                                                    if (Convert.ToDecimal(vrlTwZakup.Wartosc) != Convert.ToDecimal(drItem.InvoiceUnitNetPrice.Replace(".", ",")))
                                                                    {
                                                                        vrlRaport.Append("Cena towaru o kodzie EAN: " + vrlKodEan + "(" + vrlTowar.Nazwa + ") różni się od ostatniej ceny zakupu. Poprzednia cena: " + Convert.ToDecimal(vrlTwZakup.Wartosc).ToString("#0.00#") + ". Obecna cena: " + drItem.InvoiceUnitNetPrice.Replace(".", ",") + " (linia " + drItem.LineNumber + ").\r\n");
                                                                    }
                                                                    break;
                                                                }
                                                                else
                                                                {
                                                                    vrlBlad++;
                                                                    vrlRaport.Append("Towar o kodzie EAN: " + vrlKodEan + "(" + vrlTowar.Nazwa + ") został zablokowany (linia " + drItem.LineNumber + ").\r\n");
                                                                    break;
                                                                }
                                                            }
                                                            else if (vrlTowarWybor.DialogResult == DialogResult.Yes)
                                                            {
                                                                vrlTowar = vrlTowaryManager.DodajTowar();

                                                                if (!drItem.IsSupplierItemCodeNull())
                                                                {
                                                                    vrlTowar.Symbol = drItem.SupplierItemCode;
                                                                }

                                                                // Unlike the empty-EAN branch, the new product gets
                                                                // the file's EAN as its primary barcode. Its name is
                                                                // taken from the description only if the description
                                                                // is not blank.
                                                                vrlTowar.KodyKreskowe.Podstawowy = drItem.EAN;

                                                                if (!drItem.IsItemDescriptionNull() && drItem.ItemDescription.Trim().Length != 0)
                                                                {
                                                                    vrlTowar.Nazwa = drItem.ItemDescription;
                                                                }

                                                                vrlTowar.CenaKartotekowa = Convert.ToDecimal(drItem.InvoiceUnitNetPrice.Replace(".", ","));

                                                                vrlTowar.Wyswietl(false);

                                                                if (vrlTowar.Identyfikator.ToString() == "")
                                                                {
                                                                    elmeTia.Cl_Wspolna.Komunikat("Anulowano dodawanie towaru.");
                                                                    vrlBlad++;
                                                                    vrlRaport.Append("Nie udało się pobrać towaru o kodzie EAN: " + drItem.EAN + "(" + drItem.ItemDescription + ") (linia " + drItem.LineNumber + ").\r\n");
                                                                    break;
                                                                }
                                                                else
                                                                {
                                                                    vrlKodEan = vrlTowar.KodyKreskowe.Podstawowy.ToString();

                                                                    // The id is found through the query adapter by
                                                                    // primary barcode, not taken from Identyfikator as
                                                                    // in the empty-EAN branch.
                                                                    vrlTwId = Convert.ToInt32(vrcQA.PobierzIdTowaru(vrlKodEan));

                                                                    vrlRaport.Append("Dodaje do bazy danych towar o  kodzie EAN: " + vrlKodEan + "(" + vrlTowar.Nazwa + ") (linia " + drItem.LineNumber + ").\r\n");

                                                                    vrlTowar.Zamknij();

                                                                    if (!SprawdzCzyAktywny(vrlTwId))
                                                                    {
                                                                        vrlRaport.Append("Dodaje pozyjce do dokumentu: " + dr.InvoiceNumber + " (linia " + drItem.LineNumber + "). \r\n");
                                                                        vrlSuPozycja = (SuPozycja)vrlSuPozycje.Dodaj(vrlTwId);

                                                                        vrlSuPozycja.IloscJm = Convert.ToDecimal(drItem.InvoiceQuantity.Replace(".", ","));
                                                                        vrlSuPozycja.CenaNettoPrzedRabatem = Convert.ToDecimal(drItem.InvoiceUnitNetPrice.Replace(".", ","));
                                                                        break;
                                                                    }
                                                                    else
                                                                    {
                                                                        vrlBlad++;
                                                                        vrlRaport.Append("Towar o kodzie EAN: " + vrlKodEan + "(" + vrlTowar.Nazwa + ") został zablokowany (linia " + drItem.LineNumber + ").\r\n");
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else if (vrlTowarWybor.DialogResult == DialogResult.Cancel)
                                                            {
                                                                vrlBlad++;
                                                                vrlRaport.Append("Nie udało się pobrać towaru o kodzie EAN: " + drItem.EAN + "(" + drItem.ItemDescription + ") (linia " + drItem.LineNumber + ").\r\n");
                                                                break;
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            // This catch counts the error but has no break, so
                                                            // the item loop goes on to the next item of the same
                                                            // line.
                                                            elmeTia.Cl_Wspolna.Blad(ex.Message);
                                                            vrlBlad++;
                                                        }
                                                        finally
                                                        {
                                                            if (vrlSuPozycja != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlSuPozycja);
                                                                vrlSuPozycja = null;
                                                            }

                                                            if (vrlTowar != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlTowar);
                                                                vrlTowar = null;
                                                            }
                                                            if (vrlTwZakup != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlTwZakup);
                                                                vrlTwZakup = null;
                                                            }

                                                            if (vrlTwZakupy != null)
                                                            {
                                                                Marshal.ReleaseComObject(vrlTwZakupy);
                                                                vrlTwZakupy = null;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Declining the question skips this line as an
                                                        // error. The invoice is then saved only if BladTow
                                                        // allows saving with errors.
                                                        vrlBlad++;
                                                        vrlRaport.Append("Nie udało się pobrać towaru o kodzie EAN: " + drItem.EAN + "(" + drItem.ItemDescription + ") (linia " + drItem.LineNumber + ").\r\n");
                                                        break;
                                                    }
                                                }
                                                #endregion Sprawdzanie czy Towar istnieje dla wartosci kodu EAN, inne niż puste
                                            }
                                        }
                                    }
                                }
                                #endregion Obsluga dodawania pozycji

                                vrlRaport.Append("Przeliczam dokument: " + dr.InvoiceNumber + ". \r\n");
                                #region Ustawienie platnosci
                                // Brings totals up to date after all positions are added, because
                                // AutoPrzeliczanie was turned off. The payment amounts below read
                                // WartoscBrutto from this result.
                                vrlSuDokument.Przelicz();

                                // TypPlatnosci -1 puts the whole gross value in cash, 0 in credit
                                // with FormaPlatnosci as the credit id, and 2 on card with
                                // FormaPlatnosci as the card id. Any other value leaves the
                                // document's own amounts. Example: gross 123.00 with type 2 gives
                                // card 123.00 and 0 in every other field.
                                if (Convert.ToInt32(vrcParametr.Pobierz("DokTyp").Wartosc) == 0)
                                {
                                    if (vrlTypPlatnosci == -1)
                                    {
                                        vrlSuDokument.PlatnoscGotowkaKwota = vrlSuDokument.WartoscBrutto;
                                        vrlSuDokument.PlatnoscKartaKwota = 0;
                                        vrlSuDokument.PlatnoscRatyKwota = 0;
                                        vrlSuDokument.PlatnoscKredytKwota = 0;
                                    }
                                    else if (vrlTypPlatnosci == 0)
                                    {
                                        vrlSuDokument.PlatnoscGotowkaKwota = 0;
                                        vrlSuDokument.PlatnoscKartaKwota = 0;
                                        vrlSuDokument.PlatnoscRatyKwota = 0;
                                        vrlSuDokument.PlatnoscKredytKwota = vrlSuDokument.WartoscBrutto;
                                        vrlSuDokument.PlatnoscKredytId = vrlFormaPlatnosci;
                                    }

                                    if (vrlTypPlatnosci == 2)
                                    {
                                        vrlSuDokument.PlatnoscGotowkaKwota = 0;
                                        vrlSuDokument.PlatnoscKartaKwota = vrlSuDokument.WartoscBrutto;
                                        vrlSuDokument.PlatnoscKartaId = vrlFormaPlatnosci;
                                        vrlSuDokument.PlatnoscRatyKwota = 0;
                                        vrlSuDokument.PlatnoscKredytKwota = 0;
                                    }
                                }
                                #endregion Ustawienie platnosci

                                // With BladTow true the document is saved even when positions
                                // failed. Otherwise it is saved only with no errors. Example: one
                                // blocked product with BladTow false means nothing is saved, and
                                // the file stays in KF to be listed again.
                                if (Convert.ToBoolean(vrcParametr.Pobierz("BladTow").Wartosc) == true || vrlBlad == 0)
                                {
                                    vrlRaport.Append("Zapisuje dokument: " + dr.InvoiceNumber + ". \r\n");
                                    vrlSuDokument.Zapisz();

                                    if (vrlBlad == 0)
                                    {
                                        vrlRaport.Append("Zaimportowano fakturę o numerze " + dr.InvoiceNumber + ". \r\n");
                                    }
                                    else
                                    {
                                        vrlRaport.Append("Zaimportowano fakturę o numerze " + dr.InvoiceNumber + " z błędami. \r\n");
                                    }

                                    #region Obsluga przenoszenia pliku
                                    // The file keeps its name and goes into the KFZ folder. If a
                                    // file of that name is already there, only a message is shown,
                                    // and the file stays in KF although the document was saved.
                                    FileInfo vriFileInfo = new FileInfo(dr.plik);

                                    if (!System.IO.File.Exists(vrcParametr.Pobierz("KFZ").Wartosc.ToString() + "\\" + Path.GetFileName(dr.plik)))
                                    {
                                        vriFileInfo.MoveTo(vrcParametr.Pobierz("KFZ").Wartosc.ToString() + "\\" + Path.GetFileName(dr.plik));
                                    }
                                    else
                                    {
                                        elmeTia.Cl_Wspolna.Komunikat("W podanej lokalizacji istnieje już plik : " + dr.plik + ".");
                                    }
                                    #endregion Obsluga przenoszenia pliku
                                }
                                else
                                {
                                    vrlRaport.Append("Przerwano import faktury o numerze " + dr.InvoiceNumber + " z powodu błędów. \r\n");
                                    elmeTia.Cl_Wspolna.Komunikat("Faktura o numerze " + dr.InvoiceNumber + " nie została zaimportowana z powodu błędów.");
                                }

                                // Releasing and nulling after each invoice means the next invoice
                                // starts without references, and the outer finally does not
                                // release these twice.
                                if (vrlSuDokument != null)
                                {
                                    Marshal.ReleaseComObject(vrlSuDokument);
                                    vrlSuDokument = null;
                                }

                                if (vrlSuPozycje != null)
                                {
                                    Marshal.ReleaseComObject(vrlSuPozycje);
                                    vrlSuPozycje = null;
                                }
                            }
                        }//KONIEC PETLI

                        // No row was ticked. The method returns without a report and without
                        // Rozlacz, and the outer finally still releases the managers.
                        if (vrlCzySaZaznaczone == false)
                        {
                            elmeTia.Cl_Wspolna.Komunikat("Brak wybranych dokumentów.");
                            this.Cursor = Cursors.Default;
                            return;
                        }

                        // Only a loop that ends normally reaches this point. A break on a
                        // duplicate also arrives here and closes the session.
                        vrlRaport.Append("Kończe działanie sfery. \r\n");
                        vrcSfera.Rozlacz();
                    }
                    else
                    {
                        // The payment dialog was not confirmed. The outer finally then releases
                        // nothing, because no COM object was taken yet.
                        this.Cursor = Cursors.Default;
                        return;
                    }
            }
                catch (Exception ex)
                {
                    // Any exception in the loop stops every remaining invoice. The count set here
                    // makes the final message report errors, and the report is still written.
                    elmeTia.Cl_Wspolna.Blad(ex.Message);
                    vrlBlad++;
                }
                finally
                {
                    // Releases every COM reference that is still held, in any order, and nulls
                    // each one. References already released per line or per invoice are null and
                    // are passed over.
                    if (vrlSuDokumentyManager != null)
                    {
                        Marshal.ReleaseComObject(vrlSuDokumentyManager);
                        vrlSuDokumentyManager = null;
                    }

                    if (vrlSuDokument != null)
                    {
                        Marshal.ReleaseComObject(vrlSuDokument);
                        vrlSuDokument = null;
                    }

                    if (vrlTowaryManager != null)
                    {
                        Marshal.ReleaseComObject(vrlTowaryManager);
                        vrlTowaryManager = null;
                    }

                    if (vrlTowar != null)
                    {
                        Marshal.ReleaseComObject(vrlTowar);
                        vrlTowar = null;
                    }

                    if (vrlTowaryLista != null)
                    {
                        Marshal.ReleaseComObject(vrlTowaryLista);
                        vrlTowaryLista = null;
                    }

                    if (vrlTwZakupy != null)
                    {
                        Marshal.ReleaseComObject(vrlTwZakupy);
                        vrlTwZakupy = null;
                    }

                    if (vrlTwZakup != null)
                    {
                        Marshal.ReleaseComObject(vrlTwZakup);
                        vrlTwZakup = null;
                    }

                    if (vrlSuPozycje != null)
                    {
                        Marshal.ReleaseComObject(vrlSuPozycje);
                        vrlSuPozycje = null;
                    }

                    if (vrlSuPozycja != null)
                    {
                        Marshal.ReleaseComObject(vrlSuPozycja);
                        vrlSuPozycja = null;
                    }
                }
                this.Cursor = Cursors.Default;

                #region Obsluga zapisu raportu
                // The report goes into the KF folder. FileMode.Create overwrites an earlier report
                // with the same invoice-based name.
                FileStream vrlRaportStrumien = new FileStream(Convert.ToString(vrcParametr.Pobierz("KF").Wartosc) + "\\" + "Raport_Importu_" + NazwaPlikuRaportu(vrcDokNazwa) + ".log", FileMode.Create, FileAccess.Write);
                // The report is written in code page 1250.
                StreamWriter vrlStreamRaport = new StreamWriter(vrlRaportStrumien, System.Text.Encoding.GetEncoding(1250));

                vrlStreamRaport.Write(vrlRaport.ToString());
                vrlStreamRaport.Flush();
                vrlStreamRaport.Close();

                
                // The message depends on the errors of every invoice: those counted before the
                // last invoice started plus those of the last invoice or of the outer catch.
                if (vrlBlad + vrlBladRazem == 0)
                {
                    elmeTia.Cl_Wspolna.Komunikat("Zakończono import faktur.");
                }
                else
                {
                    elmeTia.Cl_Wspolna.Komunikat("Podczas importu pojawiły się błędy. Szczegóły znajdują się w raporcie w katalogu z fakturami.");
                }

                // Reloads the list from the folder. Saved invoices whose files were moved
                // disappear, and every remaining row loses its tick.
                grcFaktury_Load(null, null);
                #endregion Obslugia zapisu raportu
            }
            catch (Exception ex)
            {
                elmeTia.Cl_Wspolna.Blad(ex.Message);
            }
        }

        /// <summary>
        /// Handler of the Importuj toolbar button, connected in InitializeComponent.
        /// </summary>
        private void ttbImportuj_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Importuj();
        }

        /// <summary>
        /// Builds a safe file-name part. Null becomes empty, and every character that
        /// Path.GetInvalidFileNameChars lists becomes '_'. A name made only of dots has its dots
        /// replaced, so ".." gives "__". An empty name stays empty, which gives
        /// Raport_Importu_.log.
        /// </summary>
        private static string NazwaPlikuRaportu(string vrpNazwa)
        {
            string vrlNazwa = vrpNazwa ?? "";
            foreach (char vrlZnak in Path.GetInvalidFileNameChars())
            {
                vrlNazwa = vrlNazwa.Replace(vrlZnak, '_');
            }
            if (vrlNazwa.Trim('.').Length == 0)
            {
                vrlNazwa = vrlNazwa.Replace('.', '_');
            }
            return vrlNazwa;
        }

        /// <summary>
        /// Returns tw_Zablokowany for the product, so true means blocked. A missing row gives
        /// false, because Convert.ToBoolean(null) is false, and so does a query error after its
        /// message. Callers then add the position.
        /// </summary>
        private bool SprawdzCzyAktywny(int vrpTwId)
        {
            bool vrlWartosc = false;

            SqlConnection vrlSqlLaczenie = new SqlConnection();
            vrlSqlLaczenie.ConnectionString = Properties.Settings.Default.ConnectionString;

            SqlCommand vrlSql = new SqlCommand();

            // vrpTwId is an int, so only digits are added to the query text.
            vrlSql.CommandText = "select tw_Zablokowany from tw__Towar WHERE tw_Id = " + vrpTwId;
            vrlSql.CommandType = System.Data.CommandType.Text;

            try
            {
                vrlSqlLaczenie.Open();
                vrlSql.Connection = vrlSqlLaczenie;

                vrlWartosc = Convert.ToBoolean(vrlSql.ExecuteScalar());
            }
            catch (Exception ex)
            {
                elmeTia.Cl_Wspolna.Blad(ex.Message);
            }
            finally
            {
                if (vrlSqlLaczenie != null &&
                vrlSqlLaczenie.State == System.Data.ConnectionState.Open)
                {
                    vrlSqlLaczenie.Close();
                }
            }
            return vrlWartosc;
        }

        /// <summary>
        /// Returns how many documents carry the given original number. It returns 0 both when there
        /// are none and when the query fails after showing its message. A null number is searched
        /// as an empty string.
        /// </summary>
        private int SprawdzCzyIstniejeDokument(string vrlNrDok)
        {
            int vrlIloscDokumentow = 0;

            SqlConnection vrlSqlLaczenie = new SqlConnection();
            vrlSqlLaczenie.ConnectionString = Properties.Settings.Default.ConnectionString;

            SqlCommand vrlSql = new SqlCommand();

            vrlSql.CommandText = "select COUNT(dok_id) from dok__Dokument where dok_NrPelnyOryg = @NrDok";
            vrlSql.CommandType = System.Data.CommandType.Text;
            vrlSql.Parameters.AddWithValue("@NrDok", vrlNrDok ?? "");

            try
            {
                vrlSqlLaczenie.Open();
                vrlSql.Connection = vrlSqlLaczenie;

                vrlIloscDokumentow = Convert.ToInt32(vrlSql.ExecuteScalar());
            }
            catch (Exception ex)
            {
                elmeTia.Cl_Wspolna.Blad(ex.Message);
            }
            finally
            {
                if (vrlSqlLaczenie != null &&
                vrlSqlLaczenie.State == System.Data.ConnectionState.Open)
                {
                    vrlSqlLaczenie.Close();
                }
            }
            return vrlIloscDokumentow;
        }

        /// <summary>
        /// Clears every tick in the dataset. RefreshData is needed because the flags are changed on
        /// the rows and not through the grid.
        /// </summary>
        private void ttbWyszysc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (_Document_Invoice._Invoice_HeaderRow drINvoice in _Document_Invoice._Invoice_Header)
            {
                drINvoice.importuj = false;
            }

            this.grvFaktury.RefreshData();
        }

        /// <summary>
        /// Flips the flag on the binding source's current row on each change event of the importuj
        /// column, rather than storing the edited value. It relies on the edited row being the
        /// current one.
        /// </summary>
        private void grvFaktury_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column == colimportuj)
            {
                _Document_Invoice._Invoice_HeaderRow drRow = (_Document_Invoice._Invoice_HeaderRow)((DataRowView)invoiceHeaderBindingSource.Current).Row;

                drRow.importuj = !drRow.importuj;
            }
        }

        /// <summary>
        /// Downloads invoice files through Frm_FTP and then reloads the list. A cancelled form
        /// shows its message as an error. A completed run with errors writes its report to
        /// Raport_Importu_Z_Ftp.log in KF, overwriting the previous one.
        /// </summary>
        private void tbbPobierzZFtp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vrcParametr.Zaladuj();

            // All four FTP settings must exist and be filled before the transfer form opens. A
            // missing or empty value sends the user to the settings form instead.
            if (vrcParametr.Pobierz("FTKF") == null || string.IsNullOrEmpty(vrcParametr.Pobierz("FTKF").Wartosc.ToString())
                || vrcParametr.Pobierz("LOG") == null || string.IsNullOrEmpty(vrcParametr.Pobierz("LOG").Wartosc.ToString())
                || vrcParametr.Pobierz("HAS") == null || string.IsNullOrEmpty(vrcParametr.Pobierz("HAS").Wartosc.ToString())
                || vrcParametr.Pobierz("ADFT") == null || string.IsNullOrEmpty(vrcParametr.Pobierz("ADFT").Wartosc.ToString()))
            {
                if (elmeTia.Cl_Wspolna.Pytanie("Nie ustawiono poprawnie parametrów aplikacji. Czy zrobić to teraz?"))
                {
                    Frm_Ustawienia vrlUstawienia = new Frm_Ustawienia();
                    vrlUstawienia.ShowDialog();
                }
                return;
            }

            // The form reports its outcome through DialogResult, Komunikat, IloscBledow and
            // Raport. The list is reloaded whichever outcome it gives.
            Ftp.Frm_FTP vrlFrmFTP = new Ftp.Frm_FTP(false);

            if (vrlFrmFTP.ShowDialog() == DialogResult.Cancel)
            {
                elmeTia.Cl_Wspolna.Blad(vrlFrmFTP.Komunikat);
            }
            else if (vrlFrmFTP.IloscBledow != 0)
            {
                try
                {
                    FileStream vrlRaportStrumien = new FileStream(Convert.ToString(vrcParametr.Pobierz("KF").Wartosc) + "\\" + "Raport_Importu_Z_Ftp.log", FileMode.Create, FileAccess.Write);
                    StreamWriter vrlStreamRaport = new StreamWriter(vrlRaportStrumien, System.Text.Encoding.GetEncoding(1250));

                    vrlStreamRaport.Write(vrlFrmFTP.Raport);
                    vrlStreamRaport.Flush();
                    vrlStreamRaport.Close();

                    elmeTia.Cl_Wspolna.Blad("Błędy zostały zapisane w raporcie.");
                }
                catch (Exception ex)
                {
                    elmeTia.Cl_Wspolna.Blad(ex.Message);
                }
            }

            WczytajFaktury();
        }

        /// <summary>
        /// Fills the dataset from the *.xml files in folder KF and fills the grid's supplier name
        /// column. Without KF the dataset is left empty and the settings form is offered. Every
        /// reload sets importuj back to false on all rows.
        /// </summary>
        private void WczytajFaktury()
        {
            _Document_Invoice.Clear();

            if (vrcParametr.Pobierz("KF") == null || vrcParametr.Pobierz("KF").Wartosc.ToString() == "")
            {
                if (elmeTia.Cl_Wspolna.Pytanie("Nie ustawiono poprawnie parametrów aplikacji. Czy zrobić to teraz?"))
                {
                    Frm_Ustawienia vrlUstawienia = new Frm_Ustawienia();
                    vrlUstawienia.ShowDialog();
                }
                return;
            }

            
            this.Cursor = Cursors.WaitCursor;

            try
            {
                DirectoryInfo vrlKatalog = new DirectoryInfo(vrcParametr.Pobierz("KF").Wartosc.ToString());
                // Cleared again so that a reload never stacks rows on top of the previous ones.
                _Document_Invoice.Clear();

                foreach (FileInfo file in vrlKatalog.GetFiles("*.xml"))
                {
                    try
                    {
                        // Each file is added to the same dataset. A file that cannot be read shows
                        // a message and is skipped, and the other files still load: it is first read
                        // on its own, so it throws before the shared dataset is touched.
                        new _Document_Invoice().ReadXml(file.FullName, System.Data.XmlReadMode.IgnoreSchema);
                        _Document_Invoice.ReadXml(file.FullName, System.Data.XmlReadMode.IgnoreSchema);

                        foreach (_Document_Invoice._Invoice_HeaderRow drDH in _Document_Invoice._Invoice_Header.Rows)
                        {
                            // Only rows without a path get this file's path. Rows from earlier
                            // files already have theirs, so each header keeps the name of the file
                            // it came from. Example: after a.xml and b.xml, only b's header gets
                            // b's path.
                            if (drDH.IsplikNull())
                            {
                                drDH.plik = file.FullName;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }

                // Assumes the header at position n pairs with the seller at position n across all
                // files. If there are fewer sellers than headers, the indexer throws, the catch
                // shows the error, and later rows keep no name and no reset tick.
                int vrlIT = 0;
                foreach (_Document_Invoice._Invoice_HeaderRow drINVOICE in _Document_Invoice._Invoice_Header.Rows)
                {
                    drINVOICE.importuj = false;
                    drINVOICE.Nazwa = _Document_Invoice.Seller[vrlIT].Name;

                    vrlIT++;
                }
            }
            catch (Exception ex)
            {
                elmeTia.Cl_Wspolna.Blad(ex.Message);
            }

            this.Cursor = Cursors.Default;

            // The count comes from the binding source, so it shows the number of Invoice-Header
            // rows now loaded.
            this.tblRekordow.Caption = "Rekordów: " + this.invoiceHeaderBindingSource.Count;
        }

        #region Komponenty

        /// <summary>
        /// Container for components that Dispose frees.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar frmToolBoxTop;
        private DevExpress.XtraBars.Bar frmMainManu;
        private DevExpress.XtraBars.Bar frmToolBoxBottom;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        /// <summary>
        /// The Importuj button, connected to ttbImportuj_ItemClick.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem ttbImkportuj;
        /// <summary>
        /// Status bar item whose caption WczytajFaktury sets to the row count.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem tblRekordow;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraBars.BarButtonItem ttbWyszysc;
        private DevExpress.XtraGrid.GridControl grcFaktury;
        private DevExpress.XtraGrid.Views.Grid.GridView grvFaktury;
        private DevExpress.Utils.ImageCollection ImagesBarsItems;
        private DevExpress.XtraGrid.Columns.GridColumn colInvoiceNumber;
        /// <summary>
        /// Compared in grvFaktury_CellValueChanging to detect edits of the tick column.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colimportuj;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesDate;
        private System.Windows.Forms.BindingSource invoiceHeaderBindingSource;
        /// <summary>
        /// The typed dataset that holds all loaded invoice files. It is shared by the grid binding,
        /// WczytajFaktury, Importuj and the clear button.
        /// </summary>
        private _Document_Invoice _Document_Invoice;
        private DevExpress.XtraBars.BarButtonItem tbbPobierzZFtp;
        private DevExpress.XtraGrid.Columns.GridColumn colSeller;

        /// <summary>
        /// Frees the component container, then lets the base class free the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The bar manager gets three bars, and the top one holds Importuj,
        /// Pobierz z ftp and Wyczyść, each connected to its handler. The grid is bound through the
        /// binding source to the Invoice-Header table of the en-US dataset. Of its four columns,
        /// only importuj can be edited.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Faktura));
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.frmToolBoxTop = new DevExpress.XtraBars.Bar();
            this.ttbImkportuj = new DevExpress.XtraBars.BarButtonItem();
            this.tbbPobierzZFtp = new DevExpress.XtraBars.BarButtonItem();
            this.ttbWyszysc = new DevExpress.XtraBars.BarButtonItem();
            this.frmMainManu = new DevExpress.XtraBars.Bar();
            this.frmToolBoxBottom = new DevExpress.XtraBars.Bar();
            this.tblRekordow = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.ImagesBarsItems = new DevExpress.Utils.ImageCollection();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.grcFaktury = new DevExpress.XtraGrid.GridControl();
            this.invoiceHeaderBindingSource = new System.Windows.Forms.BindingSource();
            this._Document_Invoice = new _Document_Invoice();
            this.grvFaktury = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colInvoiceNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colimportuj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeller = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grcFaktury)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceHeaderBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._Document_Invoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvFaktury)).BeginInit();
            this.SuspendLayout();
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 0);
            this.barDockControlBottom.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Location = new System.Drawing.Point(0, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = -1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Location = new System.Drawing.Point(0, 0);
            this.barDockControl2.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Location = new System.Drawing.Point(0, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 0);
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "\\";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 2;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barButtonItem17
            // 
            this.barButtonItem17.Caption = "barButtonItem17";
            this.barButtonItem17.Id = 3;
            this.barButtonItem17.Name = "barButtonItem17";
            // 
            // barButtonItem18
            // 
            this.barButtonItem18.Caption = "barButtonItem18";
            this.barButtonItem18.Id = 3;
            this.barButtonItem18.Name = "barButtonItem18";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.frmToolBoxTop,
            this.frmMainManu,
            this.frmToolBoxBottom});
            this.barManager1.DockControls.Add(this.barDockControl5);
            this.barManager1.DockControls.Add(this.barDockControl6);
            this.barManager1.DockControls.Add(this.barDockControl7);
            this.barManager1.DockControls.Add(this.barDockControl8);
            this.barManager1.Form = this;
            this.barManager1.Images = this.ImagesBarsItems;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ttbImkportuj,
            this.tblRekordow,
            this.ttbWyszysc,
            this.tbbPobierzZFtp});
            this.barManager1.MainMenu = this.frmMainManu;
            this.barManager1.MaxItemId = 22;
            this.barManager1.StatusBar = this.frmToolBoxBottom;
            // 
            // frmToolBoxTop
            // 
            this.frmToolBoxTop.BarName = "NarzedziaGora";
            this.frmToolBoxTop.DockCol = 0;
            this.frmToolBoxTop.DockRow = 1;
            this.frmToolBoxTop.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.frmToolBoxTop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ttbImkportuj, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbPobierzZFtp, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ttbWyszysc, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.frmToolBoxTop.OptionsBar.UseWholeRow = true;
            this.frmToolBoxTop.Text = "Tools";
            // 
            // ttbImkportuj
            // 
            this.ttbImkportuj.Caption = "Importuj";
            this.ttbImkportuj.Id = 0;
            this.ttbImkportuj.ImageIndex = 2;
            this.ttbImkportuj.Name = "ttbImkportuj";
            this.ttbImkportuj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ttbImportuj_ItemClick);
            // 
            // tbbPobierzZFtp
            // 
            this.tbbPobierzZFtp.Caption = "Pobierz z ftp";
            this.tbbPobierzZFtp.Id = 21;
            this.tbbPobierzZFtp.ImageIndex = 0;
            this.tbbPobierzZFtp.Name = "tbbPobierzZFtp";
            this.tbbPobierzZFtp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbPobierzZFtp_ItemClick);
            // 
            // ttbWyszysc
            // 
            this.ttbWyszysc.Caption = "Wyczyść";
            this.ttbWyszysc.Id = 20;
            this.ttbWyszysc.ImageIndex = 1;
            this.ttbWyszysc.Name = "ttbWyszysc";
            this.ttbWyszysc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ttbWyszysc_ItemClick);
            // 
            // frmMainManu
            // 
            this.frmMainManu.BarName = "MenuGlowne";
            this.frmMainManu.DockCol = 0;
            this.frmMainManu.DockRow = 0;
            this.frmMainManu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.frmMainManu.OptionsBar.MultiLine = true;
            this.frmMainManu.OptionsBar.UseWholeRow = true;
            this.frmMainManu.Text = "Main menu";
            // 
            // frmToolBoxBottom
            // 
            this.frmToolBoxBottom.BarName = "NarzedziaDol";
            this.frmToolBoxBottom.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.frmToolBoxBottom.DockCol = 0;
            this.frmToolBoxBottom.DockRow = 0;
            this.frmToolBoxBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.frmToolBoxBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.tblRekordow, true)});
            this.frmToolBoxBottom.OptionsBar.AllowQuickCustomization = false;
            this.frmToolBoxBottom.OptionsBar.DrawDragBorder = false;
            this.frmToolBoxBottom.OptionsBar.UseWholeRow = true;
            this.frmToolBoxBottom.Text = "Status bar";
            // 
            // tblRekordow
            // 
            this.tblRekordow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.tblRekordow.Caption = "Rekordów:";
            this.tblRekordow.Id = 19;
            this.tblRekordow.Name = "tblRekordow";
            this.tblRekordow.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            this.barDockControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl5.Location = new System.Drawing.Point(0, 0);
            this.barDockControl5.Size = new System.Drawing.Size(600, 51);
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            this.barDockControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl6.Location = new System.Drawing.Point(0, 417);
            this.barDockControl6.Size = new System.Drawing.Size(600, 28);
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            this.barDockControl7.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl7.Location = new System.Drawing.Point(0, 51);
            this.barDockControl7.Size = new System.Drawing.Size(0, 366);
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            this.barDockControl8.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl8.Location = new System.Drawing.Point(600, 51);
            this.barDockControl8.Size = new System.Drawing.Size(0, 366);
            // 
            // ImagesBarsItems
            // 
            this.ImagesBarsItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImagesBarsItems.ImageStream")));
            this.ImagesBarsItems.Images.SetKeyName(0, "realvista_webdesign_ftp_16.png");
            this.ImagesBarsItems.Images.SetKeyName(1, "futurexp_graphics_erasure_24.png");
            this.ImagesBarsItems.Images.SetKeyName(2, "vista_projectmanagment_insource_16.png");
            this.ImagesBarsItems.Images.SetKeyName(3, "vista_projectmanagment_outsource_16.png");
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.grcFaktury);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 51);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(600, 366);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Faktury";
            // 
            // grcFaktury
            // 
            this.grcFaktury.DataSource = this.invoiceHeaderBindingSource;
            this.grcFaktury.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grcFaktury.Location = new System.Drawing.Point(2, 22);
            this.grcFaktury.MainView = this.grvFaktury;
            this.grcFaktury.MenuManager = this.barManager1;
            this.grcFaktury.Name = "grcFaktury";
            this.grcFaktury.Size = new System.Drawing.Size(596, 342);
            this.grcFaktury.TabIndex = 0;
            this.grcFaktury.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvFaktury});
            this.grcFaktury.Load += new System.EventHandler(this.grcFaktury_Load);
            // 
            // invoiceHeaderBindingSource
            // 
            this.invoiceHeaderBindingSource.DataMember = "Invoice-Header";
            this.invoiceHeaderBindingSource.DataSource = this._Document_Invoice;
            // 
            // _Document_Invoice
            // 
            this._Document_Invoice.DataSetName = "Document-Invoice";
            this._Document_Invoice.Locale = new System.Globalization.CultureInfo("en-US");
            this._Document_Invoice.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // grvFaktury
            // 
            this.grvFaktury.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colInvoiceNumber,
            this.colSalesDate,
            this.colimportuj,
            this.colSeller});
            this.grvFaktury.GridControl = this.grcFaktury;
            this.grvFaktury.Name = "grvFaktury";
            this.grvFaktury.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.grvFaktury.OptionsCustomization.AllowColumnMoving = false;
            this.grvFaktury.OptionsCustomization.AllowGroup = false;
            this.grvFaktury.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvFaktury.OptionsMenu.EnableColumnMenu = false;
            this.grvFaktury.OptionsMenu.EnableFooterMenu = false;
            this.grvFaktury.OptionsMenu.EnableGroupPanelMenu = false;
            this.grvFaktury.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.grvFaktury.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvFaktury.OptionsView.ShowGroupPanel = false;
            this.grvFaktury.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grvFaktury_CellValueChanging);
            // 
            // colInvoiceNumber
            // 
            this.colInvoiceNumber.Caption = "Numer faktury";
            this.colInvoiceNumber.FieldName = "InvoiceNumber";
            this.colInvoiceNumber.Name = "colInvoiceNumber";
            this.colInvoiceNumber.OptionsColumn.AllowEdit = false;
            this.colInvoiceNumber.Visible = true;
            this.colInvoiceNumber.VisibleIndex = 1;
            this.colInvoiceNumber.Width = 163;
            // 
            // colSalesDate
            // 
            this.colSalesDate.Caption = "Data sprzedaży";
            this.colSalesDate.FieldName = "SalesDate";
            this.colSalesDate.Name = "colSalesDate";
            this.colSalesDate.OptionsColumn.AllowEdit = false;
            this.colSalesDate.Visible = true;
            this.colSalesDate.VisibleIndex = 2;
            this.colSalesDate.Width = 163;
            // 
            // colimportuj
            // 
            this.colimportuj.Caption = "Importuj";
            this.colimportuj.FieldName = "importuj";
            this.colimportuj.Name = "colimportuj";
            this.colimportuj.Visible = true;
            this.colimportuj.VisibleIndex = 0;
            this.colimportuj.Width = 84;
            // 
            // colSeller
            // 
            this.colSeller.Caption = "Dostawca";
            this.colSeller.FieldName = "Nazwa";
            this.colSeller.Name = "colSeller";
            this.colSeller.OptionsColumn.AllowEdit = false;
            this.colSeller.Visible = true;
            this.colSeller.VisibleIndex = 3;
            this.colSeller.Width = 169;
            // 
            // UC_Faktura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControl7);
            this.Controls.Add(this.barDockControl8);
            this.Controls.Add(this.barDockControl6);
            this.Controls.Add(this.barDockControl5);
            this.Name = "UC_Faktura";
            this.Size = new System.Drawing.Size(600, 445);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grcFaktury)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceHeaderBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._Document_Invoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvFaktury)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
