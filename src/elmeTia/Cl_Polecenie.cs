using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace elmeTia
{
    /// <summary>
    /// Wykonuje polecenia SQL (np. treść pliku skryptu) w bazie danych.
    /// </summary>
    public class Cl_Polecenie
    {
        private string vrcCiagPolaczenia;

        public Cl_Polecenie(string vrpCiagPolaczenia)
        {
            vrcCiagPolaczenia = vrpCiagPolaczenia;
        }

        /// <summary>
        /// Wykonuje tekst polecenia paczka po paczce: paczki rozdzielają wiersze zawierające tylko "GO".
        /// Błąd przerywa wykonanie na danej paczce (wcześniejsze zostają wykonane).
        /// </summary>
        /// <param name="vrpPolecenie">Tekst polecenia (skryptu).</param>
        /// <param name="vrpTyp">Typ polecenia.</param>
        /// <param name="vrpKomunikat">Czy po wykonaniu wyświetlić komunikat o powodzeniu.</param>
        public void Wykonaj(string vrpPolecenie, CommandType vrpTyp, bool vrpKomunikat)
        {
            using (SqlConnection vrtPolaczenie = new SqlConnection(vrcCiagPolaczenia))
            {
                vrtPolaczenie.Open();

                foreach (string vrdPaczka in Regex.Split(vrpPolecenie, @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (vrdPaczka.Trim().Length > 0)
                    {
                        using (SqlCommand vrtPolecenie = new SqlCommand(vrdPaczka, vrtPolaczenie))
                        {
                            vrtPolecenie.CommandType = vrpTyp;
                            vrtPolecenie.ExecuteNonQuery();
                        }
                    }
                }
            }

            if (vrpKomunikat)
            {
                Cl_Wspolna.Komunikat("Polecenie zostało wykonane.");
            }
        }
    }
}
