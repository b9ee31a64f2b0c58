/*
 * Builds a fixed login dialog in code and loads Subiekt operators from pd_Uzytkownik into a
 * drop-down list. On OK it compares the typed password with the operator's stored uz_Haslo. A
 * match stores the operator's id, name and typed password in Cl_Wspolna's static fields and closes
 * with DialogResult.OK. A mismatch or an error shows a message and leaves the dialog open. The
 * operator query uses Cl_Wspolna.vrsCiagPolaczenia, which must be set before the form is created.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>
    /// Logowanie operatora Subiekta (pd_Uzytkownik): wybór operatora i hasło.
    /// </summary>
    class Frm_Logowanie : Form
    {
        private ComboBox cmbOperator;
        private TextBox txtHaslo;

        /// <param name="vrpStart">Logowanie przy starcie programu (program loguje tylko wtedy): okno główne
        /// nie jest jeszcze widoczne, więc okno pokazuje się na pasku zadań i na środku ekranu.</param>
        public Frm_Logowanie(bool vrpStart)
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(300, 125);
            this.Text = "Logowanie - " + Cl_Wspolna.vrsProgramNazwa;

            Label lblOperator = new Label();
            lblOperator.Text = "Operator:";
            lblOperator.SetBounds(12, 15, 80, 20);
            this.Controls.Add(lblOperator);

            cmbOperator = new ComboBox();
            cmbOperator.Name = "cmbOperator";
            cmbOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOperator.SetBounds(95, 12, 193, 21);
            this.Controls.Add(cmbOperator);

            Label lblHaslo = new Label();
            lblHaslo.Text = "Hasło:";
            lblHaslo.SetBounds(12, 48, 80, 20);
            this.Controls.Add(lblHaslo);

            txtHaslo = new TextBox();
            txtHaslo.Name = "txtHaslo";
            txtHaslo.UseSystemPasswordChar = true;
            txtHaslo.SetBounds(95, 45, 193, 20);
            this.Controls.Add(txtHaslo);

            // Cancel needs no handler of its own, because the helper gives it DialogResult.Cancel.
            Frm_Start2.PrzyciskiOKAnuluj(this, 132, 88, btnOK_Click);

            // Operatorzy bazy podmiotu.
            DataTable vrtOperatorzy = new DataTable();
            using (SqlDataAdapter vrtAdapter = new SqlDataAdapter(
                "SELECT uz_Id, uz_Identyfikator FROM pd_Uzytkownik ORDER BY uz_Identyfikator", Cl_Wspolna.vrsCiagPolaczenia))
            {
                // Exceptions from Fill are not caught here, so a database error leaves the
                // constructor and no form is created.
                vrtAdapter.Fill(vrtOperatorzy);
            }
            cmbOperator.DisplayMember = "uz_Identyfikator";
            cmbOperator.ValueMember = "uz_Id";
            // DataSource is set after DisplayMember and ValueMember, so the list binds once with
            // the right columns. With no operators, the list is empty and SelectedValue stays
            // null.
            cmbOperator.DataSource = vrtOperatorzy;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbOperator.SelectedValue == null)
                {
                    Cl_Wspolna.Blad("Wybierz operatora.");
                    return;
                }

                int vrtId = Convert.ToInt32(cmbOperator.SelectedValue);
                string vrtHaslo;
                using (SqlConnection vrtPolaczenie = new SqlConnection(Cl_Wspolna.vrsCiagPolaczenia))
                using (SqlCommand vrtPolecenie = new SqlCommand("SELECT uz_Haslo FROM pd_Uzytkownik WHERE uz_Id = @uz_Id", vrtPolaczenie))
                {
                    vrtPolecenie.Parameters.AddWithValue("@uz_Id", vrtId);
                    vrtPolaczenie.Open();
                    // Convert.ToString gives an empty string for both null and DBNull, so a NULL
                    // stored password matches an empty password box.
                    vrtHaslo = Convert.ToString(vrtPolecenie.ExecuteScalar());
                }

                // The string comparison is ordinal and case-sensitive.
                if (vrtHaslo != txtHaslo.Text)
                {
                    Cl_Wspolna.Blad("Nieprawidłowe hasło.");
                    // DialogResult is not set, so the dialog stays open for another try with an
                    // empty box.
                    txtHaslo.Text = "";
                    return;
                }

                Cl_Wspolna.vrsUzytkownikId = vrtId;
                // SelectedItem is a DataRowView because the list is bound to a DataTable.
                Cl_Wspolna.vrsUzytkownikNazwa = Convert.ToString(((DataRowView)cmbOperator.SelectedItem)["uz_Identyfikator"]);
                Cl_Wspolna.vrsUzytkownikHaslo = txtHaslo.Text;

                // Setting DialogResult closes the modal dialog and returns OK to ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                Cl_Wspolna.Blad(exc.Message);
            }
        }
    }
}
