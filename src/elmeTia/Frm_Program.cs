/*
 * Builds a small fixed About dialog in code that shows the program name and version from
 * Cl_Wspolna on two lines. The single OK button is both the accept and the cancel button, so
 * Enter, Escape and a click all close the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>
    /// Okno "O programie": nazwa i wersja programu.
    /// </summary>
    class Frm_Program : Form
    {
        public Frm_Program()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(340, 130);
            this.Text = "O programie";

            Label lblProgram = new Label();
            lblProgram.Name = "lblProgram";
            lblProgram.SetBounds(12, 15, 316, 50);
            lblProgram.Text = Cl_Wspolna.vrsProgramNazwa + "\nWersja: " + Cl_Wspolna.vrsWersja;
            this.Controls.Add(lblProgram);

            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.SetBounds(253, 95, 75, 25);
            btnOK.DialogResult = DialogResult.OK;
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
            this.CancelButton = btnOK;
        }
    }
}
