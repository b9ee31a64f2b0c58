/*
 * Creates a Cl_Licencja3 for the program's license name, runs Weryfikacja and maps its result code
 * to text in a label. The load button asks Cl_Licencja3 to replace the license file and reports
 * any error. It then always verifies again, so the label describes the file now in place. Errors
 * raised during verification are shown in the label rather than in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>
    /// Stan licencji podmiotu bieżącej bazy i wczytanie jego pliku licencji.
    /// </summary>
    class Frm_Podlaczenie : Form
    {
        private Cl_Licencja3 vrcLicencja;
        private Label lblStan;

        public Frm_Podlaczenie()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(380, 140);
            this.Text = "Licencja podmiotu";

            lblStan = new Label();
            lblStan.Name = "lblStan";
            lblStan.SetBounds(12, 15, 356, 70);
            this.Controls.Add(lblStan);

            Button btnWczytaj = new Button();
            btnWczytaj.Name = "btnWczytaj";
            btnWczytaj.Text = "Wczytaj plik licencji";
            btnWczytaj.SetBounds(12, 105, 150, 25);
            btnWczytaj.Click += btnWczytaj_Click;
            this.Controls.Add(btnWczytaj);

            Button btnZamknij = new Button();
            btnZamknij.Name = "btnZamknij";
            btnZamknij.Text = "Zamknij";
            btnZamknij.SetBounds(293, 105, 75, 25);
            btnZamknij.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnZamknij);
            this.CancelButton = btnZamknij;

            vrcLicencja = new Cl_Licencja3(Cl_Wspolna.vrsProgramNazwaLicencja);
            PokazStan();
        }

        private void PokazStan()
        {
            int vrtWynik;
            try
            {
                // Any exception from Weryfikacja ends the check, and its message replaces the
                // status text.
                vrtWynik = vrcLicencja.Weryfikacja();
            }
            catch (Exception exc)
            {
                lblStan.Text = exc.Message;
                return;
            }

            switch (vrtWynik)
            {
                case Cl_Licencja3.LicencjaOK: lblStan.Text = "Licencja dla:\n" + vrcLicencja.NazwaFirmy + "\nNIP: " + vrcLicencja.NIP; break;
                case Cl_Licencja3.BrakPliku: lblStan.Text = "Brak pliku licencji."; break;
                case Cl_Licencja3.InnyProgram: lblStan.Text = "Licencja dotyczy innego programu."; break;
                case Cl_Licencja3.InnyPodmiot: lblStan.Text = "Licencja dotyczy innego podmiotu."; break;
                case Cl_Licencja3.Wygasla: lblStan.Text = "Licencja wygasła."; break;
                // Every code not listed above is shown as an invalid license file.
                default: lblStan.Text = "Nieprawidłowy plik licencji."; break;
            }
        }

        private void btnWczytaj_Click(object sender, EventArgs e)
        {
            try
            {
                vrcLicencja.ZmienPlikLicencji(true, false);
            }
            catch (Exception exc)
            {
                Cl_Wspolna.Blad(exc.Message);
            }
            // This runs even after a failed load, so the label reflects whichever file is now
            // used.
            PokazStan();
        }
    }
}
