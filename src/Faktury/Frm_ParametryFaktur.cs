using System;
using System.Data;
using System.Windows.Forms;
using elmeTia;

namespace KomunikacjaZEDI.Faktury
{
    /// <summary>
    /// Formularz pozwalający wybrać parametry faktury do zatwierdzenia
    /// </summary>
    public partial class Frm_ParametryFaktur : DevExpress.XtraEditors.XtraForm
    {
        //przechoywuje wybraną formę płatności
        int vrcFormaPlatnosci;
        //typ wybranej formy płatności
        int vrcTypPlatnosci;

        /// <summary>
        /// konstruktor
        /// </summary>
        public Frm_ParametryFaktur()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wczytywanie danych z Subiekta - formy płatności oraz typ formy płatności
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            this.sl_FormaPlatnosciTableAdapter.Fill(this.dS_Subiekt.sl_FormaPlatnosci);
        }

        /// <summary>
        /// Zatwierdzenie wybranej formy płatności i ustawienie DialogResult
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!frbitInnaFormaPlatnosci.Checked)
            {
                // -1 in both values tells the caller to keep the invoice's own payment method.
                vrcFormaPlatnosci = -1;
                vrcTypPlatnosci = -1;
            }
            else
            {
                if (frintTypPlatnosci.EditValue == null)
                {
                    Cl_Wspolna.Ostrzezenie("Wybierz formę płatności");
                    // Returning before DialogResult is set keeps the modal dialog open, so the
                    // user can pick a method.
                    return;
                }
                // EditValue holds fp_Id, the lookup's ValueMember. The direct cast needs it to be
                // a boxed int.
                vrcFormaPlatnosci = (int)frintTypPlatnosci.EditValue;
                // Reads fp_Typ from the lookup row whose fp_Id matches the selected value. The
                // cast assumes that row is still in the bound sl_FormaPlatnosci table.
                vrcTypPlatnosci = Convert.ToInt32(((DataRowView)frintTypPlatnosci.Properties.GetDataSourceRowByKeyValue(frintTypPlatnosci.EditValue)).Row["fp_Typ"]);
            }
            // Setting DialogResult closes the dialog shown with ShowDialog and returns OK to the
            // caller.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void frbitDrukujFaktury_CheckedChanged(object sender, EventArgs e)
        {
            // The Subiekt print window option is only offered while printing is turned on.
            if (this.frbitDrukujFaktury.Checked)
                this.frbitPokazOknoSubiekta.Enabled = true;
            else
                this.frbitPokazOknoSubiekta.Enabled = false;
        }

        private void frbitInnaFormaPlatnosci_CheckedChanged(object sender, EventArgs e)
        {
            // The lookup can only be edited while another payment method is chosen.
            if (this.frbitInnaFormaPlatnosci.Checked)
                this.frintTypPlatnosci.Enabled = true;
            else
                this.frintTypPlatnosci.Enabled = false;

        }


#region Właściwości

        /// <summary>
        /// Wybrana forma płatności
        /// </summary>
        public int FormaPlatnosci { get { return vrcFormaPlatnosci; } }

        /// <summary>
        /// Typ wybranej formy płatności
        /// </summary>
        public int TypPlatnosci { get { return vrcTypPlatnosci; } }

        /// <summary>
        /// Czy wydruki mają być drukowane
        /// </summary>
        public bool Drukuj { get { return frbitDrukujFaktury.Checked; } }

        /// <summary>
        /// Parametry drukowania - czy wyświetlać okno drukowania Subiekta
        /// </summary>
        public bool ParametryDrukowania { get { return frbitPokazOknoSubiekta.Checked; } }

        /// <summary>
        /// Czy skutki magazynowe wykonywane podczas tworzenia dokumentów mają być wykonywane
        /// </summary>
        public bool WywolajSkutek { get { return frbitWywolajSkutekMag.Checked; } }

#endregion

        private void Frm_ParametryFaktur_Load(object sender, EventArgs e)
        {
            // Fills the payment-method list behind the lookup. ClearBeforeFill replaces the rows
            // rather than appending duplicates.
            this.sl_FormaPlatnosciTableAdapter.Fill(this.dS_Subiekt.sl_FormaPlatnosci);
        }
    }
}
