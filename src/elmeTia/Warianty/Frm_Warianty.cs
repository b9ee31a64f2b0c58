/*
 * Shows the names returned by vrcWariant.Lista() and runs Zapisz, UstawDomyslny or Usun on the
 * name in txtNazwa. Each action button trims the name and checks it first. It then calls the
 * action, and when that throws nothing it rebuilds the list with Wczytaj, so the list and the
 * default-variant label show the result. If the action throws, only the exception's Message goes
 * to Cl_Wspolna.Blad, and the list is left as it was.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace elmeTia.Warianty
{
    /// <summary>
    /// Edytor wariantów siatki: zapis bieżącego układu pod nazwą, wariant domyślny, usuwanie.
    /// Przyciski działają na nazwie w polu "Nazwa wariantu" (wybranie z listy ją wpisuje).
    /// </summary>
    public class Frm_Warianty : Form
    {
        private Cl_Wariant vrcWariant;
        private ListBox lstWarianty;
        private TextBox txtNazwa;
        private Label lblDomyslny;

        public Frm_Warianty(Cl_Wariant vrpWariant)
        {
            vrcWariant = vrpWariant;

            Text = "Kreator wariantów";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(340, 265);

            lstWarianty = new ListBox();
            lstWarianty.Name = "lstWarianty";
            lstWarianty.Bounds = new Rectangle(10, 10, 200, 160);
            // The check matters when the selection is lost: SelectedItem is then null and the name
            // box keeps its text.
            lstWarianty.SelectedIndexChanged += delegate
            {
                if (lstWarianty.SelectedItem != null)
                {
                    txtNazwa.Text = lstWarianty.SelectedItem.ToString();
                }
            };

            Label vrtEtykieta = new Label();
            vrtEtykieta.Text = "Nazwa wariantu:";
            vrtEtykieta.Bounds = new Rectangle(10, 178, 200, 18);

            txtNazwa = new TextBox();
            txtNazwa.Name = "txtNazwa";
            txtNazwa.MaxLength = 100;
            txtNazwa.Bounds = new Rectangle(10, 198, 200, 20);

            lblDomyslny = new Label();
            lblDomyslny.Name = "lblDomyslny";
            lblDomyslny.Bounds = new Rectangle(10, 230, 320, 18);

            Button btnZamknij = Przycisk("btnZamknij", "Zamknij", 130);
            // Cancel closes the dialog when it is shown with ShowDialog, and CancelButton makes
            // Escape press this button.
            btnZamknij.DialogResult = DialogResult.Cancel;
            CancelButton = btnZamknij;

            // These method groups are bound here, so vrcWariant must already be set. Zapisz passes
            // false so that a new name can be saved. The other two pass true and act only on a
            // name already in the list.
            Controls.AddRange(new Control[] { lstWarianty, vrtEtykieta, txtNazwa, lblDomyslny,
                Przycisk("btnZapisz", "Zapisz", 10, vrcWariant.Zapisz, false),
                Przycisk("btnDomyslny", "Ustaw domyślny", 40, vrcWariant.UstawDomyslny, true),
                Przycisk("btnUsun", "Usuń", 70, vrcWariant.Usun, true),
                btnZamknij });

            // Wczytaj fills lstWarianty and lblDomyslny, so it must run after both are created.
            Wczytaj();
        }

        /// <summary>
        /// All buttons share x = 220 and a size of 110×25, so vrpY alone stacks them: 10, 40, 70,
        /// then Zamknij at 130.
        /// </summary>
        private Button Przycisk(string vrpNazwa, string vrpTekst, int vrpY)
        {
            Button vrtPrzycisk = new Button();
            vrtPrzycisk.Name = vrpNazwa;
            vrtPrzycisk.Text = vrpTekst;
            vrtPrzycisk.Bounds = new Rectangle(220, vrpY, 110, 25);
            return vrtPrzycisk;
        }

        /// <param name="vrpAkcja">Operacja na wariancie o nazwie z pola.</param>
        /// <param name="vrpIstniejacy">Czy nazwa musi być nazwą zapisanego wariantu.</param>
        private Button Przycisk(string vrpNazwa, string vrpTekst, int vrpY, Action<string> vrpAkcja, bool vrpIstniejacy)
        {
            Button vrtPrzycisk = Przycisk(vrpNazwa, vrpTekst, vrpY);
            vrtPrzycisk.Click += delegate
            {
                // After Trim, " A " matches the list entry "A", and a blank or space-only name
                // becomes "" and gets the warning.
                string vrtNazwa = txtNazwa.Text.Trim();

                // Contains compares the strings that Wczytaj put in the list with string equality,
                // which is exact and case-sensitive, so "a" does not match "A".
                if (vrtNazwa == "" || (vrpIstniejacy && !lstWarianty.Items.Contains(vrtNazwa)))
                {
                    Cl_Wspolna.Ostrzezenie(vrpIstniejacy ? "Wybierz wariant z listy." : "Podaj nazwę wariantu.");
                    return;
                }

                try
                {
                    vrpAkcja(vrtNazwa);
                    Wczytaj();
                }
                catch (Exception vrtBlad)
                {
                    Cl_Wspolna.Blad(vrtBlad.Message);
                }
            };
            return vrtPrzycisk;
        }

        /// <summary>
        /// Wypełnia listę zapisanymi wariantami i podaje wariant domyślny.
        /// </summary>
        private void Wczytaj()
        {
            string vrtDomyslny = "";

            lstWarianty.Items.Clear();

            // Each row adds its wa_Nazwa. If several rows are flagged wa_Domyslny, the last one
            // wins; if none is flagged, the label ends after the colon.
            foreach (DataRow vrdWariant in vrcWariant.Lista().Rows)
            {
                lstWarianty.Items.Add(vrdWariant["wa_Nazwa"].ToString());

                if (Convert.ToBoolean(vrdWariant["wa_Domyslny"]))
                {
                    vrtDomyslny = vrdWariant["wa_Nazwa"].ToString();
                }
            }

            lblDomyslny.Text = "Wariant domyślny: " + vrtDomyslny;
        }
    }
}
