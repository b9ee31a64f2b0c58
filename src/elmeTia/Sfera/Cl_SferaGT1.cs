using System.Data.SqlClient;
using InsERT;

namespace elmeTia.Sfera
{
    /// <summary>
    /// Połączenie z Subiektem GT przez Sferę.
    /// </summary>
    public class Cl_SferaGT1
    {
        /// <summary>
        /// Uruchomiony Subiekt (null przed Polacz i po Rozlacz).
        /// </summary>
        public Subiekt sub;

        /// <summary>
        /// Uruchamia Subiekta na serwerze i bazie z ciągu połączenia i loguje operatora.
        /// </summary>
        /// <param name="vrpCiagPolaczenia">Ciąg połączenia z bazą podmiotu</param>
        /// <param name="vrpOperator">Nazwa operatora</param>
        /// <param name="vrpHaslo">Hasło operatora</param>
        public void Polacz(string vrpCiagPolaczenia, string vrpOperator, string vrpHaslo)
        {
            SqlConnectionStringBuilder vrlCiag = new SqlConnectionStringBuilder(vrpCiagPolaczenia);
            GT vrlGT = new GT();
            vrlGT.Serwer = vrlCiag.DataSource;
            vrlGT.Baza = vrlCiag.InitialCatalog;
            if (!vrlCiag.IntegratedSecurity)
            {
                vrlGT.Uzytkownik = vrlCiag.UserID;
                vrlGT.UzytkownikHaslo = vrlCiag.Password;
            }
            vrlGT.Operator = vrpOperator;
            vrlGT.OperatorHaslo = vrpHaslo;
            sub = vrlGT.Uruchom();
        }

        /// <summary>
        /// Kończy pracę Subiekta.
        /// </summary>
        public void Rozlacz()
        {
            if (sub != null)
            {
                sub.Zakoncz();
                sub = null;
            }
        }
    }
}
