/*
 * Runs the main window: after a license check and a login it hosts one module control at a time in
 * the central panel, and the menu, navigation bar and bottom toolbar act on it. PanelDodajObiekt
 * swaps modules. It calls PanelWyczysc to remove the old one and PodepnijPozycjeMenu to merge the
 * new module's bars into the form's bars. Adding a control to the panel raises
 * frmPanel_ControlAdded, which hooks the module's variants to the variant list. Toolbar handlers
 * forward to the control at index 0 of the panel, cast to UC_Obiekt. A size-capped history list
 * can keep hidden modules for reuse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;

using elmeTia;

using InsERT;
using System.Data.SqlClient;

namespace KomunikacjaZEDI
{
    public partial class Frm_Glowna : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Modules taken out of the panel but kept for reuse. PanelWyczysc does not dispose any
        /// control found in this list. It is filled only when PanelDodajObiekt is called with
        /// history on.
        /// </summary>
        private List<UC_Obiekt> vrcListaObiektow;
        /// <summary>
        /// Cap on the history list. Once it holds this many, the oldest entry at index 0 is
        /// disposed before another is added.
        /// </summary>
        private Int32 vrcListaObiektowDlugosc;

        /// <summary>
        /// The invoice module created at load, the first one shown in the panel.
        /// </summary>
        private Faktury.UC_Faktura vrcUCFaktura;

        public Frm_Glowna()
        {
            InitializeComponent();

            this.vrcListaObiektow = new List<UC_Obiekt>();
            this.vrcListaObiektowDlugosc = 5;

            // Set before Load runs, since the start-up steps there work through this shared
            // connection string.
            elmeTia.Cl_Wspolna.vrsCiagPolaczenia = Properties.Settings.Default.ConnectionString;
        }

        private void Frm_Glowna_Load(object sender, EventArgs e)
        {
            try
            {
                elmeTia.Cl_Wspolna.SzyfrujCiagPol(true);

                // With the Start setting on, the form only lets the user pick a subject and then
                // exits. The normal working path is the else branch.
                if (Properties.Settings.Default.Start)
                {
                    this.WybierzBaze();
                }
                else
                {
                    Cl_Licencja3 vrtLicencja = new Cl_Licencja3(elmeTia.Cl_Wspolna.vrsProgramNazwaLicencja);

                    // Only a result of 0 lets the program go on. Any other value exits without
                    // showing the login dialog.
                    if (vrtLicencja.Weryfikacja() == 0)
                    {
                        elmeTia.Frm_Logowanie vrtFrmLogowanie = new elmeTia.Frm_Logowanie(true);

                        if (vrtFrmLogowanie.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            this.stlZalogowany.Caption = "Zalogowany: " + elmeTia.Cl_Wspolna.vrsUzytkownikNazwa;

                            // The splash shows the firm name and NIP read from the license object.
                            Frm_Splash vrtFrmSplash = new Frm_Splash(true, "Licencja dla:\n" + vrtLicencja.NazwaFirmy + "\nNIP: " + vrtLicencja.NIP);

                            vrtFrmSplash.ShowDialog();

                            this.WindowState = FormWindowState.Maximized;

                            vrcUCFaktura = new Faktury.UC_Faktura();
                            // Shown without history, so no earlier module is kept.
                            this.PanelDodajObiekt(vrcUCFaktura, false);
                        }
                        else
                        {
                            Application.Exit();
                        }
                    }
                    else
                    {
                        Application.Exit();
                    }
                }
            }
            catch (SqlException ex)
            {
                // In start mode a database error is only reported. In normal mode the user may
                // pick a subject again. Both branches end in Application.Exit.
                if (Properties.Settings.Default.Start)
                {
                    elmeTia.Cl_Wspolna.Blad(ex.Message);
                    Application.Exit();
                }
                else
                {
                    if (elmeTia.Cl_Wspolna.Pytanie("Nastąpił błąd połączenia z bazą danych.\r\nCzy ponownie wybrać podmiot?"))
                    {
                        elmeTia.Cl_Wspolna.WybierzPodmiot(true, true);
                    }

                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                elmeTia.Cl_Wspolna.Blad(ex.Message);

                Application.Exit();
            }
        }

        private void WybierzBaze()
        {
            // Exit follows the subject choice, so this path never opens a module.
            elmeTia.Cl_Wspolna.WybierzPodmiot(Properties.Settings.Default.Start, true, elmeTia.InsertSystem.Subiekt);

            Application.Exit();
        }

        /// <summary>
        /// Unmerges the menu before clearing, since the outgoing control has to still be in the
        /// panel for its bars to be found. The outgoing control is disposed unless the history
        /// keeps it.
        /// </summary>
        private void PanelWyczysc()
        {
            if (this.frmPanel.Controls.Count > 0)
            {
                PodepnijPozycjeMenu(false);

                // Only one module sits in the panel at a time, so index 0 is its whole content.
                UC_Obiekt vrtKontrolkaUsuwana = (UC_Obiekt)this.frmPanel.Controls[0];
                this.frmPanel.Controls.Clear();

                if (!this.vrcListaObiektow.Contains(vrtKontrolkaUsuwana))
                {
                    vrtKontrolkaUsuwana.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns 1 when a control ends up shown and 0 when one with the same Name is already in
        /// the panel. With history on, a same-named module in the history list is brought back
        /// instead, and the current module moves into the list. For example, with A shown and B in
        /// history, asking for B leaves history [A] and shows B. Without history, the current
        /// module is replaced and disposed.
        /// </summary>
        private Int32 PanelDodajObiekt(UC_Obiekt vrpKontrolka, Boolean vrpPamietajHistorie)
        {
            Int32 vrtRezultat = 0;

            if (vrpPamietajHistorie)
            {
                Boolean vrtZnaleziono = false;

                foreach (UC_Obiekt vrdKontrolka in this.vrcListaObiektow)
                {
                    if (vrdKontrolka.Name == vrpKontrolka.Name)
                    {
                        UC_Obiekt vrtKontrolkaUsuwana = vrdKontrolka;

                        this.vrcListaObiektow.Remove(vrtKontrolkaUsuwana);

                        // Reads the panel at index 0 with no count check. The current module goes
                        // into history before PanelWyczysc, so it is not disposed there.
                        UC_Obiekt vrtKontrolkaAktualna = (UC_Obiekt)this.frmPanel.Controls[0];

                        this.vrcListaObiektow.Add(vrtKontrolkaAktualna);

                        this.PanelWyczysc();

                        vrtKontrolkaUsuwana.Dock = DockStyle.Fill;
                        this.frmPanel.Controls.Add(vrtKontrolkaUsuwana);
                        this.PodepnijPozycjeMenu(true);

                        vrtRezultat = 1;

                        vrtZnaleziono = true;
                        break;
                    }       
                }

                if (!vrtZnaleziono)
                {
                    // ContainsKey matches the panel's controls by Name, so a new instance whose
                    // Name equals the shown one counts as already present.
                    if (!this.frmPanel.Controls.ContainsKey(vrpKontrolka.Name))
                    {
                        // With the cap of 5, adding a sixth entry first drops and disposes the
                        // oldest one.
                        if (this.vrcListaObiektow.Count == this.vrcListaObiektowDlugosc)
                        {
                            UC_Obiekt vrtKontrolkaUsuwana = this.vrcListaObiektow[0];
                            vrtKontrolkaUsuwana.Dock = DockStyle.Fill;

                            this.vrcListaObiektow.RemoveAt(0);

                            vrtKontrolkaUsuwana.Dispose();
                        }

                        if (this.frmPanel.Controls.Count > 0)
                        {
                            UC_Obiekt vrtKontrolkaAktualna = (UC_Obiekt)this.frmPanel.Controls[0];
                            this.vrcListaObiektow.Add(vrtKontrolkaAktualna);
                        }

                        this.PanelWyczysc();

                        vrpKontrolka.Dock = DockStyle.Fill;
                        // Adding the control raises frmPanel_ControlAdded, so variants are hooked
                        // before the bars are merged on the next line.
                        this.frmPanel.Controls.Add(vrpKontrolka);
                        this.PodepnijPozycjeMenu(true);

                        vrtRezultat = 1;
                    }
                    else
                    {
                        vrtRezultat = 0;
                    }
                }
            }
            else
            {
                if (!this.frmPanel.Controls.ContainsKey(vrpKontrolka.Name))
                {
                    this.PanelWyczysc();

                    vrpKontrolka.Dock = DockStyle.Fill;
                    this.frmPanel.Controls.Add(vrpKontrolka);
                    this.PodepnijPozycjeMenu(true);

                    vrtRezultat = 1;
                }
                else
                {
                    vrtRezultat = 0;
                }
            }

            // The title is set even when nothing changed, and it names the module passed in.
            this.Text = elmeTia.Cl_Wspolna.vrsProgramNazwa + " " + elmeTia.Cl_Wspolna.vrsWersja  + " - " +  vrpKontrolka.ModulNazwa;

            // A module already shown stays, so the new copy that was not added is disposed.
            if (vrtRezultat == 0)
            {
                vrpKontrolka.Dispose();
            }

            return vrtRezultat;
        }

        /// <summary>
        /// Merges (true) or unmerges (false) the bars of the module now in the panel into the
        /// form's bars that share a BarName. UnMerge runs before Merge, so a repeated call, as
        /// after the variant editor, replaces the merged items instead of adding them again. The
        /// module's own bar is then hidden.
        /// </summary>
        private void PodepnijPozycjeMenu(Boolean vrpPodepnij)
        {
            if (this.frmPanel.Controls.Count > 0)
            {
                BarManager vrtPanelBarManager = ((UC_Obiekt)this.frmPanel.Controls[0]).ZwrocBarManagera();

                if (vrtPanelBarManager != null)
                {
                    // ForceInitialize makes both managers build their bars before they are looked
                    // up by name.
                    this.frmBarManager.ForceInitialize();
                    vrtPanelBarManager.ForceInitialize();

                    foreach (Bar vrdBar in vrtPanelBarManager.Bars)
                    {
                        // A module bar with no same-named bar on this form is skipped.
                        Bar vrtBar = this.frmBarManager.Bars[vrdBar.BarName];

                        if (vrtBar != null)
                        {
                            if (vrpPodepnij)
                            {
                                vrtBar.UnMerge();
                                vrtBar.Merge(vrdBar);

                                vrdBar.Visible = false;
                            }
                            else
                            {
                                vrtBar.UnMerge();
                            }
                        }
                    }
                }
            }
        }

        #region Metody zdarzeniowe dla interfejsu ----------------------------------

        private void tbbOdswiez_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.frmPanel.Controls.Count > 0)
            {
                ((UC_Obiekt)this.frmPanel.Controls[0]).Odswiez();
            }
        }

        private void tbbEksport_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.frmPanel.Controls.Count > 0)
            {
                ((UC_Obiekt)this.frmPanel.Controls[0]).Eksport();
            }
        }

        private void tbbKreatorWariantow_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.frmPanel.Controls.Count > 0)
            {
                ((UC_Obiekt)this.frmPanel.Controls[0]).PokazEdytorWariantow();

                // The variant editor may change the module's bars, so they are merged again.
                this.PodepnijPozycjeMenu(true);
            }
        }

        /// <summary>
        /// The added control is cast to UC_Obiekt, the type PanelDodajObiekt puts in the panel.
        /// </summary>
        private void frmPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            if (this.frmPanel.Controls.Count > 0)
            {
                ((UC_Obiekt)this.frmPanel.Controls[0]).PodepnijWarianty(this.frmWariantLista);
            }
        }

        private void nbiUstawienia_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            Frm_Ustawienia vrtFrmUstawienia = new Frm_Ustawienia();

            vrtFrmUstawienia.ShowDialog();
        }

        private void nviImpoprtFaktur_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Each click creates a new module. If an invoice module is already shown,
            // PanelDodajObiekt returns 0 and disposes the new one.
            this.PanelDodajObiekt(new Faktury.UC_Faktura(), false);
        }

        private void nviEksportZamówień_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            this.PanelDodajObiekt(new Zamowienia.UC_Zamowienie(), false);
        }

        private void mmiProgramWyloguj_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The restarted program runs Load again, which shows the login dialog when Start is
            // off.
            Application.Restart();
        }

        private void mmiProgramZamknij_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Cl_Wspolna.Pytanie("Czy na pewno chcesz zakończyć pracę programu?"))
            {
                Application.Exit();
            }
        }

        private void mmiInforamcjeOProgramie_ItemClick(object sender, ItemClickEventArgs e)
        {
            Frm_Program vrtFrmProgram = new Frm_Program();

            vrtFrmProgram.ShowDialog();
        }

        private void mmiImportFaktur_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.PanelDodajObiekt(new KomunikacjaZEDI.Faktury.UC_Faktura(), false);
        }

        private void mmiEksportZamowien_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.PanelDodajObiekt(new Zamowienia.UC_Zamowienie(), false);
        }

        private void mmiUstawienia_ItemClick(object sender, ItemClickEventArgs e)
        {
            Frm_Ustawienia vrtFrmUstawienia = new Frm_Ustawienia();

            vrtFrmUstawienia.ShowDialog();
        }

        #endregion

        private void Frm_Glowna_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes requested through Application.Exit, as in Load and the Zamknij item, are not
            // asked about again. Closing the window any other way needs confirmation.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                if (!Cl_Wspolna.Pytanie("Czy na pewno chcesz zakończyć pracę programu?"))
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
