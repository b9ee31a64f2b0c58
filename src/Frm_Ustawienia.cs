/*
 * Settings dialog that reads program parameters by key into the editors on Load, lets the user
 * change them, and writes them back by key on save. The constructor loads the parameter store
 * once, the Load handler copies each stored value into its editor, and btnZapisz_Click runs
 * Kontrola and then Zapisz before offering to restart the program. The vrcTrwaProces flag is
 * shared between Load and frintSkutek_EditValueChanged, so the warning prompt appears only for
 * choices the user makes. Other handlers pick local folders, browse FTP folders through
 * Frm_FtpDialog, reload the license file, change the database and run an SQL script file.
 */
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using KomunikacjaZEDI.Administracja;
using KomunikacjaZEDI.Properties;
using elmeTia;
using DevExpress.XtraEditors.DXErrorProvider;
using System.IO;
using DevExpress.XtraTab;
using elmeTia.Administracja;

namespace KomunikacjaZEDI
{
    public class Frm_Ustawienia : XtraForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Parameter store, created and loaded in the constructor. Frm_Ustawienia_Load reads values
        /// from it with Pobierz, and Zapisz writes them back with Aktualizuj.
        /// </summary>
        private Cl_Parametr vrcParametr;
        /// <summary>
        /// License object. Load shows its company and NIP only when Weryfikacja returns 0, and
        /// btnWczytajLicencje_Click swaps its file.
        /// </summary>
        private Cl_Licencja3 vrgLicencja;
        private DevExpress.XtraEditors.SimpleButton btnZapisz;
        private DevExpress.XtraEditors.SimpleButton btnWyjdz;
        /// <summary>
        /// One folder dialog serves all three local folder fields, so its SelectedPath carries over
        /// from one use to the next.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// Error provider shared by Kontrola and KontrolaFtp. Each of them clears it first, so each
        /// one also removes the markers the other set.
        /// </summary>
        private DXErrorProvider epvError;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage0;
        private GroupControl groupControl3;
        private ComboBoxEdit frintNaZamowieniuUmiesc;
        private LabelControl labelControl4;
        private GroupControl groupControl2;
        private TextEdit frtxtGLNMiejscaDostawy;
        private LabelControl labelControl3;
        private XtraTabPage xtraTabPage1;
        private GroupControl groupControl5;
        private LabelControl labelControl10;
        private LabelControl labelControl9;
        private XtraTabPage xtraTabPage4;
        private GroupControl groupControl4;
        private LabelControl lblNIP;
        private LabelControl labelControl2;
        private LabelControl lblFirma;
        private LabelControl labelControl1;
        private SimpleButton btnWczytajLicencje;
        private GroupControl groupControl1;
        private SimpleButton btnPolecenieWykonaj;
        private SimpleButton btnWybierzBaze;
        private TextEdit frtxtFtpHaslo;
        private TextEdit frtxtFtpLogin;
        private LabelControl labelControl11;
        private LabelControl labelControl12;
        private GroupControl groupControl11;
        private ButtonEdit frtxtKatalogFakturaZapim;
        private LabelControl labelControl7;
        private ButtonEdit frtxtKatalogFaktura;
        private ButtonEdit frtxtKatalogZamowienie;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private TextEdit frtxtAdresFtp;
        private LabelControl labelControl13;
        private ButtonEdit frtxtFtpKatalogZamowienie;
        private ButtonEdit frtxtFtpKatalogFaktura;
        private GroupControl groupControl6;
        private ComboBoxEdit frintSkutek;
        private LabelControl labelControl8;
        private GroupControl groupControl8;
        private CheckEdit frbitBlednyTowar;
        private GroupControl groupControl7;
        private RadioGroup rbgTypDok;
        private GroupControl groupControl9;
        private RadioGroup frbitUsunPoEksporcie;
        private RadioGroup frbitUsunPoImporcie;
        private LabelControl labelControl15;
        private LabelControl labelControl14;
        private GroupControl groupControl10;
        private CheckEdit frbitSzukajPoDodatkowychKodachKreskowych;
        private DevExpress.XtraEditors.PictureEdit frmToolTipDok;
        /// <summary>
        /// Shared SuperTip controller for every help icon. Its designer settings keep a hint up for
        /// 25000 ms, and the click handlers use it to show the hint on demand.
        /// </summary>
        private DevExpress.Utils.ToolTipController frmToolTip;
        private DevExpress.XtraEditors.PictureEdit frmToolTipSkutek;
        private DevExpress.XtraEditors.PictureEdit frmToolTipImportZBledem;
        private DevExpress.XtraEditors.PictureEdit frmToolTipDodatkoweKody;
        private DevExpress.XtraEditors.PictureEdit frmToolTipMiejsceDostawy;
        private DevExpress.XtraEditors.PictureEdit frmToolTopKatalogi;
            private DevExpress.XtraEditors.PictureEdit frmToolTipPliki;
            private DevExpress.XtraEditors.PictureEdit frmToolTipFTP;
            private GroupControl groupControl12;
            private DevExpress.XtraEditors.PictureEdit frmToolTipTypDok;
            private RadioGroup rbgTypKon;

            /// <summary>
            /// Stays true while Load writes stored values into the editors, so
            /// frintSkutek_EditValueChanged does not ask about values set by code.
            /// </summary>
            private bool vrcTrwaProces = false;

