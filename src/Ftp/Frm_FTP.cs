/*
 * Transfers XML order files over FTP behind a small progress window. The constructor flag picks
 * the direction: it uploads the .xml files from a local folder, or downloads the .xml files listed
 * in a remote folder. Load reads settings through Cl_Parametr and starts a timer. The timer's
 * first tick lists the files and hands them one at a time to a BackgroundWorker, pumping messages
 * between them. Each worker run does one synchronous transfer and may then delete the source, and
 * the completion handlers count down pozostaloPlikow. When the count reaches zero, or nothing
 * matched, DialogResult becomes OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;
using System.Text;
namespace KomunikacjaZEDI.Ftp
{
    public class Frm_FTP : Form
    {
        private ProgressBar progressBar1;
        private Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Timer timer1;
        System.ComponentModel.IContainer components = null;
        private elmeTia.Cl_KlientFTP ftp;
        /// <summary>
        /// Matched files whose completion has not yet been handled; set in PobierzPliki and
        /// decremented by both completion handlers.
        /// </summary>
        private int pozostaloPlikow;
        private string komunikat;
        private List<string> listaXML;
        /// <summary>
        /// Total number of matched files, the "of" figure in the label.
        /// </summary>
        private int liczbaPlikow;
        /// <summary>
        /// True uploads from the local KZ folder to FTKZ; false downloads from FTKF into KF.
        /// </summary>
        private bool vrcPobierzWyslij;
        private elmeTia.Administracja.Cl_Parametr vrcPar;
        /// <summary>
        /// Errors caught in DoWork; each also appends its message to vrcRaport.
        /// </summary>
        private int vrcBledy;
        private StringBuilder vrcRaport;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Kod generowany przez Projektanta formularzy 
        /// <summary>
        /// Designer setup of a marquee bar, the label, a cancellable BackgroundWorker and a timer,
        /// with the Load, DoWork, RunWorkerCompleted and Tick handlers wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new ProgressBar();
            this.label1 = new Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = AnchorStyles.None;
            this.progressBar1.Location = new System.Drawing.Point(22, 42);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(230, 15);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(84, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pobieranie zamówien...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Frm_FTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(274, 76);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "Frm_FTP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FTP";
            this.Load += new System.EventHandler(this.Frm_FTP_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        public Frm_FTP(bool vrpPobierzWyslij)
        {
            InitializeComponent();
            vrcPobierzWyslij = vrpPobierzWyslij;
            vrcBledy = 0;
            vrcRaport = new StringBuilder();
        }
        private void Frm_FTP_Load(object sender, EventArgs e)
        {
            vrcPar = new elmeTia.Administracja.Cl_Parametr();
            vrcPar.Zaladuj();
            ftp = new elmeTia.Cl_KlientFTP(vrcPar.Pobierz("ADFT").Wartosc.ToString(), vrcPar.Pobierz("LOG").Wartosc.ToString(), vrcPar.Pobierz("HAS").Wartosc.ToString(), false);
            // The transfer starts on the first tick after Load instead of inside Load.
            this.timer1.Start();
        }
        /// <summary>
        /// Number of per-file errors caught during transfers.
        /// </summary>
        public int IloscBledow
        {
            get
            {
                return vrcBledy;
            }
        }
        /// <summary>
        /// Messages of failed transfers, each followed by a blank line.
        /// </summary>
        public string Raport
        {
            get
            {
                return vrcRaport.ToString();
            }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick one-shot, so PobierzPliki runs once.
            timer1.Stop();
            PobierzPliki();
        }
        private void PobierzPliki()
        {
            pozostaloPlikow = 0;
            listaXML = new List<string>();
            try
            {
                ArrayList lista = new ArrayList();
                ftp = new elmeTia.Cl_KlientFTP(vrcPar.Pobierz("ADFT").Wartosc.ToString(), vrcPar.Pobierz("LOG").Wartosc.ToString(), vrcPar.Pobierz("HAS").Wartosc.ToString(), false);
                ftp.DCompleted += new elmeTia.Cl_KlientFTP.DCompletedEventHandler(ftp_DCompleted);
                ftp.DProgressChanged += new elmeTia.Cl_KlientFTP.DProgressChangedEventHandler(ftp_DProgressChanged);
                if (vrcPobierzWyslij)
                {
                    DirectoryInfo di = new DirectoryInfo(vrcPar.Pobierz("KZ").Wartosc.ToString());
                    foreach (FileInfo fi in di.GetFiles("*.xml"))
                    {
                        lista.Add(fi.Name);
                    }
                    ftp.BiezacaSciezka = vrcPar.Pobierz("FTKZ").Wartosc.ToString();
                }
                else
                {
                    ftp.BiezacaSciezka = vrcPar.Pobierz("FTKF").Wartosc.ToString();
                    lista = ftp.PobierzZawartosc();
                }
                foreach (string plik in lista)
                {
                    // Lower-casing makes the match case-insensitive, and at least one character
                    // must precede .xml, so "A.XML" counts but ".xml" and "a.xml.bak" do not.
                    if (Regex.IsMatch(plik.ToLower(), @"(.+\.xml$)"))
                    {
                        pozostaloPlikow++;
                        listaXML.Add(plik);
                    }
                }
                liczbaPlikow = pozostaloPlikow;
                ZmienTekst(1);
                foreach (string plik in lista)
                {
                    if (Regex.IsMatch(plik.ToLower(), @"(.+\.xml$)"))
                    {
                        // RunWorkerAsync throws if the worker is still busy, so this loop waits.
                        // DoEvents meanwhile lets RunWorkerCompleted and label updates run on the
                        // UI thread.
                        while (backgroundWorker1.IsBusy)
                        {
                            Application.DoEvents();
                        }
                        backgroundWorker1.RunWorkerAsync(plik);
                    }
                }
                // With no matched files no completion handler ever runs, so the result is set
                // here.
                if (liczbaPlikow == 0)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // A failure while listing or starting transfers keeps its message for Komunikat
                // and cancels the dialog.
                komunikat = ex.Message;
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void ZmienTekst(int licznik)
        {
            if (vrcPobierzWyslij)
            {
                label1.Text = "Zapisywanie zamówien... (" + licznik.ToString() + " z " + liczbaPlikow.ToString() + ")";
            }
            else
            {
                label1.Text = "Pobieranie zamówien... (" + licznik.ToString() + " z " + liczbaPlikow.ToString() + ")";
            }
            // Re-centres the auto-sized label after its text changes; a form 280 wide with a
            // 140-wide label gives x = 70.
            label1.Location = new System.Drawing.Point(this.Width / 2 - label1.Width / 2, label1.Location.Y);
        }

        /// <summary>
        /// Byte-level progress is not shown; the marquee bar stays indeterminate.
        /// </summary>
        private void ftp_DProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
        }

        private void ftp_DCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Shares this countdown with backgroundWorker1_RunWorkerCompleted.
            pozostaloPlikow--;
            if (e.Cancelled || e.Error != null)
            {
                // A pure cancellation has no Error, so the previous message is kept.
                komunikat = e.Error != null ? e.Error.Message : komunikat;
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                // Of 3 files with 1 left, the label reads 2 of 3.
                ZmienTekst(liczbaPlikow - pozostaloPlikow);
            }
            ftp.ZakonczoneSciaganie = true;
            if (pozostaloPlikow == 0)
            {
                
               this.DialogResult = DialogResult.OK;

            }
            
             
        }
        public string Komunikat
        {
            get
            {
                return komunikat;
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            try
            {
                string plik = Convert.ToString(e.Argument);
                if (vrcPobierzWyslij)
                {
                    // The source is KZ plus the bare file name, and it is deleted after upload
                    // only when EPU is true.
                    ftp.WyslijSynchronicznie(plik, vrcPar.Pobierz("KZ").Wartosc.ToString() + @"\" + plik, worker, e);
                    if (Convert.ToBoolean(vrcPar.Pobierz("EPU").Wartosc))
                    {
                        File.Delete(vrcPar.Pobierz("KZ").Wartosc.ToString() + @"\" + plik);
                    }
                }
                else
                {
                    // The target goes through SciezkaWFolderze so a remote name cannot resolve
                    // outside KF; the remote file is removed afterwards when IPU is true.
                    ftp.PobierzSynchronicznie(plik, SciezkaWFolderze(vrcPar.Pobierz("KF").Wartosc.ToString(), plik), worker, e);
                    if (Convert.ToBoolean(vrcPar.Pobierz("IPU").Wartosc))
                    {
                        ftp.UsunPlik(plik);
                    }
                }
            }
            catch (Exception ex)
            {
                vrcBledy++;
                vrcRaport.Append(ex.Message + "\r\n\r\n");
                komunikat = ex.Message;
                // Setting Cancel makes RunWorkerCompleted see Cancelled, and the remaining files
                // still run.
                e.Cancel = true;
            }

        }
        /// <summary>
        /// Joins folder and name, then requires the resolved path to lie strictly inside the
        /// folder, else throws IOException. For folder C:\in, "..\x.xml" resolves to C:\x.xml and
        /// an empty name resolves to the folder itself, so both throw.
        /// </summary>
        private static string SciezkaWFolderze(string folder, string plik)
        {
            string sciezka = folder + @"\" + plik;
            string baza = Path.GetFullPath(folder + @"\");
            string pelna = Path.GetFullPath(sciezka);
            if (pelna.Length <= baza.Length || !pelna.StartsWith(baza, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Nieprawidłowa nazwa pliku: " + plik);
            }
            return sciezka;
        }
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

            // Shows the number of the file now starting: of 3 files, after the first finishes 2
            // remain and the label reads 2 of 3. Success and failure take the same path here
            // because failures were already recorded in DoWork.
            pozostaloPlikow--;
            if (e.Cancelled || e.Error != null)
            {
                ZmienTekst(liczbaPlikow - pozostaloPlikow + 1);
            }
            else
            {
                ZmienTekst(liczbaPlikow - pozostaloPlikow + 1);

            }
            ftp.ZakonczoneSciaganie = true;
            if (pozostaloPlikow == 0)
            {

                // Set to OK even when some transfers failed; the caller reads IloscBledow, Raport
                // and Komunikat to tell.
                this.DialogResult = DialogResult.OK;

            }
        }
    }
}
