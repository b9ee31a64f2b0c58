namespace KomunikacjaZEDI.Zamowienia {
    partial class UC_Zamowienie {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana przez projektanta. Nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Zamowienie));
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonItem17 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.frmToolBoxTop = new DevExpress.XtraBars.Bar();
            this.ttbEksportuj = new DevExpress.XtraBars.BarButtonItem();
            this.ttpEksportNaFtp = new DevExpress.XtraBars.BarButtonItem();
            this.ttbWyszysc = new DevExpress.XtraBars.BarButtonItem();
            this.frmMainManu = new DevExpress.XtraBars.Bar();
            this.frmToolBoxBottom = new DevExpress.XtraBars.Bar();
            this.tblRekordow = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.ImagesBarsItems = new DevExpress.Utils.ImageCollection(this.components);
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.grcZamowienia = new DevExpress.XtraGrid.GridControl();
            this.dokDokumentBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dS_Subiekt = new KomunikacjaZEDI.DS_Subiekt();
            this.grvZamowienia = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.coleksportuj = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_DataMag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_NrPelny = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coladr_Nazwa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_WartBrutto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldok_TerminRealizacji = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.frdatDataDo = new DevExpress.XtraEditors.DateEdit();
            this.frdatDataOd = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.bntFiltruj = new DevExpress.XtraEditors.SimpleButton();
            this.dok__DokumentTableAdapter = new KomunikacjaZEDI.DS_SubiektTableAdapters.dok__DokumentTableAdapter();
            this.dokDokumentBindingSource = new System.Windows.Forms.BindingSource(this.components);            
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grcZamowienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dokDokumentBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dS_Subiekt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvZamowienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dokDokumentBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataDo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataOd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataOd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 0);
            this.barDockControlBottom.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Location = new System.Drawing.Point(0, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Id = -1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Location = new System.Drawing.Point(0, 0);
            this.barDockControl2.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Location = new System.Drawing.Point(0, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 0);
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "\\";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 2;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barButtonItem17
            // 
            this.barButtonItem17.Caption = "barButtonItem17";
            this.barButtonItem17.Id = 3;
            this.barButtonItem17.Name = "barButtonItem17";
            // 
            // barButtonItem18
            // 
            this.barButtonItem18.Caption = "barButtonItem18";
            this.barButtonItem18.Id = 3;
            this.barButtonItem18.Name = "barButtonItem18";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.frmToolBoxTop,
            this.frmMainManu,
            this.frmToolBoxBottom});
            this.barManager1.DockControls.Add(this.barDockControl5);
            this.barManager1.DockControls.Add(this.barDockControl6);
            this.barManager1.DockControls.Add(this.barDockControl7);
            this.barManager1.DockControls.Add(this.barDockControl8);
            this.barManager1.Form = this;
            this.barManager1.Images = this.ImagesBarsItems;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ttbEksportuj,
            this.tblRekordow,
            this.ttbWyszysc,
            this.ttpEksportNaFtp});
            this.barManager1.MainMenu = this.frmMainManu;
            this.barManager1.MaxItemId = 22;
            this.barManager1.StatusBar = this.frmToolBoxBottom;
            // 
            // frmToolBoxTop
            // 
            this.frmToolBoxTop.BarName = "NarzedziaGora";
            this.frmToolBoxTop.DockCol = 0;
            this.frmToolBoxTop.DockRow = 1;
			this.frmToolBoxTop.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.frmToolBoxTop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ttbEksportuj, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ttpEksportNaFtp, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ttbWyszysc, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.frmToolBoxTop.OptionsBar.UseWholeRow = true;
            this.frmToolBoxTop.Text = "Tools";
            // 
            // ttbEksportuj
            // 
            this.ttbEksportuj.Caption = "Eksportuj";
            this.ttbEksportuj.Id = 0;
            this.ttbEksportuj.ImageIndex = 2;
            this.ttbEksportuj.Name = "ttbEksportuj";
            this.ttbEksportuj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ttbEksportuj_ItemClick);
            // 
            // ttpEksportNaFtp
            // 
            this.ttpEksportNaFtp.Caption = "Wyślij na ftp";
            this.ttpEksportNaFtp.Id = 21;
            this.ttpEksportNaFtp.ImageIndex = 3;
            this.ttpEksportNaFtp.Name = "ttpEksportNaFtp";
            this.ttpEksportNaFtp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ttpEksportNaFtp_ItemClick);
            // 
            // ttbWyszysc
            // 
            this.ttbWyszysc.Caption = "Wyczyść";
            this.ttbWyszysc.Id = 20;
            this.ttbWyszysc.ImageIndex = 0;
            this.ttbWyszysc.Name = "ttbWyszysc";
            this.ttbWyszysc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ttbWyszysc_ItemClick);
            // 
            // frmMainManu
            // 
            this.frmMainManu.BarName = "MenuGlowne";
            this.frmMainManu.DockCol = 0;
            this.frmMainManu.DockRow = 0;
			this.frmMainManu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.frmMainManu.OptionsBar.MultiLine = true;
            this.frmMainManu.OptionsBar.UseWholeRow = true;
            this.frmMainManu.Text = "Main menu";
            // 
            // frmToolBoxBottom
            // 
            this.frmToolBoxBottom.BarName = "NarzedziaDol";
            this.frmToolBoxBottom.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.frmToolBoxBottom.DockCol = 0;
            this.frmToolBoxBottom.DockRow = 0;
            this.frmToolBoxBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.frmToolBoxBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.tblRekordow, true)});
            this.frmToolBoxBottom.OptionsBar.AllowQuickCustomization = false;
            this.frmToolBoxBottom.OptionsBar.DrawDragBorder = false;
            this.frmToolBoxBottom.OptionsBar.UseWholeRow = true;
            this.frmToolBoxBottom.Text = "Status bar";
            // 
            // tblRekordow
            // 
            this.tblRekordow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.tblRekordow.Caption = "Rekordów:";
            this.tblRekordow.Id = 19;
            this.tblRekordow.Name = "tblRekordow";
            this.tblRekordow.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            this.barDockControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl5.Location = new System.Drawing.Point(0, 0);
            this.barDockControl5.Size = new System.Drawing.Size(950, 51);
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            this.barDockControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl6.Location = new System.Drawing.Point(0, 608);
            this.barDockControl6.Size = new System.Drawing.Size(950, 28);
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            this.barDockControl7.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl7.Location = new System.Drawing.Point(0, 51);
            this.barDockControl7.Size = new System.Drawing.Size(0, 557);
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            this.barDockControl8.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl8.Location = new System.Drawing.Point(950, 51);
            this.barDockControl8.Size = new System.Drawing.Size(0, 557);
            // 
            // ImagesBarsItems
            // 
            this.ImagesBarsItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImagesBarsItems.ImageStream")));
            this.ImagesBarsItems.Images.SetKeyName(0, "futurexp_graphics_erasure_24.png");
            this.ImagesBarsItems.Images.SetKeyName(1, "vista_projectmanagment_insource_16.png");
            this.ImagesBarsItems.Images.SetKeyName(2, "vista_projectmanagment_outsource_16.png");
            this.ImagesBarsItems.Images.SetKeyName(3, "realvista_webdesign_ftp_16.png");
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.grcZamowienia);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 114);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(950, 494);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Zamówienia";
            // 
            // grcZamowienia
            // 
            this.grcZamowienia.DataSource = this.dokDokumentBindingSource1;
            this.grcZamowienia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grcZamowienia.Location = new System.Drawing.Point(2, 22);
            this.grcZamowienia.MainView = this.grvZamowienia;
            this.grcZamowienia.MenuManager = this.barManager1;
            this.grcZamowienia.Name = "grcZamowienia";
            this.grcZamowienia.Size = new System.Drawing.Size(946, 470);
            this.grcZamowienia.TabIndex = 0;
            this.grcZamowienia.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvZamowienia});
            this.grcZamowienia.Load += new System.EventHandler(this.grcZamowienia_Load);
            // 
            // dokDokumentBindingSource1
            // 
            this.dokDokumentBindingSource1.DataMember = "dok__Dokument";
            this.dokDokumentBindingSource1.DataSource = this.dS_Subiekt;
            // 
            // dS_Subiekt
            // 
            this.dS_Subiekt.DataSetName = "DS_Subiekt";
            this.dS_Subiekt.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // grvZamowienia
            // 
            this.grvZamowienia.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.coleksportuj,
            this.coldok_DataMag,
            this.coldok_NrPelny,
            this.coladr_Nazwa,
            this.coldok_WartBrutto,
            this.coldok_TerminRealizacji});
            this.grvZamowienia.GridControl = this.grcZamowienia;
            this.grvZamowienia.Name = "grvZamowienia";
            this.grvZamowienia.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.grvZamowienia.OptionsCustomization.AllowColumnMoving = false;
            this.grvZamowienia.OptionsCustomization.AllowGroup = false;
            this.grvZamowienia.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvZamowienia.OptionsMenu.EnableColumnMenu = false;
            this.grvZamowienia.OptionsMenu.EnableFooterMenu = false;
            this.grvZamowienia.OptionsMenu.EnableGroupPanelMenu = false;
            this.grvZamowienia.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.grvZamowienia.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grvZamowienia.OptionsView.ShowGroupPanel = false;
            this.grvZamowienia.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grvZamowienia_CellValueChanging);
            // 
            // coleksportuj
            // 
            this.coleksportuj.Caption = "Eksportuj";
            this.coleksportuj.FieldName = "eksportuj";
            this.coleksportuj.Name = "coleksportuj";
            this.coleksportuj.Visible = true;
            this.coleksportuj.VisibleIndex = 0;
            // 
            // coldok_DataMag
            // 
            this.coldok_DataMag.Caption = "Data";
            this.coldok_DataMag.FieldName = "dok_DataMag";
            this.coldok_DataMag.Name = "coldok_DataMag";
            this.coldok_DataMag.OptionsColumn.AllowEdit = false;
            this.coldok_DataMag.Visible = true;
            this.coldok_DataMag.VisibleIndex = 1;
            // 
            // coldok_NrPelny
            // 
            this.coldok_NrPelny.Caption = "Numer";
            this.coldok_NrPelny.FieldName = "dok_NrPelny";
            this.coldok_NrPelny.Name = "coldok_NrPelny";
            this.coldok_NrPelny.OptionsColumn.AllowEdit = false;
            this.coldok_NrPelny.Visible = true;
            this.coldok_NrPelny.VisibleIndex = 2;
            // 
            // coladr_Nazwa
            // 
            this.coladr_Nazwa.Caption = "Kontrahent";
            this.coladr_Nazwa.FieldName = "adr_Nazwa";
            this.coladr_Nazwa.Name = "coladr_Nazwa";
            this.coladr_Nazwa.OptionsColumn.AllowEdit = false;
            this.coladr_Nazwa.Visible = true;
            this.coladr_Nazwa.VisibleIndex = 3;
            // 
            // coldok_WartBrutto
            // 
            this.coldok_WartBrutto.Caption = "Wartość";
            this.coldok_WartBrutto.DisplayFormat.FormatString = "n2";
            this.coldok_WartBrutto.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.coldok_WartBrutto.FieldName = "dok_WartBrutto";
            this.coldok_WartBrutto.Name = "coldok_WartBrutto";
            this.coldok_WartBrutto.OptionsColumn.AllowEdit = false;
            this.coldok_WartBrutto.Visible = true;
            this.coldok_WartBrutto.VisibleIndex = 4;
            // 
            // coldok_TerminRealizacji
            // 
            this.coldok_TerminRealizacji.Caption = "Termin realizacji";
            this.coldok_TerminRealizacji.FieldName = "dok_TerminRealizacji";
            this.coldok_TerminRealizacji.Name = "coldok_TerminRealizacji";
            this.coldok_TerminRealizacji.OptionsColumn.AllowEdit = false;
            this.coldok_TerminRealizacji.Visible = true;
            this.coldok_TerminRealizacji.VisibleIndex = 5;
            // 
            // dokDokumentBindingSource
            // 
            this.dokDokumentBindingSource.DataMember = "dok__Dokument";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.frdatDataDo);
            this.groupControl1.Controls.Add(this.frdatDataOd);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.bntFiltruj);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 51);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(950, 63);
            this.groupControl1.TabIndex = 13;
            this.groupControl1.Text = "Filtr";
            // 
            // frdatDataDo
            // 
            this.frdatDataDo.EditValue = null;
            this.frdatDataDo.Location = new System.Drawing.Point(222, 30);
            this.frdatDataDo.Name = "frdatDataDo";
            this.frdatDataDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.frdatDataDo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.frdatDataDo.Size = new System.Drawing.Size(100, 20);
            this.frdatDataDo.TabIndex = 3;
            // 
            // frdatDataOd
            // 
            this.frdatDataOd.EditValue = null;
            this.frdatDataOd.Location = new System.Drawing.Point(68, 30);
            this.frdatDataOd.Name = "frdatDataOd";
            this.frdatDataOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.frdatDataOd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.frdatDataOd.Size = new System.Drawing.Size(100, 20);
            this.frdatDataOd.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(174, 33);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(42, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Data do:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(20, 33);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(42, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Data od:";
            // 
            // bntFiltruj
            // 
            this.bntFiltruj.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bntFiltruj.Location = new System.Drawing.Point(856, 30);
            this.bntFiltruj.Name = "bntFiltruj";
            this.bntFiltruj.Size = new System.Drawing.Size(75, 23);
            this.bntFiltruj.TabIndex = 7;
            this.bntFiltruj.Text = "Filtruj";
            this.bntFiltruj.Click += new System.EventHandler(this.bntFiltruj_Click);
            // 
            // dok__DokumentTableAdapter
            // 
            this.dok__DokumentTableAdapter.ClearBeforeFill = true;            
            // 
            // UC_Zamowienie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControl7);
            this.Controls.Add(this.barDockControl8);
            this.Controls.Add(this.barDockControl6);
            this.Controls.Add(this.barDockControl5);
            this.Name = "UC_Zamowienie";
            this.Size = new System.Drawing.Size(950, 636);
            this.Load += new System.EventHandler(this.UC_Zamowienie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grcZamowienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dokDokumentBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dS_Subiekt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvZamowienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dokDokumentBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataDo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataOd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frdatDataOd.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarButtonItem barButtonItem2;        
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar frmToolBoxTop;
        private DevExpress.XtraBars.Bar frmMainManu;
        private DevExpress.XtraBars.Bar frmToolBoxBottom;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        private DevExpress.XtraBars.BarButtonItem ttbEksportuj;
        private DevExpress.XtraBars.BarStaticItem tblRekordow;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraBars.BarButtonItem ttbWyszysc;
        private DevExpress.XtraGrid.GridControl grcZamowienia;
        private DevExpress.XtraGrid.Views.Grid.GridView grvZamowienia;
        private System.Windows.Forms.BindingSource dokDokumentBindingSource;
        private System.Windows.Forms.BindingSource dokDokumentBindingSource1;
        private DS_Subiekt dS_Subiekt;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.DateEdit frdatDataDo;
        private DevExpress.XtraEditors.DateEdit frdatDataOd;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton bntFiltruj;
        private DS_SubiektTableAdapters.dok__DokumentTableAdapter dok__DokumentTableAdapter;
        private DevExpress.XtraGrid.Columns.GridColumn coleksportuj;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_DataMag;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_NrPelny;
        private DevExpress.XtraGrid.Columns.GridColumn coladr_Nazwa;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_WartBrutto;
        private DevExpress.XtraGrid.Columns.GridColumn coldok_TerminRealizacji;
        private DevExpress.XtraBars.BarButtonItem ttpEksportNaFtp;
        private DevExpress.Utils.ImageCollection ImagesBarsItems;


    }
}
