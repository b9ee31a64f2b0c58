/*
 * Table adapters read a Subiekt database either into typed DS_Subiekt tables or as single values,
 * all through the static Cl_Baza helper. Each query opens its own SqlConnection from
 * Properties.Settings.Default.ConnectionString and disposes it before returning. No adapter holds
 * a connection between calls, so they can be called in any order. Text columns are wrapped in
 * COALESCE, so the filled tables receive empty strings instead of NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace KomunikacjaZEDI.DS_SubiektTableAdapters
{
    /// <summary>
    /// Zapytania skalarne do bazy Subiekta.
    /// </summary>
    public class QueriesTableAdapter
    {
        /// <summary>
        /// Id kontrahenta o podanym numerze NIP. NIP w bazie jest porównywany bez kresek.
        /// </summary>
        /// <returns>Id kontrahenta lub null, gdy go nie ma</returns>
        public object PobierzIdKontrahenta(string vrpNip)
        {
            // MIN makes the query return exactly one row whether several contractors share the NIP
            // or none does; with no match it yields NULL, which Skalar turns into null. Only the
            // stored NIP loses its dashes, so vrpNip must be passed without them: a stored
            // "123-456-78-90" matches "1234567890", but an argument with dashes matches nothing.
            return Cl_Baza.Skalar("SELECT MIN(k.kh_Id) FROM kh__Kontrahent k JOIN adr__Ewid a ON a.adr_IdObiektu = k.kh_Id AND a.adr_TypAdresu = 1 " +
                "WHERE REPLACE(a.adr_NIP, '-', '') = @NIP", new SqlParameter("@NIP", vrpNip));
        }

        /// <summary>
        /// Id towaru o podanym podstawowym kodzie kreskowym.
        /// </summary>
        /// <returns>Id towaru lub null, gdy go nie ma</returns>
        public object PobierzIdTowaru(string vrpKodKreskowy)
        {
            // The match on tw_PodstKodKresk is exact; if several goods share the barcode, MIN
            // picks the lowest tw_Id.
            return Cl_Baza.Skalar("SELECT MIN(tw_Id) FROM tw__Towar WHERE tw_PodstKodKresk = @Kod", new SqlParameter("@Kod", vrpKodKreskowy));
        }

        /// <summary>
        /// Dane rejestrowe podmiotu (sąd rejestrowy, numer KRS, kapitał) w jednym tekście, rozdzielone spacją.
        /// Bez danych wynikiem są dwie spacje.
        /// </summary>
        public object KRS()
        {
            // Starting with empty strings means a missing row still gives three parts to join.
            string[] vrlCzesci = { "", "", "" };
            using (SqlConnection vrlPolaczenie = new SqlConnection(Properties.Settings.Default.ConnectionString))
            using (SqlCommand vrlPolecenie = new SqlCommand("SELECT pd_SadRejestrowy, pd_KRS, pd_Kapital FROM pd__Podmiot ORDER BY pd_Id", vrlPolaczenie))
            {
                vrlPolaczenie.Open();
                using (SqlDataReader vrlCzytnik = vrlPolecenie.ExecuteReader())
                {
                    // Only the first row by pd_Id is read; any further rows are ignored.
                    if (vrlCzytnik.Read())
                    {
                        for (int vrlI = 0; vrlI < vrlCzesci.Length; vrlI++)
                        {
                            // GetString expects each of the three columns to hold text; a NULL
                            // becomes an empty part.
                            vrlCzesci[vrlI] = vrlCzytnik.IsDBNull(vrlI) ? "" : vrlCzytnik.GetString(vrlI);
                        }
                    }
                }
            }
            // Empty parts keep their separators: court "X", empty KRS and capital "Y" give "X  Y".
            return string.Join(" ", vrlCzesci);
        }
    }

    /// <summary>
    /// Dane własne podmiotu (adres firmy).
    /// </summary>
    public class podmiotTableAdapter
    {
        public int Fill(DS_Subiekt.podmiotDataTable vrpTabela)
        {
            // The table is always cleared first, and the row is chosen by the fixed adr_TypAdresu
            // value 2. The country comes through a LEFT JOIN, so an address without a country
            // still fills, with an empty pa_KodPanstwaUE.
            return Cl_Baza.Wypelnij(vrpTabela, true,
                "SELECT COALESCE(a.adr_NazwaPelna, '') AS adr_NazwaPelna, COALESCE(a.adr_NIP, '') AS adr_NIP, COALESCE(a.adr_Adres, '') AS adr_Adres, " +
                "COALESCE(a.adr_Miejscowosc, '') AS adr_Miejscowosc, COALESCE(a.adr_Kod, '') AS adr_Kod, COALESCE(p.pa_KodPanstwaUE, '') AS pa_KodPanstwaUE " +
                "FROM adr__Ewid a LEFT JOIN sl_Panstwo p ON p.pa_Id = a.adr_IdPanstwo WHERE a.adr_TypAdresu = 2 ORDER BY a.adr_Id");
        }
    }

    /// <summary>
    /// Zamówienia do dostawców (ZD) wystawione w podanym okresie, z danymi dostawcy.
    /// </summary>
    public class dok__DokumentTableAdapter
    {
        /// <summary>
        /// When false, Fill appends to the rows already in the table instead of clearing it; the
        /// constructor sets it to true.
        /// </summary>
        public bool ClearBeforeFill { get; set; }

        public dok__DokumentTableAdapter()
        {
            ClearBeforeFill = true;
        }

        public int Fill(DS_Subiekt.dok__DokumentDataTable vrpTabela, DateTime vrpDataOd, DateTime vrpDataDo)
        {
            // Both date bounds are inclusive (>= and <=), and the fixed dok_Typ value selects the
            // document kind. The contractor is joined as payer through dok_PlatnikId. The address
            // and the country are LEFT JOINs, so a contractor without the matching address still
            // yields a row with empty address fields. Rows come ordered by issue date, then by id.
            return Cl_Baza.Wypelnij(vrpTabela, ClearBeforeFill,
                "SELECT d.dok_Id, COALESCE(d.dok_NrPelny, '') AS dok_NrPelny, d.dok_DataWyst, d.dok_DataMag, d.dok_TerminRealizacji, d.dok_WartBrutto, " +
                "COALESCE(d.dok_Waluta, '') AS dok_Waluta, COALESCE(d.dok_Uwagi, '') AS dok_Uwagi, COALESCE(a.adr_Symbol, '') AS adr_Symbol, " +
                "COALESCE(a.adr_Nazwa, '') AS adr_Nazwa, COALESCE(a.adr_NazwaPelna, '') AS adr_NazwaPelna, COALESCE(a.adr_NIP, '') AS adr_NIP, " +
                "COALESCE(a.adr_Adres, '') AS adr_Adres, COALESCE(a.adr_Miejscowosc, '') AS adr_Miejscowosc, COALESCE(a.adr_Kod, '') AS adr_Kod, " +
                "COALESCE(k.kh_REGON, '') AS kh_REGON, COALESCE(p.pa_KodPanstwaUE, '') AS pa_KodPanstwaUE " +
                "FROM dok__Dokument d JOIN kh__Kontrahent k ON k.kh_Id = d.dok_PlatnikId " +
                "LEFT JOIN adr__Ewid a ON a.adr_IdObiektu = k.kh_Id AND a.adr_TypAdresu = 1 " +
                "LEFT JOIN sl_Panstwo p ON p.pa_Id = a.adr_IdPanstwo " +
                "WHERE d.dok_Typ = 15 AND d.dok_DataWyst >= @DataOd AND d.dok_DataWyst <= @DataDo ORDER BY d.dok_DataWyst, d.dok_Id",
                new SqlParameter("@DataOd", vrpDataOd), new SqlParameter("@DataDo", vrpDataDo));
        }
    }

    /// <summary>
    /// Pozycje dokumentu z danymi towaru.
    /// </summary>
    public class dok_PozycjaTableAdapter
    {
        public int Fill(DS_Subiekt.dok_PozycjaDataTable vrpTabela, int vrpDokId)
        {
            // The inner JOIN to tw__Towar drops items whose ob_TowId has no goods row. Items come
            // in ob_Lp order, with ob_Id breaking ties. The table is always cleared, so it holds
            // the items of one document only.
            return Cl_Baza.Wypelnij(vrpTabela, true,
                "SELECT o.ob_Id, o.ob_DokHanId, COALESCE(t.tw_Nazwa, '') AS tw_Nazwa, COALESCE(t.tw_PodstKodKresk, '') AS tw_PodstKodKresk, " +
                "COALESCE(t.tw_DostSymbol, '') AS tw_DostSymbol, o.ob_Ilosc, COALESCE(o.ob_Jm, '') AS ob_Jm, o.ob_CenaNetto, o.ob_Rabat " +
                "FROM dok_Pozycja o JOIN tw__Towar t ON t.tw_Id = o.ob_TowId WHERE o.ob_DokHanId = @DokId ORDER BY o.ob_Lp, o.ob_Id",
                new SqlParameter("@DokId", vrpDokId));
        }
    }

    /// <summary>
    /// Formy płatności.
    /// </summary>
    public class sl_FormaPlatnosciTableAdapter
    {
        public bool ClearBeforeFill { get; set; }

        public sl_FormaPlatnosciTableAdapter()
        {
            ClearBeforeFill = true;
        }

        public int Fill(DS_Subiekt.sl_FormaPlatnosciDataTable vrpTabela)
        {
            return Cl_Baza.Wypelnij(vrpTabela, ClearBeforeFill, "SELECT fp_Id, fp_Nazwa, fp_Typ FROM sl_FormaPlatnosci ORDER BY fp_Id");
        }
    }

    /// <summary>
    /// Wspólne wykonanie zapytań adapterów na bazie z Properties.Settings.Default.ConnectionString.
    /// </summary>
    static class Cl_Baza
    {
        /// <summary>
        /// Clears the table only when vrpWyczysc is true; SqlDataAdapter opens and closes the
        /// connection itself during Fill. The result is Fill's count of rows added or refreshed.
        /// With no parameters, vrpParametry is an empty array and AddRange adds nothing.
        /// </summary>
        public static int Wypelnij(DataTable vrpTabela, bool vrpWyczysc, string vrpSql, params SqlParameter[] vrpParametry)
        {
            if (vrpWyczysc)
            {
                vrpTabela.Clear();
            }
            using (SqlConnection vrlPolaczenie = new SqlConnection(Properties.Settings.Default.ConnectionString))
            using (SqlDataAdapter vrlAdapter = new SqlDataAdapter(vrpSql, vrlPolaczenie))
            {
                vrlAdapter.SelectCommand.Parameters.AddRange(vrpParametry);
                return vrlAdapter.Fill(vrpTabela);
            }
        }

        /// <summary>
        /// Pierwsza kolumna pierwszego wiersza; null, gdy brak wiersza lub wartość NULL.
        /// </summary>
        public static object Skalar(string vrpSql, params SqlParameter[] vrpParametry)
        {
            using (SqlConnection vrlPolaczenie = new SqlConnection(Properties.Settings.Default.ConnectionString))
            using (SqlCommand vrlPolecenie = new SqlCommand(vrpSql, vrlPolaczenie))
            {
                vrlPolecenie.Parameters.AddRange(vrpParametry);
                // Here the connection is opened explicitly, because SqlCommand, unlike
                // SqlDataAdapter in Wypelnij, does not open it itself.
                vrlPolaczenie.Open();
                object vrlWynik = vrlPolecenie.ExecuteScalar();
                return vrlWynik == DBNull.Value ? null : vrlWynik;
            }
        }
    }
}
