/*
 * Builds a fixed window in code with no control box and the given text centered over its whole
 * client area. A click closes it; on request, a timer also closes it after 2000 ms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>
    /// Krótkie okno powitalne z tekstem; zamyka się kliknięciem, a gdy tak wskazano, samo po chwili.
    /// </summary>
    class Frm_Splash : Form
    {
        private Label lblTekst;
        private Timer tmrZamknij;

        /// <param name="vrpZamknijSam">Zamknąć okno samo po chwili (2 s).</param>
        /// <param name="vrpTekst">Wyświetlany tekst.</param>
        public Frm_Splash(bool vrpZamknijSam, string vrpTekst)
        {
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 140);
            this.Text = Cl_Wspolna.vrsProgramNazwa;

            lblTekst = new Label();
            lblTekst.Name = "lblTekst";
            lblTekst.Dock = DockStyle.Fill;
            lblTekst.TextAlign = ContentAlignment.MiddleCenter;
            lblTekst.Text = vrpTekst;
            // The label fills the client area and receives the clicks there, so it needs its own
            // close handler besides the form's.
            lblTekst.Click += delegate { this.Close(); };
            this.Controls.Add(lblTekst);
            this.Click += delegate { this.Close(); };

            if (vrpZamknijSam)
            {
                tmrZamknij = new Timer();
                tmrZamknij.Interval = 2000;
                // Stopping first keeps a later Tick from closing the window again.
                tmrZamknij.Tick += delegate { tmrZamknij.Stop(); this.Close(); };
                // The timer starts on Shown, not in the constructor, so the 2 s count begins only
                // once the window is on screen.
                this.Shown += delegate { tmrZamknij.Start(); };
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The timer exists only when self-closing was requested, hence the null check.
            if (disposing && tmrZamknij != null)
            {
                tmrZamknij.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
