using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace elmeTia.Administracja
{
    /// <summary>
    /// Parametry programu z tabeli zzs_Parametr. Obiekt wczytany metodą Zaladuj przechowuje listę
    /// parametrów; Pobierz zwraca pojedynczy parametr (Wartosc, Opis).
    /// </summary>
    public class Cl_Parametr
    {
        private Dictionary<string, Cl_Parametr> vrcParametry = new Dictionary<string, Cl_Parametr>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Wartość jako tekst zapisany w bazie; NULL z bazy to DBNull.Value (ToString() daje "").
        /// </summary>
        public object Wartosc { get; private set; }
        public string Opis { get; private set; }

        /// <summary>
        /// Wczytuje wszystkie parametry z bazy danych (poprzednio wczytane są zastępowane).
        /// </summary>
        public void Zaladuj()
        {
            Dictionary<string, Cl_Parametr> vrtParametry = new Dictionary<string, Cl_Parametr>(StringComparer.OrdinalIgnoreCase);

            using (SqlConnection vrtPolaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
            using (SqlCommand vrtPolecenie = new SqlCommand("SELECT par_Symbol, par_Wartosc, par_Opis FROM zzs_Parametr", vrtPolaczenie))
            {
                vrtPolaczenie.Open();

                using (SqlDataReader vrtCzytnik = vrtPolecenie.ExecuteReader())
                {
                    while (vrtCzytnik.Read())
                    {
                        Cl_Parametr vrtParametr = new Cl_Parametr();
                        vrtParametr.Wartosc = vrtCzytnik.GetValue(1);
                        vrtParametr.Opis = vrtCzytnik.IsDBNull(2) ? null : vrtCzytnik.GetString(2);
                        vrtParametry[vrtCzytnik.GetString(0)] = vrtParametr;
                    }
                }
            }

            vrcParametry = vrtParametry;
        }

        /// <summary>
        /// Zwraca wczytany parametr o podanym symbolu lub null, gdy go nie ma.
        /// </summary>
        public Cl_Parametr Pobierz(string vrpSymbol)
        {
            Cl_Parametr vrtParametr;
            return vrcParametry.TryGetValue(vrpSymbol, out vrtParametr) ? vrtParametr : null;
        }

        /// <summary>
        /// Ustawia wartość i opis parametru. Wartość zapisywana jest jako tekst (ToString(): "True", "2");
        /// null (lub DBNull) zostaje w bazie jako NULL.
        /// </summary>
        /// <param name="vrpZapisz">True: zmiana zapisywana jest także w bazie danych; false: tylko we wczytanej liście.</param>
        public void Aktualizuj(string vrpSymbol, object vrpWartosc, string vrpOpis, bool vrpZapisz)
        {
            object vrtWartosc = (vrpWartosc == null || vrpWartosc is DBNull) ? (object)DBNull.Value : Convert.ToString(vrpWartosc);

            if (vrpZapisz)
            {
                using (SqlConnection vrtPolaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
                using (SqlCommand vrtPolecenie = new SqlCommand("UPDATE zzs_Parametr SET par_Wartosc = @Wartosc, par_Opis = @Opis WHERE par_Symbol = @Symbol", vrtPolaczenie))
                {
                    vrtPolecenie.Parameters.Add("@Wartosc", SqlDbType.VarChar, 500).Value = vrtWartosc;
                    vrtPolecenie.Parameters.Add("@Opis", SqlDbType.VarChar, 255).Value = (object)vrpOpis ?? DBNull.Value;
                    vrtPolecenie.Parameters.Add("@Symbol", SqlDbType.VarChar, 20).Value = vrpSymbol;
                    vrtPolaczenie.Open();
                    vrtPolecenie.ExecuteNonQuery();
                }
            }

            Cl_Parametr vrtParametr = Pobierz(vrpSymbol);

            if (vrtParametr != null)
            {
                vrtParametr.Wartosc = vrtWartosc;
                vrtParametr.Opis = vrpOpis;
            }
        }
    }
}
