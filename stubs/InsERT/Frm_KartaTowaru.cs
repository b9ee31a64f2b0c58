// Stand-in for Subiekt GT's product card, which Sfera's Towar.Wyswietl opens: a small form that saves the
// product (button "Zapisz") or is closed without saving (button "Zamknij").
using System;
using System.Windows.Forms;

namespace InsERT
{
    /// <summary>
    /// Karta towaru: symbol, nazwa, kod kreskowy i cena kartotekowa.
    /// </summary>
    internal class Frm_KartaTowaru : Form
    {
        readonly Towar vrcTowar;
        readonly TextBox txtSymbol = new TextBox(), txtNazwa = new TextBox(), txtKod = new TextBox(), txtCena = new TextBox();

        internal Frm_KartaTowaru(Towar vrpTowar)
        {
            vrcTowar = vrpTowar;
            Text = "Towar - " + vrpTowar.Nazwa;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(360, 170);

            string[] vrlEtykiety = { "Symbol", "Nazwa", "Kod kreskowy", "Cena kartotekowa" };
            TextBox[] vrlPola = { txtSymbol, txtNazwa, txtKod, txtCena };
            for (int i = 0; i < vrlPola.Length; i++)
            {
                Controls.Add(new Label { Text = vrlEtykiety[i], Left = 10, Top = 13 + i * 28, Width = 110 });
                vrlPola[i].SetBounds(125, 10 + i * 28, 225, 20);
                Controls.Add(vrlPola[i]);
            }
            txtSymbol.Text = vrpTowar.Symbol;
            txtNazwa.Text = vrpTowar.Nazwa;
            txtKod.Text = vrpTowar.KodyKreskowe.Podstawowy;
            txtCena.Text = vrpTowar.CenaKartotekowa.ToString("0.00##");

            Button btnZapisz = new Button { Name = "btnZapisz", Text = "Zapisz", Left = 190, Top = 135 };
            Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Left = 275, Top = 135 };
            btnZapisz.Click += btnZapisz_Click;
            btnZamknij.Click += delegate { Close(); };
            Controls.Add(btnZapisz);
            Controls.Add(btnZamknij);
            AcceptButton = btnZapisz;
            CancelButton = btnZamknij;
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                vrcTowar.Symbol = txtSymbol.Text;
                vrcTowar.Nazwa = txtNazwa.Text;
                vrcTowar.KodyKreskowe.Podstawowy = txtKod.Text;
                vrcTowar.CenaKartotekowa = Convert.ToDecimal(txtCena.Text);
                vrcTowar.Zapisz();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
