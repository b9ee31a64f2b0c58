using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;

namespace elmeTia
{
    /// <summary>
    /// Podstawa modułów wyświetlanych w panelu okna głównego: nazwa modułu, warianty siatki,
    /// pasek narzędzi modułu, odświeżanie i eksport.
    /// </summary>
    public class UC_Obiekt : UserControl
    {
        protected string vrcModulNazwa = "";
        /// <summary>
        /// Warianty siatki modułu (tworzy i ładuje moduł).
        /// </summary>
        protected Warianty.Cl_Wariant vrcGrid;
        private BarSubItem vrcListaWariantow;

        /// <summary>
        /// Nazwa modułu (w tytule okna głównego).
        /// </summary>
        public string ModulNazwa
        {
            get { return vrcModulNazwa; }
        }

        /// <summary>
        /// Menedżer pasków modułu, łączonych z paskami okna głównego (null: brak).
        /// </summary>
        public virtual BarManager ZwrocBarManagera()
        {
            return null;
        }

        public virtual void Odswiez()
        {
        }

        public virtual void Eksport()
        {
        }

        /// <summary>
        /// Eksport danych siatki do pliku CSV lub wydruk (Cl_Wspolna.Eksport).
        /// </summary>
        protected void Eksport(GridControl vrpGrid, bool vrpWydruk)
        {
            Cl_Wspolna.Eksport(vrpGrid, vrpWydruk);
        }

        /// <summary>
        /// Wypełnia podmenu wariantów okna głównego wariantami modułu; podpis podmenu podaje bieżący
        /// wariant, a wybranie pozycji stosuje wariant na siatce.
        /// </summary>
        public void PodepnijWarianty(BarSubItem vrpLista)
        {
            vrcListaWariantow = vrpLista;
            vrpLista.ItemLinks.Clear();
            vrpLista.Caption = "Wariant (" + (vrcGrid == null ? "" : vrcGrid.Nazwa) + ")";

            if (vrcGrid == null)
            {
                return;
            }

            try
            {
                foreach (DataRow vrdWariant in vrcGrid.Lista().Rows)
                {
                    string vrtNazwa = vrdWariant["wa_Nazwa"].ToString();
                    BarButtonItem vrtPozycja = new BarButtonItem(vrpLista.Manager, vrtNazwa);

                    vrtPozycja.ItemClick += delegate
                    {
                        vrcGrid.Wybierz(vrtNazwa);
                        vrpLista.Caption = "Wariant (" + vrcGrid.Nazwa + ")";
                    };
                    vrpLista.AddItem(vrtPozycja);
                }
            }
            catch (Exception vrtBlad)
            {
                Cl_Wspolna.Blad(vrtBlad.Message);
            }
        }

        /// <summary>
        /// Otwiera edytor wariantów siatki modułu, a po jego zamknięciu odświeża podmenu wariantów.
        /// </summary>
        public void PokazEdytorWariantow()
        {
            if (vrcGrid == null)
            {
                return;
            }

            try
            {
                using (Warianty.Frm_Warianty vrtEdytor = new Warianty.Frm_Warianty(vrcGrid))
                {
                    vrtEdytor.ShowDialog();
                }
            }
            catch (Exception vrtBlad)
            {
                Cl_Wspolna.Blad(vrtBlad.Message);
            }

            if (vrcListaWariantow != null)
            {
                PodepnijWarianty(vrcListaWariantow);
            }
        }
    }
}
