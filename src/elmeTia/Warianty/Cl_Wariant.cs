using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace elmeTia.Warianty
{
    /// <summary>
    /// Warianty (układy) siatki okna dla operatora, zapisane w tabeli zzs_Wariant: kolejność
    /// (VisibleIndex), widoczność i szerokość kolumn. Układ to tekst "pole|indeks|szerokość;..."
    /// (indeks -1: kolumna ukryta).
    /// </summary>
    public class Cl_Wariant
    {
        private int vrcOkno;
        private int vrcUzytkownik;
        private GridControl vrcGrid;

        /// <summary>
        /// Nazwa wariantu zastosowanego na siatce ("" gdy żadnego).
        /// </summary>
        public string Nazwa { get; private set; }

        /// <param name="vrpOkno">Numer okna (modułu).</param>
        /// <param name="vrpUzytkownik">Identyfikator operatora.</param>
        public Cl_Wariant(int vrpOkno, int vrpUzytkownik)
        {
            vrcOkno = vrpOkno;
            vrcUzytkownik = vrpUzytkownik;
            Nazwa = "";
        }

        /// <summary>
        /// Wiąże warianty z siatką i stosuje na niej domyślny wariant operatora dla okna (jeśli jest).
        /// </summary>
        public void Zaladuj(GridControl vrpGrid)
        {
            vrcGrid = vrpGrid;

            foreach (DataRow vrdWariant in Lista().Rows)
            {
                if (Convert.ToBoolean(vrdWariant["wa_Domyslny"]))
                {
                    Zastosuj(vrdWariant);
                }
            }
        }

        /// <summary>
        /// Zapisane warianty okna i operatora (wa_Nazwa, wa_Domyslny, wa_Uklad) według nazwy.
        /// </summary>
        public DataTable Lista()
        {
            DataTable vrtLista = new DataTable();

            using (SqlConnection vrtPolaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
            using (SqlCommand vrtPolecenie = Polecenie("SELECT wa_Nazwa, wa_Domyslny, wa_Uklad FROM zzs_Wariant WHERE wa_Okno = @Okno AND wa_Uzytkownik = @Uzytkownik ORDER BY wa_Nazwa", vrtPolaczenie))
            {
                vrtPolaczenie.Open();

                using (SqlDataReader vrtCzytnik = vrtPolecenie.ExecuteReader())
                {
                    vrtLista.Load(vrtCzytnik);
                }
            }

            return vrtLista;
        }

        /// <summary>
        /// Stosuje na siatce zapisany wariant o podanej nazwie.
        /// </summary>
        public void Wybierz(string vrpNazwa)
        {
            foreach (DataRow vrdWariant in Lista().Rows)
            {
                if (vrdWariant["wa_Nazwa"].ToString() == vrpNazwa)
                {
                    Zastosuj(vrdWariant);
                }
            }
        }

        /// <summary>
        /// Zapisuje bieżący układ siatki pod podaną nazwą (istniejący wariant o tej nazwie jest nadpisywany).
        /// </summary>
        public void Zapisz(string vrpNazwa)
        {
            StringBuilder vrtUklad = new StringBuilder();

            foreach (GridColumn vrdKolumna in ((GridView)vrcGrid.MainView).Columns)
            {
                vrtUklad.Append(vrdKolumna.FieldName).Append('|').Append(vrdKolumna.Visible ? vrdKolumna.VisibleIndex : -1)
                    .Append('|').Append(vrdKolumna.Width).Append(';');
            }

            if (Wykonaj("UPDATE zzs_Wariant SET wa_Uklad = @Uklad WHERE wa_Okno = @Okno AND wa_Uzytkownik = @Uzytkownik AND wa_Nazwa = @Nazwa", vrpNazwa, vrtUklad.ToString()) == 0)
            {
                Wykonaj("INSERT INTO zzs_Wariant (wa_Okno, wa_Uzytkownik, wa_Nazwa, wa_Domyslny, wa_Uklad) VALUES (@Okno, @Uzytkownik, @Nazwa, 0, @Uklad)", vrpNazwa, vrtUklad.ToString());
            }

            Nazwa = vrpNazwa;
        }

        /// <summary>
        /// Ustawia wariant jako domyślny dla okna i operatora (pozostałe przestają nim być).
        /// </summary>
        public void UstawDomyslny(string vrpNazwa)
        {
            Wykonaj("UPDATE zzs_Wariant SET wa_Domyslny = CASE WHEN wa_Nazwa = @Nazwa THEN 1 ELSE 0 END WHERE wa_Okno = @Okno AND wa_Uzytkownik = @Uzytkownik", vrpNazwa, null);
        }

        /// <summary>
        /// Usuwa wariant (układ siatki pozostaje bez zmian).
        /// </summary>
        public void Usun(string vrpNazwa)
        {
            Wykonaj("DELETE FROM zzs_Wariant WHERE wa_Okno = @Okno AND wa_Uzytkownik = @Uzytkownik AND wa_Nazwa = @Nazwa", vrpNazwa, null);

            if (Nazwa == vrpNazwa)
            {
                Nazwa = "";
            }
        }

        /// <summary>
        /// Ustawia kolumny siatki według układu wariantu, w kolejności rosnących indeksów
        /// (najpierw ukrywane). Kolumny spoza układu zostają bez zmian.
        /// </summary>
        private void Zastosuj(DataRow vrpWariant)
        {
            List<string[]> vrtPozycje = new List<string[]>();

            foreach (string vrdPozycja in Convert.ToString(vrpWariant["wa_Uklad"]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                vrtPozycje.Add(vrdPozycja.Split('|'));
            }

            vrtPozycje.Sort((a, b) => Convert.ToInt32(a[1]).CompareTo(Convert.ToInt32(b[1])));

            foreach (string[] vrdPozycja in vrtPozycje)
            {
                foreach (GridColumn vrdKolumna in ((GridView)vrcGrid.MainView).Columns)
                {
                    if (vrdKolumna.FieldName == vrdPozycja[0])
                    {
                        int vrtIndeks = Convert.ToInt32(vrdPozycja[1]);

                        vrdKolumna.Width = Convert.ToInt32(vrdPozycja[2]);
                        vrdKolumna.Visible = vrtIndeks >= 0;

                        if (vrtIndeks >= 0)
                        {
                            vrdKolumna.VisibleIndex = vrtIndeks;
                        }
                    }
                }
            }

            Nazwa = vrpWariant["wa_Nazwa"].ToString();
        }

        private SqlCommand Polecenie(string vrpSql, SqlConnection vrpPolaczenie)
        {
            SqlCommand vrtPolecenie = new SqlCommand(vrpSql, vrpPolaczenie);
            vrtPolecenie.Parameters.Add("@Okno", SqlDbType.Int).Value = vrcOkno;
            vrtPolecenie.Parameters.Add("@Uzytkownik", SqlDbType.Int).Value = vrcUzytkownik;
            return vrtPolecenie;
        }

        private int Wykonaj(string vrpSql, string vrpNazwa, string vrpUklad)
        {
            using (SqlConnection vrtPolaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
            using (SqlCommand vrtPolecenie = Polecenie(vrpSql, vrtPolaczenie))
            {
                vrtPolecenie.Parameters.Add("@Nazwa", SqlDbType.VarChar, 100).Value = vrpNazwa;

                if (vrpUklad != null)
                {
                    vrtPolecenie.Parameters.Add("@Uklad", SqlDbType.VarChar, 8000).Value = vrpUklad;
                }

                vrtPolaczenie.Open();
                return vrtPolecenie.ExecuteNonQuery();
            }
        }
    }
}
