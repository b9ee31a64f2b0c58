/*
 * Builds a goods picker in code. On Load it reads all tw__Towar rows into a DataTable and shows
 * its DefaultView in a read-only grid. Typing in the search box sets a RowFilter on that view, and
 * OK copies tw_Id from the current grid row into TowarID. If loading fails, a message is shown and
 * the grid stays empty; the search box then does nothing, because the view is still null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace elmeTia.Towar
{
    /// <summary>
    /// Wybór towaru z bazy (z wyszukiwaniem): OK z wybranym TowarID, Yes - nowy towar, Cancel - rezygnacja.
    /// </summary>
    public class Frm_TowarWybor : Form
    {
        DataView vrcTowary;
        TextBox txtSzukaj = new TextBox();
        DataGridView dgvTowary = new DataGridView();

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public Frm_TowarWybor()
        {
            ClientSize = new System.Drawing.Size(560, 380);
            StartPosition = FormStartPosition.CenterParent;

            Controls.Add(new Label { Text = "Szukaj:", Left = 8, Top = 11, Width = 50 });
            txtSzukaj.SetBounds(60, 8, 492, 20);
            txtSzukaj.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtSzukaj.TextChanged += txtSzukaj_TextChanged;

            dgvTowary.SetBounds(8, 36, 544, 300);
            dgvTowary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvTowary.ReadOnly = true;
            dgvTowary.AllowUserToAddRows = false;
            dgvTowary.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvTowary.MultiSelect = false;
            dgvTowary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            Button btnOK = new Button { Name = "btnOK", Text = "OK", Left = 302, Top = 346 };
            Button btnNowy = new Button { Name = "btnNowy", Text = "Nowy towar", Left = 8, Top = 346, Width = 90 };
            Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Left = 390, Top = 346, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            // Setting DialogResult closes the modal dialog, and TowarID keeps its default of 0.
            btnNowy.Click += delegate { DialogResult = DialogResult.Yes; };
            btnOK.Anchor = btnAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnNowy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Controls.AddRange(new Control[] { txtSzukaj, dgvTowary, btnOK, btnNowy, btnAnuluj });
            CancelButton = btnAnuluj;

            Load += Frm_TowarWybor_Load;
        }

        /// <summary>
        /// tw_Id wybranego towaru (po DialogResult.OK).
        /// </summary>
        public int TowarID { get; private set; }

        private void Frm_TowarWybor_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable vrlTabela = new DataTable();
                using (SqlDataAdapter vrlAdapter = new SqlDataAdapter(
                    "SELECT tw_Id, tw_Symbol AS Symbol, tw_Nazwa AS Nazwa, tw_PodstKodKresk AS Kod FROM tw__Towar ORDER BY tw_Nazwa",
                    KomunikacjaZEDI.Properties.Settings.Default.ConnectionString))
                {
                    vrlAdapter.Fill(vrlTabela);
                }
                vrcTowary = vrlTabela.DefaultView;
                dgvTowary.DataSource = vrcTowary;
                // The id column stays in the view so OK can read it, but it is hidden from the
                // user.
                dgvTowary.Columns["tw_Id"].Visible = false;
            }
            catch (Exception ex)
            {
                Cl_Wspolna.Blad(ex.Message);
            }
        }

        /// <summary>
        /// Zawęża listę do towarów, których symbol, nazwa lub kod zawiera wpisany tekst.
        /// </summary>
        private void txtSzukaj_TextChanged(object sender, EventArgs e)
        {
            if (vrcTowary == null)
            {
                return;
            }
            string vrlTekst = "";
            foreach (char vrlZnak in txtSzukaj.Text)
            {
                // Escapes the text for a DataView LIKE filter: a quote is doubled, and *, %, [ and
                // ] are wrapped in brackets so they match literally. Example: "50%" becomes
                // "50[%]", and "d'or" becomes "d''or".
                vrlTekst += vrlZnak == '\'' ? "''" : "*%[]".IndexOf(vrlZnak) >= 0 ? "[" + vrlZnak + "]" : vrlZnak.ToString();
            }
            // The same escaped text is tested against all three columns. An empty box gives LIKE
            // '%%', which keeps every row whose symbol, name or code is not null.
            vrcTowary.RowFilter = string.Format("Symbol LIKE '%{0}%' OR Nazwa LIKE '%{0}%' OR Kod LIKE '%{0}%'", vrlTekst);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the list is empty or the filter hides every row.
            if (dgvTowary.CurrentRow == null)
            {
                Cl_Wspolna.Ostrzezenie("Wybierz towar.");
                return;
            }
            // DataBoundItem is a DataRowView of the filtered view, so the id belongs to the row
            // the user sees, even after filtering.
            TowarID = Convert.ToInt32(((DataRowView)dgvTowary.CurrentRow.DataBoundItem)["tw_Id"]);
            DialogResult = DialogResult.OK;
        }
    }
}
