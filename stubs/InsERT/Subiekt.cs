// Stand-in for Subiekt GT's Sfera API (COM, namespace InsERT): the starter object GT and the running
// Subiekt with its managers. It works on Subiekt's database through System.Data.SqlClient.
using System;
using System.Data.SqlClient;

namespace InsERT
{
    /// <summary>
    /// Uruchamia Subiekta na podanym serwerze i bazie, logując operatora.
    /// </summary>
    public class GT
    {
        public string Serwer { get; set; }
        public string Baza { get; set; }
        /// <summary>Login SQL (pusty: logowanie Windows).</summary>
        public string Uzytkownik { get; set; }
        public string UzytkownikHaslo { get; set; }
        public string Operator { get; set; }
        public string OperatorHaslo { get; set; }

        /// <summary>
        /// Łączy się z bazą i sprawdza operatora i jego hasło w tabeli operatorów.
        /// </summary>
        public Subiekt Uruchom()
        {
            SqlConnectionStringBuilder vrlCiag = new SqlConnectionStringBuilder();
            vrlCiag.DataSource = Serwer;
            vrlCiag.InitialCatalog = Baza;
            if (string.IsNullOrEmpty(Uzytkownik))
            {
                vrlCiag.IntegratedSecurity = true;
            }
            else
            {
                vrlCiag.UserID = Uzytkownik;
                vrlCiag.Password = UzytkownikHaslo ?? "";
            }

            Subiekt vrlSubiekt = new Subiekt(vrlCiag.ConnectionString);
            object vrlId = vrlSubiekt.Skalar(
                "SELECT uz_Id FROM pd_Uzytkownik WHERE uz_Identyfikator = @Operator AND ISNULL(uz_Haslo, '') = @Haslo",
                "@Operator", Operator ?? "", "@Haslo", OperatorHaslo ?? "");
            if (vrlId == null)
            {
                throw new UnauthorizedAccessException("Nieprawidłowa nazwa operatora lub hasło: " + Operator + ".");
            }
            return vrlSubiekt;
        }
    }

    /// <summary>
    /// Uruchomiony Subiekt: menedżery dokumentów i towarów.
    /// </summary>
    public class Subiekt
    {
        readonly string vrcCiagPolaczenia;

        internal Subiekt(string vrpCiagPolaczenia)
        {
            vrcCiagPolaczenia = vrpCiagPolaczenia;
            SuDokumentyManager = new SuDokumentyManager(this);
            TowaryManager = new TowaryManager(this);
        }

        public SuDokumentyManager SuDokumentyManager { get; private set; }
        public TowaryManager TowaryManager { get; private set; }

        /// <summary>
        /// Kończy pracę Subiekta: zamyka jego połączenia z bazą.
        /// </summary>
        public void Zakoncz()
        {
            using (SqlConnection vrlPolaczenie = new SqlConnection(vrcCiagPolaczenia))
            {
                SqlConnection.ClearPool(vrlPolaczenie);
            }
        }

        internal SqlConnection Polacz()
        {
            SqlConnection vrlPolaczenie = new SqlConnection(vrcCiagPolaczenia);
            vrlPolaczenie.Open();
            return vrlPolaczenie;
        }

        /// <summary>
        /// Polecenie z parametrami podanymi parami: nazwa, wartość (null jako NULL).
        /// </summary>
        internal static SqlCommand Polecenie(SqlConnection vrpPolaczenie, string vrpSql, params object[] vrpParametry)
        {
            SqlCommand vrlPolecenie = new SqlCommand(vrpSql, vrpPolaczenie);
            for (int i = 0; i < vrpParametry.Length; i += 2)
            {
                vrlPolecenie.Parameters.AddWithValue((string)vrpParametry[i], vrpParametry[i + 1] ?? DBNull.Value);
            }
            return vrlPolecenie;
        }

        /// <summary>
        /// Pierwsza wartość wyniku albo null, gdy brak wiersza lub NULL.
        /// </summary>
        internal object Skalar(string vrpSql, params object[] vrpParametry)
        {
            using (SqlConnection vrlPolaczenie = Polacz())
            {
                object vrlWynik = Polecenie(vrlPolaczenie, vrpSql, vrpParametry).ExecuteScalar();
                return vrlWynik == DBNull.Value ? null : vrlWynik;
            }
        }

        /// <summary>
        /// Wykonuje polecenie zmieniające dane.
        /// </summary>
        internal static void Wykonaj(SqlConnection vrpPolaczenie, string vrpSql, params object[] vrpParametry)
        {
            Polecenie(vrpPolaczenie, vrpSql, vrpParametry).ExecuteNonQuery();
        }

        /// <summary>
        /// Nowy identyfikator wiersza tabeli (Subiekt nadaje je sam, nie baza).
        /// </summary>
        internal static int NowyId(SqlConnection vrpPolaczenie, string vrpTabela, string vrpKolumna)
        {
            return Convert.ToInt32(Polecenie(vrpPolaczenie, "SELECT ISNULL(MAX(" + vrpKolumna + "), 0) + 1 FROM " + vrpTabela).ExecuteScalar());
        }
    }
}