        /// <summary>
        /// Disposes the components container, which owns the error provider and the tooltip
        /// controller, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Wymagana metoda wsparcia projektanta - nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Ustawienia));
            this.btnZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.btnWyjdz = new DevExpress.XtraEditors.SimpleButton();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.epvError = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.lblNIP = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblFirma = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnWczytajLicencje = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnPolecenieWykonaj = new DevExpress.XtraEditors.SimpleButton();
            this.btnWybierzBaze = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage0 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl12 = new DevExpress.XtraEditors.GroupControl();
            this.frmToolTipDok = new DevExpress.XtraEditors.PictureEdit();
            this.frmToolTip = new DevExpress.Utils.ToolTipController(this.components);
            this.rbgTypKon = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl10 = new DevExpress.XtraEditors.GroupControl();
            this.frmToolTipDodatkoweKody = new DevExpress.XtraEditors.PictureEdit();
            this.frbitSzukajPoDodatkowychKodachKreskowych = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl8 = new DevExpress.XtraEditors.GroupControl();
            this.frmToolTipImportZBledem = new DevExpress.XtraEditors.PictureEdit();
            this.frbitBlednyTowar = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.rbgTypDok = new DevExpress.XtraEditors.RadioGroup();
            this.frmToolTipTypDok = new DevExpress.XtraEditors.PictureEdit();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.frmToolTipSkutek = new DevExpress.XtraEditors.PictureEdit();
            this.frintSkutek = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.frmToolTipMiejsceDostawy = new DevExpress.XtraEditors.PictureEdit();
            this.frtxtGLNMiejscaDostawy = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl11 = new DevExpress.XtraEditors.GroupControl();
            this.frmToolTopKatalogi = new DevExpress.XtraEditors.PictureEdit();
            this.frtxtKatalogFakturaZapim = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.frtxtKatalogFaktura = new DevExpress.XtraEditors.ButtonEdit();
            this.frtxtKatalogZamowienie = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.frintNaZamowieniuUmiesc = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl9 = new DevExpress.XtraEditors.GroupControl();
            this.frmToolTipPliki = new DevExpress.XtraEditors.PictureEdit();
            this.frbitUsunPoEksporcie = new DevExpress.XtraEditors.RadioGroup();
            this.frbitUsunPoImporcie = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.frmToolTipFTP = new DevExpress.XtraEditors.PictureEdit();
            this.frtxtAdresFtp = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.frtxtFtpHaslo = new DevExpress.XtraEditors.TextEdit();
            this.frtxtFtpLogin = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.frtxtFtpKatalogZamowienie = new DevExpress.XtraEditors.ButtonEdit();
            this.frtxtFtpKatalogFaktura = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.epvError)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.xtraTabPage0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl12)).BeginInit();
            this.groupControl12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipDok.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbgTypKon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).BeginInit();
            this.groupControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipDodatkoweKody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitSzukajPoDodatkowychKodachKreskowych.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).BeginInit();
            this.groupControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipImportZBledem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitBlednyTowar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbgTypDok.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipTypDok.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            this.groupControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipSkutek.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frintSkutek.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipMiejsceDostawy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtGLNMiejscaDostawy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl11)).BeginInit();
            this.groupControl11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTopKatalogi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtKatalogFakturaZapim.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtKatalogFaktura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtKatalogZamowienie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frintNaZamowieniuUmiesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).BeginInit();
            this.groupControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipPliki.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitUsunPoEksporcie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitUsunPoImporcie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipFTP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtAdresFtp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtFtpHaslo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtFtpLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtFtpKatalogZamowienie.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtFtpKatalogFaktura.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnZapisz
            // 
            this.btnZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnZapisz.Location = new System.Drawing.Point(203, 557);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(86, 23);
            this.btnZapisz.TabIndex = 1;
            this.btnZapisz.Text = "Zapisz";
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnWyjdz.Location = new System.Drawing.Point(295, 557);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new System.Drawing.Size(86, 23);
            this.btnWyjdz.TabIndex = 2;
            this.btnWyjdz.Text = "Anuluj";
            this.btnWyjdz.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // epvError
            // 
            this.epvError.ContainerControl = this;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.groupControl4);
            this.xtraTabPage4.Controls.Add(this.groupControl1);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(387, 523);
            this.xtraTabPage4.Text = "Administracja";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.lblNIP);
            this.groupControl4.Controls.Add(this.labelControl2);
            this.groupControl4.Controls.Add(this.lblFirma);
            this.groupControl4.Controls.Add(this.labelControl1);
            this.groupControl4.Controls.Add(this.btnWczytajLicencje);
            this.groupControl4.Location = new System.Drawing.Point(3, 3);
            this.groupControl4.Margin = new System.Windows.Forms.Padding(0);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(379, 140);
            this.groupControl4.TabIndex = 0;
            this.groupControl4.Text = "Licencja";
            // 
            // lblNIP
            // 
            this.lblNIP.Location = new System.Drawing.Point(61, 78);
            this.lblNIP.Name = "lblNIP";
            this.lblNIP.Size = new System.Drawing.Size(0, 13);
            this.lblNIP.TabIndex = 3;
            //
            // labelControl2
            //
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Location = new System.Drawing.Point(8, 78);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(22, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "NIP:";
            // 
            // lblFirma
            // 
            this.lblFirma.Location = new System.Drawing.Point(61, 26);
            this.lblFirma.Name = "lblFirma";
            this.lblFirma.Size = new System.Drawing.Size(0, 13);
            this.lblFirma.TabIndex = 1;
            //
            // labelControl1
            //
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Location = new System.Drawing.Point(8, 26);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(35, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Firma:";
            // 
            // btnWczytajLicencje
            // 
            this.btnWczytajLicencje.Appearance.Options.UseTextOptions = true;
            this.btnWczytajLicencje.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnWczytajLicencje.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnWczytajLicencje.Image = global::KomunikacjaZEDI.Properties.Resources.vista_projectmanagment_contract_24;
            this.btnWczytajLicencje.ImageIndex = 2;
            this.btnWczytajLicencje.Location = new System.Drawing.Point(115, 100);
            this.btnWczytajLicencje.Name = "btnWczytajLicencje";
            this.btnWczytajLicencje.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnWczytajLicencje.Size = new System.Drawing.Size(150, 30);
            this.btnWczytajLicencje.TabIndex = 4;
            this.btnWczytajLicencje.Text = "Wczytaj plik licencji";
            this.btnWczytajLicencje.Click += new System.EventHandler(this.btnWczytajLicencje_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnPolecenieWykonaj);
            this.groupControl1.Controls.Add(this.btnWybierzBaze);
            this.groupControl1.Location = new System.Drawing.Point(3, 146);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(379, 76);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Baza danych";
            // 
            // btnPolecenieWykonaj
            // 
            this.btnPolecenieWykonaj.Appearance.Options.UseTextOptions = true;
            this.btnPolecenieWykonaj.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnPolecenieWykonaj.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnPolecenieWykonaj.Image = global::KomunikacjaZEDI.Properties.Resources.realvista_development_database_24;
            this.btnPolecenieWykonaj.ImageIndex = 0;
            this.btnPolecenieWykonaj.Location = new System.Drawing.Point(206, 32);
            this.btnPolecenieWykonaj.Name = "btnPolecenieWykonaj";
            this.btnPolecenieWykonaj.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnPolecenieWykonaj.Size = new System.Drawing.Size(149, 30);
            this.btnPolecenieWykonaj.TabIndex = 1;
            this.btnPolecenieWykonaj.Text = "Wykonaj polecenie";
            this.btnPolecenieWykonaj.Click += new System.EventHandler(this.btnPolecenieWykonaj_Click);
            // 
            // btnWybierzBaze
            // 
            this.btnWybierzBaze.Appearance.Options.UseTextOptions = true;
            this.btnWybierzBaze.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnWybierzBaze.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnWybierzBaze.Image = global::KomunikacjaZEDI.Properties.Resources.realvista_development_database_24;
            this.btnWybierzBaze.ImageIndex = 0;
            this.btnWybierzBaze.Location = new System.Drawing.Point(25, 32);
            this.btnWybierzBaze.Name = "btnWybierzBaze";
            this.btnWybierzBaze.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnWybierzBaze.Size = new System.Drawing.Size(150, 30);
            this.btnWybierzBaze.TabIndex = 0;
            this.btnWybierzBaze.Text = "Wybierz bazę danych";
            this.btnWybierzBaze.Click += new System.EventHandler(this.btnWybierzBaze_Click);
            // 
            // xtraTabPage0
            // 
            this.xtraTabPage0.Controls.Add(this.groupControl12);
            this.xtraTabPage0.Controls.Add(this.groupControl10);
            this.xtraTabPage0.Controls.Add(this.groupControl8);
            this.xtraTabPage0.Controls.Add(this.groupControl7);
            this.xtraTabPage0.Controls.Add(this.groupControl6);
            this.xtraTabPage0.Controls.Add(this.groupControl2);
            this.xtraTabPage0.Controls.Add(this.groupControl11);
            this.xtraTabPage0.Name = "xtraTabPage0";
            this.xtraTabPage0.Size = new System.Drawing.Size(387, 523);
            this.xtraTabPage0.Text = "Ustawienia";
            // 
            // groupControl12
            // 
            this.groupControl12.Controls.Add(this.frmToolTipDok);
            this.groupControl12.Controls.Add(this.rbgTypKon);
            this.groupControl12.Location = new System.Drawing.Point(2, 327);
            this.groupControl12.Name = "groupControl12";
            this.groupControl12.Size = new System.Drawing.Size(379, 60);
            this.groupControl12.TabIndex = 8;
            this.groupControl12.Text = "Identyfikacja kontrahenta";
            // 
            // frmToolTipDok
            // 
            this.frmToolTipDok.Cursor = System.Windows.Forms.Cursors.Help;
            this.frmToolTipDok.EditValue = ((object)(resources.GetObject("frmToolTipDok.EditValue")));
            this.frmToolTipDok.Location = new System.Drawing.Point(347, -1);
            this.frmToolTipDok.Name = "frmToolTipDok";
            this.frmToolTipDok.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frmToolTipDok.Properties.Appearance.Options.UseBackColor = true;
            this.frmToolTipDok.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmToolTipDok.Size = new System.Drawing.Size(26, 23);
            this.frmToolTipDok.TabIndex = 7;
            this.frmToolTipDok.ToolTip = "Określa po czym będzie wyszukiwany kontrahent w bazie danych Subiekt GT.";
            this.frmToolTipDok.ToolTipController = this.frmToolTip;
            this.frmToolTipDok.Click += new System.EventHandler(this.frmToolTipDok_Click);
            // 
            // frmToolTip
            // 
            this.frmToolTip.AutoPopDelay = 25000;
            this.frmToolTip.Rounded = true;
            this.frmToolTip.ShowBeak = true;
            this.frmToolTip.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // rbgTypKon
            // 
            this.rbgTypKon.Location = new System.Drawing.Point(20, 30);
            this.rbgTypKon.Name = "rbgTypKon";
            this.rbgTypKon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbgTypKon.Properties.Appearance.Options.UseBackColor = true;
            this.rbgTypKon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rbgTypKon.Properties.Columns = 2;
            this.rbgTypKon.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "NIP"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "REGON (ILN)")});
            this.rbgTypKon.Size = new System.Drawing.Size(304, 24);
            this.rbgTypKon.TabIndex = 5;
            // 
            // groupControl10
            // 
            this.groupControl10.Controls.Add(this.frmToolTipDodatkoweKody);
            this.groupControl10.Controls.Add(this.frbitSzukajPoDodatkowychKodachKreskowych);
            this.groupControl10.Location = new System.Drawing.Point(5, 459);
            this.groupControl10.Name = "groupControl10";
            this.groupControl10.Size = new System.Drawing.Size(379, 60);
            this.groupControl10.TabIndex = 5;
            this.groupControl10.Text = "Dodatkowe kody kreskowe";
            // 
            // frmToolTipDodatkoweKody
            // 
            this.frmToolTipDodatkoweKody.Cursor = System.Windows.Forms.Cursors.Help;
            this.frmToolTipDodatkoweKody.EditValue = ((object)(resources.GetObject("frmToolTipDodatkoweKody.EditValue")));
            this.frmToolTipDodatkoweKody.Location = new System.Drawing.Point(347, -1);
            this.frmToolTipDodatkoweKody.Name = "frmToolTipDodatkoweKody";
            this.frmToolTipDodatkoweKody.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frmToolTipDodatkoweKody.Properties.Appearance.Options.UseBackColor = true;
            this.frmToolTipDodatkoweKody.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmToolTipDodatkoweKody.Size = new System.Drawing.Size(26, 23);
            this.frmToolTipDodatkoweKody.TabIndex = 9;
            this.frmToolTipDodatkoweKody.ToolTip = "W momencie importu faktury program będzie przeszukiwał również dodatkowe kody kre" +
    "skowe w kartotece towarowej";
            this.frmToolTipDodatkoweKody.ToolTipController = this.frmToolTip;
            this.frmToolTipDodatkoweKody.Click += new System.EventHandler(this.frmToolTipDodatkoweKody_Click);
            // 
            // frbitSzukajPoDodatkowychKodachKreskowych
            // 
            this.frbitSzukajPoDodatkowychKodachKreskowych.Location = new System.Drawing.Point(20, 30);
            this.frbitSzukajPoDodatkowychKodachKreskowych.Name = "frbitSzukajPoDodatkowychKodachKreskowych";
            this.frbitSzukajPoDodatkowychKodachKreskowych.Properties.Caption = "Przeszukuj po dodatkowych kodach kreskowych";
            this.frbitSzukajPoDodatkowychKodachKreskowych.Size = new System.Drawing.Size(263, 19);
            this.frbitSzukajPoDodatkowychKodachKreskowych.TabIndex = 0;
            // 
            // groupControl8
            // 
            this.groupControl8.Controls.Add(this.frmToolTipImportZBledem);
            this.groupControl8.Controls.Add(this.frbitBlednyTowar);
            this.groupControl8.Location = new System.Drawing.Point(3, 393);
            this.groupControl8.Name = "groupControl8";
            this.groupControl8.Size = new System.Drawing.Size(379, 60);
            this.groupControl8.TabIndex = 4;
            this.groupControl8.Text = "Błędy w imporcie";
            // 
            // frmToolTipImportZBledem
            // 
            this.frmToolTipImportZBledem.Cursor = System.Windows.Forms.Cursors.Help;
            this.frmToolTipImportZBledem.EditValue = ((object)(resources.GetObject("frmToolTipImportZBledem.EditValue")));
            this.frmToolTipImportZBledem.Location = new System.Drawing.Point(347, -1);
            this.frmToolTipImportZBledem.Name = "frmToolTipImportZBledem";
            this.frmToolTipImportZBledem.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frmToolTipImportZBledem.Properties.Appearance.Options.UseBackColor = true;
            this.frmToolTipImportZBledem.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmToolTipImportZBledem.Size = new System.Drawing.Size(26, 23);
            this.frmToolTipImportZBledem.TabIndex = 8;
            this.frmToolTipImportZBledem.ToolTip = "Określa czy dokumenty w których został wykryty błędny towar (np: brak numeru EAN)" +
    " zostanie zaimportowany do Subiekta GT";
            this.frmToolTipImportZBledem.ToolTipController = this.frmToolTip;
            this.frmToolTipImportZBledem.Click += new System.EventHandler(this.frmToolTipImportZBledem_Click);
            // 
            // frbitBlednyTowar
            // 
            this.frbitBlednyTowar.Location = new System.Drawing.Point(20, 30);
            this.frbitBlednyTowar.Name = "frbitBlednyTowar";
            this.frbitBlednyTowar.Properties.Caption = "Importuj faktury z błędnym towarem";
            this.frbitBlednyTowar.Size = new System.Drawing.Size(207, 19);
            this.frbitBlednyTowar.TabIndex = 0;
            // 
            // groupControl7
            // 
            this.groupControl7.Controls.Add(this.rbgTypDok);
            this.groupControl7.Controls.Add(this.frmToolTipTypDok);
            this.groupControl7.Location = new System.Drawing.Point(3, 261);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.Size = new System.Drawing.Size(379, 60);
            this.groupControl7.TabIndex = 3;
            this.groupControl7.Text = "Typ wystawianego dokumentu";
            // 
            // rbgTypDok
            // 
            this.rbgTypDok.Location = new System.Drawing.Point(20, 30);
            this.rbgTypDok.Name = "rbgTypDok";
            this.rbgTypDok.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbgTypDok.Properties.Appearance.Options.UseBackColor = true;
            this.rbgTypDok.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rbgTypDok.Properties.Columns = 2;
            this.rbgTypDok.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "FZ"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "PZv")});
            this.rbgTypDok.Size = new System.Drawing.Size(304, 24);
            this.rbgTypDok.TabIndex = 5;
            // 
            // frmToolTipTypDok
            // 
            this.frmToolTipTypDok.Cursor = System.Windows.Forms.Cursors.Help;
            this.frmToolTipTypDok.EditValue = ((object)(resources.GetObject("frmToolTipTypDok.EditValue")));
            this.frmToolTipTypDok.Location = new System.Drawing.Point(347, -1);
            this.frmToolTipTypDok.Name = "frmToolTipTypDok";
            this.frmToolTipTypDok.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frmToolTipTypDok.Properties.Appearance.Options.UseBackColor = true;
            this.frmToolTipTypDok.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmToolTipTypDok.Size = new System.Drawing.Size(26, 23);
            this.frmToolTipTypDok.TabIndex = 7;
            this.frmToolTipTypDok.ToolTip = "Określa jaki typ dokumentu zostanie wystawiony w momencie zaimportowania elektron" +
    "icznej faktury do Subiekta GT";
            this.frmToolTipTypDok.ToolTipController = this.frmToolTip;
            this.frmToolTipTypDok.Click += new System.EventHandler(this.frmToolTipTypDok_Click);
            // 
            // groupControl6
            // 
            this.groupControl6.Controls.Add(this.frmToolTipSkutek);
            this.groupControl6.Controls.Add(this.frintSkutek);
            this.groupControl6.Controls.Add(this.labelControl8);
            this.groupControl6.Location = new System.Drawing.Point(3, 195);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.Size = new System.Drawing.Size(379, 60);
            this.groupControl6.TabIndex = 2;
            this.groupControl6.Text = "Dokument PZ";
            // 
            // frmToolTipSkutek
            // 
            this.frmToolTipSkutek.Cursor = System.Windows.Forms.Cursors.Help;
            this.frmToolTipSkutek.EditValue = ((object)(resources.GetObject("frmToolTipSkutek.EditValue")));
            this.frmToolTipSkutek.Location = new System.Drawing.Point(347, -1);
            this.frmToolTipSkutek.Name = "frmToolTipSkutek";
            this.frmToolTipSkutek.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frmToolTipSkutek.Properties.Appearance.Options.UseBackColor = true;
            this.frmToolTipSkutek.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmToolTipSkutek.Size = new System.Drawing.Size(26, 23);
            this.frmToolTipSkutek.TabIndex = 8;
            this.frmToolTipSkutek.ToolTip = resources.GetString("frmToolTipSkutek.ToolTip");
            this.frmToolTipSkutek.ToolTipController = this.frmToolTip;
            this.frmToolTipSkutek.EditValueChanged += new System.EventHandler(this.frmToolTipSkutek_EditValueChanged);
            this.frmToolTipSkutek.Click += new System.EventHandler(this.frmToolTipSkutek_Click);
            // 
            // frintSkutek
            // 
            this.frintSkutek.Location = new System.Drawing.Point(172, 30);
            this.frintSkutek.Name = "frintSkutek";
            this.frintSkutek.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.frintSkutek.Properties.Items.AddRange(new object[] {
            "Wywołany skutek magazynowy",
            "Odłożony skutek magazynowy",
            "Wycofany skutek magazynowy"});
            this.frintSkutek.Size = new System.Drawing.Size(201, 20);
            this.frintSkutek.TabIndex = 3;
            this.frintSkutek.EditValueChanged += new System.EventHandler(this.frintSkutek_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(20, 33);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(56, 13);
            this.labelControl8.TabIndex = 1;
            this.labelControl8.Text = "Typ skutku:";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.frmToolTipMiejsceDostawy);
            this.groupControl2.Controls.Add(this.frtxtGLNMiejscaDostawy);
            this.groupControl2.Controls.Add(this.labelControl3);
            this.groupControl2.Location = new System.Drawing.Point(3, 129);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(379, 60);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Miejsce dostawy";
            // 
            // frmToolTipMiejsceDostawy
            // 
            this.frmToolTipMiejsceDostawy.Cursor = System.Windows.Forms.Cursors.Help;
            this.frmToolTipMiejsceDostawy.EditValue = ((object)(resources.GetObject("frmToolTipMiejsceDostawy.EditValue")));
            this.frmToolTipMiejsceDostawy.Location = new System.Drawing.Point(347, -1);
            this.frmToolTipMiejsceDostawy.Name = "frmToolTipMiejsceDostawy";
            this.frmToolTipMiejsceDostawy.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frmToolTipMiejsceDostawy.Properties.Appearance.Options.UseBackColor = true;
            this.frmToolTipMiejsceDostawy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmToolTipMiejsceDostawy.Size = new System.Drawing.Size(26, 23);
            this.frmToolTipMiejsceDostawy.TabIndex = 9;
            this.frmToolTipMiejsceDostawy.ToolTip = "Określa numer GLN jaki zostanie umieszczony w miejscu dostawy eksportowanego zamó" +
    "wienia";
            this.frmToolTipMiejsceDostawy.ToolTipController = this.frmToolTip;
            this.frmToolTipMiejsceDostawy.Click += new System.EventHandler(this.frmToolTipMiejsceDostawy_Click);
            // 
            // frtxtGLNMiejscaDostawy
            // 
            this.frtxtGLNMiejscaDostawy.Location = new System.Drawing.Point(172, 30);
            this.frtxtGLNMiejscaDostawy.Name = "frtxtGLNMiejscaDostawy";
            this.frtxtGLNMiejscaDostawy.Size = new System.Drawing.Size(201, 20);
            this.frtxtGLNMiejscaDostawy.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(20, 33);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(105, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "GLN miejsca dostawy:";
            // 
            // groupControl11
            // 
            this.groupControl11.Controls.Add(this.frmToolTopKatalogi);
            this.groupControl11.Controls.Add(this.frtxtKatalogFakturaZapim);
            this.groupControl11.Controls.Add(this.labelControl7);
            this.groupControl11.Controls.Add(this.frtxtKatalogFaktura);
            this.groupControl11.Controls.Add(this.frtxtKatalogZamowienie);
            this.groupControl11.Controls.Add(this.labelControl6);
            this.groupControl11.Controls.Add(this.labelControl5);
            this.groupControl11.Location = new System.Drawing.Point(3, 3);
            this.groupControl11.Name = "groupControl11";
            this.groupControl11.Size = new System.Drawing.Size(379, 120);
            this.groupControl11.TabIndex = 0;
            this.groupControl11.Text = "Katalogi";
            // 
            // frmToolTopKatalogi
            // 
            this.frmToolTopKatalogi.Cursor = System.Windows.Forms.Cursors.Help;
            this.frmToolTopKatalogi.EditValue = ((object)(resources.GetObject("frmToolTopKatalogi.EditValue")));
            this.frmToolTopKatalogi.Location = new System.Drawing.Point(347, -1);
            this.frmToolTopKatalogi.Name = "frmToolTopKatalogi";
            this.frmToolTopKatalogi.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frmToolTopKatalogi.Properties.Appearance.Options.UseBackColor = true;
            this.frmToolTopKatalogi.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmToolTopKatalogi.Size = new System.Drawing.Size(26, 23);
            this.frmToolTopKatalogi.TabIndex = 10;
            this.frmToolTopKatalogi.ToolTip = "Określa katalogi z jakich są pobierane lub do jakich są zapisywane pliki";
            this.frmToolTopKatalogi.ToolTipController = this.frmToolTip;
            this.frmToolTopKatalogi.Click += new System.EventHandler(this.frmToolTopKatalogi_Click);
            // 
            // frtxtKatalogFakturaZapim
            // 
            this.frtxtKatalogFakturaZapim.AllowDrop = true;
            this.frtxtKatalogFakturaZapim.Location = new System.Drawing.Point(172, 90);
            this.frtxtKatalogFakturaZapim.Name = "frtxtKatalogFakturaZapim";
            this.frtxtKatalogFakturaZapim.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.frtxtKatalogFakturaZapim.Size = new System.Drawing.Size(201, 20);
            this.frtxtKatalogFakturaZapim.TabIndex = 5;
            this.frtxtKatalogFakturaZapim.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.frtxtKatalogFakturaZapim_ButtonClick);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(20, 93);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(144, 13);
            this.labelControl7.TabIndex = 4;
            this.labelControl7.Text = "Katalog z fakturami zaimport.:";
            // 
            // frtxtKatalogFaktura
            // 
            this.frtxtKatalogFaktura.AllowDrop = true;
            this.frtxtKatalogFaktura.Location = new System.Drawing.Point(172, 60);
            this.frtxtKatalogFaktura.Name = "frtxtKatalogFaktura";
            this.frtxtKatalogFaktura.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.frtxtKatalogFaktura.Size = new System.Drawing.Size(201, 20);
            this.frtxtKatalogFaktura.TabIndex = 3;
            this.frtxtKatalogFaktura.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.frtxtKatalogFaktura_ButtonClick);
            // 
            // frtxtKatalogZamowienie
            // 
            this.frtxtKatalogZamowienie.Location = new System.Drawing.Point(172, 30);
            this.frtxtKatalogZamowienie.Name = "frtxtKatalogZamowienie";
            this.frtxtKatalogZamowienie.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.frtxtKatalogZamowienie.Size = new System.Drawing.Size(201, 20);
            this.frtxtKatalogZamowienie.TabIndex = 1;
            this.frtxtKatalogZamowienie.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.frtxtKatalogZamowienie_ButtonClick);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(20, 63);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(96, 13);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "Katalog z fakturami:";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(20, 33);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(116, 13);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "Katalog z zamówieniami:";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.frintNaZamowieniuUmiesc);
            this.groupControl3.Controls.Add(this.labelControl4);
            this.groupControl3.Location = new System.Drawing.Point(289, 4);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(354, 54);
            this.groupControl3.TabIndex = 3;
            this.groupControl3.Text = "Zamówienie";
            this.groupControl3.Visible = false;
            // 
            // frintNaZamowieniuUmiesc
            // 
            this.frintNaZamowieniuUmiesc.Location = new System.Drawing.Point(175, 23);
            this.frintNaZamowieniuUmiesc.Name = "frintNaZamowieniuUmiesc";
            this.frintNaZamowieniuUmiesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.frintNaZamowieniuUmiesc.Properties.Items.AddRange(new object[] {
            "Cenę netto",
            "Rabat"});
            this.frintNaZamowieniuUmiesc.Size = new System.Drawing.Size(201, 20);
            this.frintNaZamowieniuUmiesc.TabIndex = 3;
            //
            // labelControl4
            //
            this.labelControl4.Location = new System.Drawing.Point(8, 23);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(117, 13);
            this.labelControl4.TabIndex = 1;
            this.labelControl4.Text = "Na zamówieniu umieścić:";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(4, 4);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage0;
            this.xtraTabControl1.Size = new System.Drawing.Size(392, 548);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage0,
            this.xtraTabPage1,
            this.xtraTabPage4});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.groupControl9);
            this.xtraTabPage1.Controls.Add(this.groupControl5);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(387, 523);
            this.xtraTabPage1.Text = "FTP";
            // 
            // groupControl9
            // 
            this.groupControl9.Controls.Add(this.frmToolTipPliki);
            this.groupControl9.Controls.Add(this.frbitUsunPoEksporcie);
            this.groupControl9.Controls.Add(this.frbitUsunPoImporcie);
            this.groupControl9.Controls.Add(this.labelControl15);
            this.groupControl9.Controls.Add(this.labelControl14);
            this.groupControl9.Location = new System.Drawing.Point(3, 189);
            this.groupControl9.Name = "groupControl9";
            this.groupControl9.Size = new System.Drawing.Size(379, 90);
            this.groupControl9.TabIndex = 1;
            this.groupControl9.Text = "Pliki";
            // 
            // frmToolTipPliki
            // 
            this.frmToolTipPliki.Cursor = System.Windows.Forms.Cursors.Help;
            this.frmToolTipPliki.EditValue = ((object)(resources.GetObject("frmToolTipPliki.EditValue")));
            this.frmToolTipPliki.Location = new System.Drawing.Point(348, -1);
            this.frmToolTipPliki.Name = "frmToolTipPliki";
            this.frmToolTipPliki.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frmToolTipPliki.Properties.Appearance.Options.UseBackColor = true;
            this.frmToolTipPliki.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmToolTipPliki.Size = new System.Drawing.Size(25, 22);
            this.frmToolTipPliki.TabIndex = 12;
            this.frmToolTipPliki.ToolTip = "Czy pliki podczas importu/eksportu mają zostać skasowane z serwera FTP";
            this.frmToolTipPliki.ToolTipController = this.frmToolTip;
            this.frmToolTipPliki.Click += new System.EventHandler(this.frmToolTipPliki_Click);
            // 
            // frbitUsunPoEksporcie
            // 
            this.frbitUsunPoEksporcie.EditValue = false;
            this.frbitUsunPoEksporcie.Location = new System.Drawing.Point(172, 60);
            this.frbitUsunPoEksporcie.Name = "frbitUsunPoEksporcie";
            this.frbitUsunPoEksporcie.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frbitUsunPoEksporcie.Properties.Appearance.Options.UseBackColor = true;
            this.frbitUsunPoEksporcie.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frbitUsunPoEksporcie.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Nie"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Tak")});
            this.frbitUsunPoEksporcie.Size = new System.Drawing.Size(100, 23);
            this.frbitUsunPoEksporcie.TabIndex = 3;
            // 
            // frbitUsunPoImporcie
            // 
            this.frbitUsunPoImporcie.EditValue = false;
            this.frbitUsunPoImporcie.Location = new System.Drawing.Point(172, 30);
            this.frbitUsunPoImporcie.Name = "frbitUsunPoImporcie";
            this.frbitUsunPoImporcie.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frbitUsunPoImporcie.Properties.Appearance.Options.UseBackColor = true;
            this.frbitUsunPoImporcie.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frbitUsunPoImporcie.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Nie"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Tak")});
            this.frbitUsunPoImporcie.Size = new System.Drawing.Size(100, 23);
            this.frbitUsunPoImporcie.TabIndex = 1;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(20, 64);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(111, 13);
            this.labelControl15.TabIndex = 2;
            this.labelControl15.Text = "Usuń pliki po eksporcie:";
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(20, 35);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(105, 13);
            this.labelControl14.TabIndex = 0;
            this.labelControl14.Text = "Usuń pliki po imporcie:";
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.frmToolTipFTP);
            this.groupControl5.Controls.Add(this.frtxtAdresFtp);
            this.groupControl5.Controls.Add(this.labelControl13);
            this.groupControl5.Controls.Add(this.labelControl11);
            this.groupControl5.Controls.Add(this.labelControl12);
            this.groupControl5.Controls.Add(this.frtxtFtpHaslo);
            this.groupControl5.Controls.Add(this.frtxtFtpLogin);
            this.groupControl5.Controls.Add(this.labelControl10);
            this.groupControl5.Controls.Add(this.labelControl9);
            this.groupControl5.Controls.Add(this.frtxtFtpKatalogZamowienie);
            this.groupControl5.Controls.Add(this.frtxtFtpKatalogFaktura);
            this.groupControl5.Location = new System.Drawing.Point(3, 3);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(379, 180);
            this.groupControl5.TabIndex = 0;
            this.groupControl5.Text = "Dane ftp";
            // 
            // frmToolTipFTP
            // 
            this.frmToolTipFTP.Cursor = System.Windows.Forms.Cursors.Help;
            this.frmToolTipFTP.EditValue = ((object)(resources.GetObject("frmToolTipFTP.EditValue")));
            this.frmToolTipFTP.Location = new System.Drawing.Point(348, -1);
            this.frmToolTipFTP.Name = "frmToolTipFTP";
            this.frmToolTipFTP.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.frmToolTipFTP.Properties.Appearance.Options.UseBackColor = true;
            this.frmToolTipFTP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.frmToolTipFTP.Size = new System.Drawing.Size(25, 22);
            this.frmToolTipFTP.TabIndex = 11;
            this.frmToolTipFTP.ToolTip = "Jeżeli komunikacja odbywa się przez serwer FTP tutaj należy podać parametry połąc" +
    "zenia oraz katalogi na serwerze FTP";
            this.frmToolTipFTP.ToolTipController = this.frmToolTip;
            this.frmToolTipFTP.Click += new System.EventHandler(this.frmToolTipFTP_Click);
            // 
            // frtxtAdresFtp
            // 
            this.frtxtAdresFtp.Location = new System.Drawing.Point(172, 30);
            this.frtxtAdresFtp.Name = "frtxtAdresFtp";
            this.frtxtAdresFtp.Size = new System.Drawing.Size(201, 20);
            this.frtxtAdresFtp.TabIndex = 1;
            this.frtxtAdresFtp.Leave += new System.EventHandler(this.frtxtAdresFtp_Leave);
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(20, 33);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(32, 13);
            this.labelControl13.TabIndex = 0;
            this.labelControl13.Text = "Adres:";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(20, 153);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(96, 13);
            this.labelControl11.TabIndex = 8;
            this.labelControl11.Text = "Katalog z fakturami:";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(20, 123);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(116, 13);
            this.labelControl12.TabIndex = 6;
            this.labelControl12.Text = "Katalog z zamówieniami:";
            // 
            // frtxtFtpHaslo
            // 
            this.frtxtFtpHaslo.Location = new System.Drawing.Point(172, 90);
            this.frtxtFtpHaslo.Name = "frtxtFtpHaslo";
            this.frtxtFtpHaslo.Properties.PasswordChar = '*';
            this.frtxtFtpHaslo.Size = new System.Drawing.Size(201, 20);
            this.frtxtFtpHaslo.TabIndex = 5;
            // 
            // frtxtFtpLogin
            // 
            this.frtxtFtpLogin.Location = new System.Drawing.Point(172, 60);
            this.frtxtFtpLogin.Name = "frtxtFtpLogin";
            this.frtxtFtpLogin.Size = new System.Drawing.Size(201, 20);
            this.frtxtFtpLogin.TabIndex = 3;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(20, 93);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(31, 13);
            this.labelControl10.TabIndex = 4;
            this.labelControl10.Text = "Hasło:";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(20, 63);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(29, 13);
            this.labelControl9.TabIndex = 2;
            this.labelControl9.Text = "Login:";
            // 
            // frtxtFtpKatalogZamowienie
            // 
            this.frtxtFtpKatalogZamowienie.Location = new System.Drawing.Point(172, 120);
            this.frtxtFtpKatalogZamowienie.Name = "frtxtFtpKatalogZamowienie";
            this.frtxtFtpKatalogZamowienie.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.frtxtFtpKatalogZamowienie.Size = new System.Drawing.Size(201, 20);
            this.frtxtFtpKatalogZamowienie.TabIndex = 7;
            this.frtxtFtpKatalogZamowienie.TabStop = false;
            this.frtxtFtpKatalogZamowienie.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.frtxtFtpKatalogZamowienie_ButtonClick);
            // 
            // frtxtFtpKatalogFaktura
            // 
            this.frtxtFtpKatalogFaktura.Location = new System.Drawing.Point(172, 150);
            this.frtxtFtpKatalogFaktura.Name = "frtxtFtpKatalogFaktura";
            this.frtxtFtpKatalogFaktura.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.frtxtFtpKatalogFaktura.Size = new System.Drawing.Size(201, 20);
            this.frtxtFtpKatalogFaktura.TabIndex = 9;
            this.frtxtFtpKatalogFaktura.TabStop = false;
            this.frtxtFtpKatalogFaktura.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.frtxtFtpKatalogFaktura_ButtonClick);
            // 
            // Frm_Ustawienia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 586);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnWyjdz);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.btnZapisz);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Ustawienia";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia";
            this.Load += new System.EventHandler(this.Frm_Ustawienia_Load);
            ((System.ComponentModel.ISupportInitialize)(this.epvError)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.xtraTabPage0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl12)).EndInit();
            this.groupControl12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipDok.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbgTypKon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl10)).EndInit();
            this.groupControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipDodatkoweKody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitSzukajPoDodatkowychKodachKreskowych.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
            this.groupControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipImportZBledem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitBlednyTowar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbgTypDok.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipTypDok.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            this.groupControl6.ResumeLayout(false);
            this.groupControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipSkutek.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frintSkutek.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipMiejsceDostawy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtGLNMiejscaDostawy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl11)).EndInit();
            this.groupControl11.ResumeLayout(false);
            this.groupControl11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTopKatalogi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtKatalogFakturaZapim.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtKatalogFaktura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtKatalogZamowienie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frintNaZamowieniuUmiesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
            this.groupControl9.ResumeLayout(false);
            this.groupControl9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipPliki.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitUsunPoEksporcie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frbitUsunPoImporcie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            this.groupControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmToolTipFTP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtAdresFtp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtFtpHaslo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtFtpLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtFtpKatalogZamowienie.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frtxtFtpKatalogFaktura.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        //==========================================================================
        //                 ******** Metody i funkcje ********
        //==========================================================================
        #region Metody i funkcje
        public Frm_Ustawienia()
        {
            InitializeComponent();

            // The parameter store is created and filled here, before the Load event, so Load only
            // reads from memory.
            vrcParametr = new Cl_Parametr();
            vrgLicencja = new Cl_Licencja3(Cl_Wspolna.vrsProgramNazwaLicencja);

            vrcParametr.Zaladuj();
        }

        private void Frm_Ustawienia_Load(object sender, EventArgs e)
        {
            // Raised before any editor is filled and lowered at the end, even when loading throws,
            // because the catch does not return.
            vrcTrwaProces = true;

            Cl_Parametr vrlParametr;

            try
            {
                // Each key is optional. When Pobierz returns null, the editor keeps its designer
                // default. For example, both delete-after radio groups start at false ("Nie").
                if ((vrlParametr = this.vrcParametr.Pobierz("KZ")) != null)
                {
                    frtxtKatalogZamowienie.Text = vrlParametr.Wartosc.ToString();
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("KF")) != null)
                {
                    frtxtKatalogFaktura.Text = vrlParametr.Wartosc.ToString();
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("KFZ")) != null)
                {
                    frtxtKatalogFakturaZapim.Text = vrlParametr.Wartosc.ToString();
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("GLND")) != null)
                {
                    frtxtGLNMiejscaDostawy.Text = vrlParametr.Wartosc.ToString();
                }
                // Three cases: a missing key selects item 0, a stored empty string gives -1 (no
                // selection, which Kontrola later flags), and a stored "1" selects the second item
                // without the prompt, because vrcTrwaProces is set.
                if ((vrlParametr = this.vrcParametr.Pobierz("SKUTEK")) != null)
                {
                    if (vrlParametr.Wartosc.ToString() != "")
                    {
                        frintSkutek.SelectedIndex = Convert.ToInt32(vrlParametr.Wartosc.ToString());
                    }
                    else
                    {
                        frintSkutek.SelectedIndex = -1;
                    }
                }
                else
                {
                    frintSkutek.SelectedIndex = 0;
                }
                // The stored number is used directly as the radio index, so 0 selects "FZ" and 1
                // selects "PZv". Text that is not a number throws, and the catch then skips every
                // key after this one.
                if ((vrlParametr = this.vrcParametr.Pobierz("DokTyp")) != null)
                {
                    rbgTypDok.SelectedIndex = Convert.ToInt32(vrlParametr.Wartosc.ToString());
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("TypKon")) != null)
                {
                    rbgTypKon.SelectedIndex = Convert.ToInt32(vrlParametr.Wartosc.ToString());
                }
                // Convert.ToBoolean accepts only "True" or "False", in any letter case. Other text
                // throws into the catch below.
                if ((vrlParametr = this.vrcParametr.Pobierz("BladTow")) != null)
                {
                    frbitBlednyTowar.Checked = Convert.ToBoolean(vrlParametr.Wartosc.ToString());
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("LOG")) != null)
                {
                    frtxtFtpLogin.Text = vrlParametr.Wartosc.ToString();
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("HAS")) != null)
                {
                    // The password is loaded as plain text into an editor that masks it with '*'.
                    frtxtFtpHaslo.Text = vrlParametr.Wartosc.ToString();
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("FTKF")) != null)
                {
                    frtxtFtpKatalogFaktura.Text = vrlParametr.Wartosc.ToString();
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("FTKZ")) != null)
                {
                    frtxtFtpKatalogZamowienie.Text = vrlParametr.Wartosc.ToString();
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("ADFT")) != null)
                {
                    frtxtAdresFtp.Text = vrlParametr.Wartosc.ToString();
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("EPU")) != null)
                {
                    frbitUsunPoEksporcie.EditValue = Convert.ToBoolean(vrlParametr.Wartosc.ToString());
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("IPU")) != null)
                {
                    frbitUsunPoImporcie.EditValue = Convert.ToBoolean(vrlParametr.Wartosc.ToString());
                }
                if ((vrlParametr = this.vrcParametr.Pobierz("DodKK")) != null)
                {
                    frbitSzukajPoDodatkowychKodachKreskowych.Checked = Convert.ToBoolean(vrlParametr.Wartosc.ToString());
                }

                // The license labels are filled only when Weryfikacja returns 0. For any other
                // result they stay empty.
                if (vrgLicencja.Weryfikacja() == 0)
                {
                    lblFirma.Text = vrgLicencja.NazwaFirmy;
                    lblNIP.Text = vrgLicencja.NIP;
                }
            }
            catch (Exception exc)
            {
                // Shows only the message. The editors filled before the failing key keep their
                // values.
                Cl_Wspolna.Blad(exc.Message);
            }

            vrcTrwaProces = false;
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation runs before saving, so a form with empty required fields never
                // reaches Zapisz or the restart question. A failed save has shown its error and
                // leaves the dialog open.
                if (Kontrola() == true && Zapisz() == true)
                {
                    // Yes restarts the application so the new settings take effect. No sets
                    // DialogResult OK, which closes the modal dialog.
                    if (Cl_Wspolna.Pytanie("Ustawienia programu pomyślnie zapisano. Należy ponownie uruchomić program. Czy zrobić to teraz?") == true)
                    { Application.Restart(); }
                    else
                    { 
                        DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception exc)
            {
                Cl_Wspolna.Blad(exc.Message);
            }
        }

        /// <summary>
        /// Returns true only when every required field on the settings tab is filled. Errors from
        /// an earlier pass are cleared first, so HasErrors reflects this pass alone.
        /// </summary>
        private Boolean Kontrola()
        {            
            if (epvError.HasErrors)
            {
                epvError.ClearErrors();
            }

            // The checks do not stop at the first empty field, so every missing field gets its own
            // marker before the single message. FTP fields are not required here.
            if (frtxtKatalogFaktura.Text == "" || frtxtKatalogFaktura.Text == null) { epvError.SetError(frtxtKatalogFaktura, "Podaj Katalog."); }
            if (frtxtKatalogFakturaZapim.Text == "" || frtxtKatalogFakturaZapim.Text == null) { epvError.SetError(frtxtKatalogFakturaZapim, "Podaj Katalog."); }
            if (frtxtKatalogZamowienie.Text == "" || frtxtKatalogZamowienie.Text == null) { epvError.SetError(frtxtKatalogZamowienie, "Podaj Katalog."); }
            if (frtxtGLNMiejscaDostawy.Text == "" || frtxtGLNMiejscaDostawy.Text == null) { epvError.SetError(frtxtGLNMiejscaDostawy, "Podaj GLN miejsca dostawy."); }
            // Catches the -1 selection that Load sets for an empty stored SKUTEK value.
            if (frintSkutek.EditValue == null || frintSkutek.SelectedIndex == -1) { epvError.SetError(frintSkutek, "Wybierz jedną z opcji."); }

            if (epvError.HasErrors)
            {
                Cl_Wspolna.Blad("Popraw odpowiednie pola!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true once every parameter is saved, false when the check refuses the input or an
        /// update throws.
        /// </summary>
        private Boolean Zapisz()
        {
            try
            {
                // Zapisz repeats the check itself, so calling it directly still refuses empty
                // required fields.
                if (this.Kontrola() == true)
                {
                    // Each key's existing description is read back and passed unchanged, so only
                    // the value changes. If any update throws, the keys written before it stay
                    // updated and Zapisz returns false.
                    vrcParametr.Aktualizuj("KF", frtxtKatalogFaktura.Text, vrcParametr.Pobierz("KF").Opis, true);
                    vrcParametr.Aktualizuj("KFZ", frtxtKatalogFakturaZapim.Text, vrcParametr.Pobierz("KFZ").Opis, true);
                    vrcParametr.Aktualizuj("KZ", frtxtKatalogZamowienie.Text, vrcParametr.Pobierz("KZ").Opis, true);
                    vrcParametr.Aktualizuj("GLND", frtxtGLNMiejscaDostawy.Text, vrcParametr.Pobierz("GLND").Opis, true);
                    vrcParametr.Aktualizuj("BladTow", frbitBlednyTowar.Checked, vrcParametr.Pobierz("BladTow").Opis, true);
                    vrcParametr.Aktualizuj("ADFT", frtxtAdresFtp.Text, vrcParametr.Pobierz("ADFT").Opis, true);
                    vrcParametr.Aktualizuj("LOG", frtxtFtpLogin.Text, vrcParametr.Pobierz("LOG").Opis, true);
                    vrcParametr.Aktualizuj("HAS", frtxtFtpHaslo.Text, vrcParametr.Pobierz("HAS").Opis, true);
                    vrcParametr.Aktualizuj("FTKF", frtxtFtpKatalogFaktura.Text, vrcParametr.Pobierz("FTKF").Opis, true);
                    vrcParametr.Aktualizuj("FTKZ", frtxtFtpKatalogZamowienie.Text, vrcParametr.Pobierz("FTKZ").Opis, true);

                    // Selected indices are stored as numbers, which Load turns back into indices
                    // with Convert.ToInt32.
                    vrcParametr.Aktualizuj("SKUTEK", frintSkutek.SelectedIndex, vrcParametr.Pobierz("SKUTEK").Opis, true);
                    vrcParametr.Aktualizuj("DokTyp", rbgTypDok.SelectedIndex, vrcParametr.Pobierz("DokTyp").Opis, true);
                    vrcParametr.Aktualizuj("TypKon", rbgTypKon.SelectedIndex, vrcParametr.Pobierz("TypKon").Opis, true);

                    // The radio groups' EditValue is the bool of the chosen item (false for "Nie",
                    // true for "Tak"), matching Load's Convert.ToBoolean.
                    vrcParametr.Aktualizuj("EPU", frbitUsunPoEksporcie.EditValue, vrcParametr.Pobierz("EPU").Opis, true);
                    vrcParametr.Aktualizuj("IPU", frbitUsunPoImporcie.EditValue, vrcParametr.Pobierz("IPU").Opis, true);
                    
                    // Saved through EditValue, while Load sets Checked. Both refer to the same
                    // check state.
                    vrcParametr.Aktualizuj("DodKK", frbitSzukajPoDodatkowychKodachKreskowych.EditValue, vrcParametr.Pobierz("DodKK").Opis, true);
                    return true;
                }
            }
            catch (Exception exc)
            {
                Cl_Wspolna.Blad(exc.Message);
            }

            return false;
        }

        /// <summary>
        /// Requires host, login and password before any FTP browsing. Returns false and shows one
        /// message when any of them is empty.
        /// </summary>
        private Boolean KontrolaFtp()
        {
            try
            {
                if (epvError.HasErrors)
                {
                    epvError.ClearErrors();
                }

                if (string.IsNullOrEmpty(frtxtAdresFtp.Text)) { epvError.SetError(frtxtAdresFtp, "Podaj adres hosta."); }
                if (string.IsNullOrEmpty(frtxtFtpLogin.Text)) { epvError.SetError(frtxtFtpLogin, "Podaj login."); }
                if (string.IsNullOrEmpty(frtxtFtpHaslo.Text)) { epvError.SetError(frtxtFtpHaslo, "Podaj hasło."); }

                if (epvError.HasErrors)
                {
                    Cl_Wspolna.Blad("Podaj dane do ftp!");
                    return false;
                }

                return true;
            }
            catch (Exception exc)
            {
                Cl_Wspolna.Blad(exc.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns the path picked in the FTP dialog, or null when the FTP check fails or the
        /// dialog is not confirmed with OK. The starting folder comes from the current field value
        /// when it lies under the host address.
        /// </summary>
        private string WybierzKatalog(string vrpSciezka)
        {    
            if (KontrolaFtp() == true)
            { 
                Frm_FtpDialog FtpDialog = new Frm_FtpDialog();

                if (string.IsNullOrEmpty(vrpSciezka))
                {
                    FtpDialog.Adres = frtxtAdresFtp.Text.Trim();
                }
                else
                { 
                    if (vrpSciezka.StartsWith("ftp://"))
                    {
                        vrpSciezka = vrpSciezka.Remove(0, 6);    
                    }
                    if (vrpSciezka.StartsWith(frtxtAdresFtp.Text.Trim()))
                    {
                        FtpDialog.Adres = vrpSciezka;
                    }
                    else
                    {
                        FtpDialog.Adres = frtxtAdresFtp.Text.Trim();
                    }
                }
                FtpDialog.Host = frtxtAdresFtp.Text;
                FtpDialog.Login = frtxtFtpLogin.Text;
                FtpDialog.Haslo = frtxtFtpHaslo.Text;

                // The dialog is disposed when this block ends, after Sciezka has been read.
                using (FtpDialog)
                {
                    if (FtpDialog.ShowDialog() == DialogResult.OK)
                    {
                        return FtpDialog.Sciezka;
                    }
                }
            }

            return null;
        }
        #endregion

        //==========================================================================
        //                 ******** Metody zdarzeniowe ********
        //==========================================================================
        #region Metody zdarzeniowe

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Closes the modal dialog without writing anything to the parameter store.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Cancelling the folder dialog leaves the field unchanged.
        /// </summary>
        private void frtxtKatalogZamowienie_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                frtxtKatalogZamowienie.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void frtxtKatalogFaktura_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                frtxtKatalogFaktura.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void btnWczytajLicencje_Click(object sender, EventArgs e)
        {
            if (Cl_Wspolna.Pytanie("Czy na pewno wczytać nowy plik licencji?") == true)
            {
                // After a new license is loaded, the company and NIP labels keep the values shown
                // at Load until the form is opened again.
                vrgLicencja.ZmienPlikLicencji(true, true);
            }
        }

        private void btnWybierzBaze_Click(object sender, EventArgs e)
        {
            if (Cl_Wspolna.Pytanie("Czy na pewno przejść do zmiany bazy danych?") == true)
            {
                // WybierzBaze runs only after the user confirms.
                WybierzBaze();
            }
        }

        private void WybierzBaze()
        {
            // Hands the start setting to Cl_Wspolna.WybierzPodmiot. Nothing on this form is
            // changed afterwards.
            Cl_Wspolna.WybierzPodmiot(Settings.Default.Start, true, InsertSystem.Subiekt);
        }

        private void btnPolecenieWykonaj_Click(object sender, EventArgs e)
        {
            try
            {
                if (Cl_Wspolna.Pytanie("Na pewno wykonać polecenie?") == true)
                {
                    // Only files matching *.sql are offered. Cancelling the file dialog runs
                    // nothing.
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.Filter = "Plik SQL|*.sql";

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        using (StreamReader streamReader = new StreamReader(openFileDialog.FileName))
                        {
                            // The whole file is sent as one text command on the connection string
                            // from Settings. Any read or execution error goes to the catch below.
                            Cl_Polecenie cl_Polecenie = new Cl_Polecenie(Settings.Default.ConnectionString);
                            cl_Polecenie.Wykonaj(streamReader.ReadToEnd(), System.Data.CommandType.Text, true);

                            streamReader.Close();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Cl_Wspolna.Blad(exc.Message);
            }
        }

        private void frtxtKatalogFakturaZapim_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                    // Same pattern as the other local folder fields: the value changes only on OK.
                    frtxtKatalogFakturaZapim.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void frtxtFtpKatalogZamowienie_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // A null result, from a failed FTP check or a cancelled dialog, leaves the field as it
            // was.
            string vrlKatalog = WybierzKatalog(frtxtFtpKatalogZamowienie.Text);
            if (vrlKatalog != null)
            {
                frtxtFtpKatalogZamowienie.Text = vrlKatalog;
            }
        }

        private void frtxtFtpKatalogFaktura_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Same flow as the order-folder field, applied to the invoice folder on the FTP
            // server.
            string vrlKatalog = WybierzKatalog(frtxtFtpKatalogFaktura.Text);
            if (vrlKatalog != null)
            {
                frtxtFtpKatalogFaktura.Text = vrlKatalog;
            }
        }

        private void frtxtAdresFtp_Leave(object sender, EventArgs e)
        {
            if (frtxtAdresFtp.Text.StartsWith("ftp://"))
            {
                frtxtAdresFtp.Text = frtxtAdresFtp.Text.Remove(0, 6);    
            }
        }

        private void frintSkutek_EditValueChanged(object sender, EventArgs e)
        {
            // Prompts only for changes made by the user, not for those made during Load.
            if (!vrcTrwaProces)
            {
                // Choosing the second item and answering no resets the selection to 0. That fires
                // this handler again, but index 0 does not prompt.
                if (frintSkutek.SelectedIndex == 1 && Cl_Wspolna.Pytanie("Aby odkładać skutki magazynowe należy posiadać Niebieski Plus dla Subiekta GT. Brak takiego dodatku może spowodować błędy podczac importu. Czy kontynuować?") == false)
                {
                    frintSkutek.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Clicking a help icon shows its own ToolTip text at a fixed spot through the shared
        /// controller. The cast means this handler only works when attached to a PictureEdit.
        /// </summary>
        private void frmToolTipDok_Click(object sender, EventArgs e)
        {
            frmToolTip.ShowHint(((DevExpress.XtraEditors.PictureEdit)sender).ToolTip, ((DevExpress.XtraEditors.PictureEdit)sender), ToolTipLocation.Fixed);
        }

        private void frmToolTipSkutek_Click(object sender, EventArgs e)
        {
            // Same click-to-show pattern, for the stock-effect help icon.
            frmToolTip.ShowHint(((DevExpress.XtraEditors.PictureEdit)sender).ToolTip, ((DevExpress.XtraEditors.PictureEdit)sender), ToolTipLocation.Fixed);
        }

        private void frmToolTipImportZBledem_Click(object sender, EventArgs e)
        {
            // Same pattern, for the help icon about importing with faulty items.
            frmToolTip.ShowHint(((DevExpress.XtraEditors.PictureEdit)sender).ToolTip, ((DevExpress.XtraEditors.PictureEdit)sender), ToolTipLocation.Fixed);
        }

        private void frmToolTipMiejsceDostawy_Click(object sender, EventArgs e)
        {
            // Same pattern, for the delivery-location help icon.
            frmToolTip.ShowHint(((DevExpress.XtraEditors.PictureEdit)sender).ToolTip, ((DevExpress.XtraEditors.PictureEdit)sender), ToolTipLocation.Fixed);
        }

        private void frmToolTipDodatkoweKody_Click(object sender, EventArgs e)
        {
            // Same pattern, for the extra-barcodes help icon.
            frmToolTip.ShowHint(((DevExpress.XtraEditors.PictureEdit)sender).ToolTip, ((DevExpress.XtraEditors.PictureEdit)sender), ToolTipLocation.Fixed);
        }

        private void frmToolTopKatalogi_Click(object sender, EventArgs e)
        {
            // Same pattern, for the folders help icon.
            frmToolTip.ShowHint(((DevExpress.XtraEditors.PictureEdit)sender).ToolTip, ((DevExpress.XtraEditors.PictureEdit)sender), ToolTipLocation.Fixed);
        }

        private void frmToolTipFTP_Click(object sender, EventArgs e)
        {
            // Same pattern, for the FTP connection help icon.
            frmToolTip.ShowHint(((DevExpress.XtraEditors.PictureEdit)sender).ToolTip, ((DevExpress.XtraEditors.PictureEdit)sender), ToolTipLocation.Fixed);
        }

        private void frmToolTipPliki_Click(object sender, EventArgs e)
        {
            // Same pattern, for the file-deletion help icon.
            frmToolTip.ShowHint(((DevExpress.XtraEditors.PictureEdit)sender).ToolTip, ((DevExpress.XtraEditors.PictureEdit)sender), ToolTipLocation.Fixed);
        }

        private void frmToolTipSkutek_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void frmToolTipTypDok_Click(object sender, EventArgs e)
        {
            // Same pattern, for the document-type help icon.
            frmToolTip.ShowHint(((DevExpress.XtraEditors.PictureEdit)sender).ToolTip, ((DevExpress.XtraEditors.PictureEdit)sender), ToolTipLocation.Fixed);
        }
        #endregion
    }
}
