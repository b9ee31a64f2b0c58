namespace KomunikacjaZEDI
{
    partial class Frm_Glowna
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Glowna));
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.frmBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.frmToolBoxTop = new DevExpress.XtraBars.Bar();
            this.ttlFirma = new DevExpress.XtraBars.BarStaticItem();
            this.frmMainMenu = new DevExpress.XtraBars.Bar();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.mmiImportFaktur = new DevExpress.XtraBars.BarButtonItem();
            this.mmiEksportZamowien = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.mmiUstawienia = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.frmStatusBar = new DevExpress.XtraBars.Bar();
            this.stlZalogowany = new DevExpress.XtraBars.BarStaticItem();
            this.frmToolBoxBottom = new DevExpress.XtraBars.Bar();
            this.ttlPusty = new DevExpress.XtraBars.BarStaticItem();
            this.tbbOdswiez = new DevExpress.XtraBars.BarButtonItem();
            this.tbbEksport = new DevExpress.XtraBars.BarButtonItem();
            this.frmWariantLista = new DevExpress.XtraBars.BarSubItem();
            this.tbbKreatorWariantow = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.ImagesBarsItems = new DevExpress.Utils.ImageCollection(this.components);
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.ImagesNavBarItems = new DevExpress.Utils.ImageCollection(this.components);
            this.frmNavigationBar = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgGrupa = new DevExpress.XtraNavBar.NavBarGroup();
            this.nviImpoprtFaktur = new DevExpress.XtraNavBar.NavBarItem();
            this.nviEksportZamówień = new DevExpress.XtraNavBar.NavBarItem();
            this.nbgAdministracja = new DevExpress.XtraNavBar.NavBarGroup();
            this.nviUstawienia = new DevExpress.XtraNavBar.NavBarItem();
            this.nbgSlowniki = new DevExpress.XtraNavBar.NavBarGroup();
            this.frmPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.frmBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesNavBarItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmNavigationBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Blue";
            // 
            // frmBarManager
            // 
            this.frmBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.frmToolBoxTop,
            this.frmMainMenu,
            this.frmStatusBar,
            this.frmToolBoxBottom});
            this.frmBarManager.DockControls.Add(this.barDockControlTop);
            this.frmBarManager.DockControls.Add(this.barDockControlBottom);
            this.frmBarManager.DockControls.Add(this.barDockControlLeft);
            this.frmBarManager.DockControls.Add(this.barDockControlRight);
            this.frmBarManager.Form = this;
            this.frmBarManager.Images = this.ImagesBarsItems;
            this.frmBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ttlFirma,
            this.tbbOdswiez,
            this.tbbEksport,
            this.stlZalogowany,
            this.tbbKreatorWariantow,
            this.frmWariantLista,
            this.ttlPusty,
            this.barSubItem1,
            this.barButtonItem1,
            this.barSubItem2,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barSubItem3,
            this.barSubItem4,
            this.barSubItem5,
            this.mmiImportFaktur,
            this.mmiEksportZamowien,
            this.mmiUstawienia});
            this.frmBarManager.MainMenu = this.frmMainMenu;
            this.frmBarManager.MaxItemId = 31;
            this.frmBarManager.StatusBar = this.frmStatusBar;
            // 
            // frmToolBoxTop
            // 
            this.frmToolBoxTop.BarName = "NarzedziaGora";
            this.frmToolBoxTop.DockCol = 0;
            this.frmToolBoxTop.DockRow = 1;
            this.frmToolBoxTop.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.frmToolBoxTop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ttlFirma)});
            this.frmToolBoxTop.OptionsBar.AllowQuickCustomization = false;
            this.frmToolBoxTop.OptionsBar.DrawDragBorder = false;
            this.frmToolBoxTop.OptionsBar.UseWholeRow = true;
            this.frmToolBoxTop.Text = "Tools";
            // 
            // ttlFirma
            // 
            this.ttlFirma.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.ttlFirma.Caption = "elmeTia";
            this.ttlFirma.Id = 0;
            this.ttlFirma.Name = "ttlFirma";
            this.ttlFirma.TextAlignment = System.Drawing.StringAlignment.Center;
            this.ttlFirma.Width = 144;
            // 
            // frmMainMenu
            // 
            this.frmMainMenu.BarName = "MenuGlowne";
            this.frmMainMenu.DockCol = 0;
            this.frmMainMenu.DockRow = 0;
            this.frmMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.frmMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.frmMainMenu.OptionsBar.AllowQuickCustomization = false;
            this.frmMainMenu.OptionsBar.DrawDragBorder = false;
            this.frmMainMenu.OptionsBar.MultiLine = true;
            this.frmMainMenu.OptionsBar.UseWholeRow = true;
            this.frmMainMenu.Text = "Main menu";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Program";
            this.barSubItem2.Id = 22;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Wyloguj";
            this.barButtonItem2.Id = 23;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiProgramWyloguj_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Zamknij";
            this.barButtonItem3.Id = 24;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiProgramZamknij_ItemClick);
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "Komunikacja";
            this.barSubItem5.Id = 27;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiImportFaktur),
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiEksportZamowien)});
            this.barSubItem5.Name = "barSubItem5";
            // 
            // mmiImportFaktur
            // 
            this.mmiImportFaktur.Caption = "Import faktur";
            this.mmiImportFaktur.Id = 28;
            this.mmiImportFaktur.Name = "mmiImportFaktur";
            this.mmiImportFaktur.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiImportFaktur_ItemClick);
            // 
            // mmiEksportZamowien
            // 
            this.mmiEksportZamowien.Caption = "Eksport zamówień";
            this.mmiEksportZamowien.Id = 29;
            this.mmiEksportZamowien.Name = "mmiEksportZamowien";
            this.mmiEksportZamowien.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiEksportZamowien_ItemClick);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "Administracja";
            this.barSubItem4.Id = 26;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mmiUstawienia)});
            this.barSubItem4.Name = "barSubItem4";
            // 
            // mmiUstawienia
            // 
            this.mmiUstawienia.Caption = "Ustawienia";
            this.mmiUstawienia.Id = 30;
            this.mmiUstawienia.Name = "mmiUstawienia";
            this.mmiUstawienia.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiUstawienia_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Informacje";
            this.barSubItem1.Id = 18;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "O programie";
            this.barButtonItem1.Id = 21;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mmiInforamcjeOProgramie_ItemClick);
            // 
            // frmStatusBar
            // 
            this.frmStatusBar.BarName = "PasekStanu";
            this.frmStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.frmStatusBar.DockCol = 0;
            this.frmStatusBar.DockRow = 0;
            this.frmStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.frmStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.stlZalogowany)});
            this.frmStatusBar.OptionsBar.AllowQuickCustomization = false;
            this.frmStatusBar.OptionsBar.DrawDragBorder = false;
            this.frmStatusBar.OptionsBar.UseWholeRow = true;
            this.frmStatusBar.Text = "Status bar";
            // 
            // stlZalogowany
            // 
            this.stlZalogowany.Caption = "Zalogowany:";
            this.stlZalogowany.Id = 12;
            this.stlZalogowany.Name = "stlZalogowany";
            this.stlZalogowany.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // frmToolBoxBottom
            // 
            this.frmToolBoxBottom.BarName = "NarzedziaDol";
            this.frmToolBoxBottom.DockCol = 0;
            this.frmToolBoxBottom.DockRow = 1;
            this.frmToolBoxBottom.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.frmToolBoxBottom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ttlPusty),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbOdswiez, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbbEksport, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.frmWariantLista, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.tbbKreatorWariantow, "", false, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", "")});
            this.frmToolBoxBottom.OptionsBar.AllowQuickCustomization = false;
            this.frmToolBoxBottom.OptionsBar.AllowRename = true;
            this.frmToolBoxBottom.OptionsBar.DrawDragBorder = false;
            this.frmToolBoxBottom.OptionsBar.UseWholeRow = true;
            this.frmToolBoxBottom.Text = "barNarzedziaDol";
            // 
            // ttlPusty
            // 
            this.ttlPusty.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.ttlPusty.Id = 17;
            this.ttlPusty.Name = "ttlPusty";
            this.ttlPusty.TextAlignment = System.Drawing.StringAlignment.Near;
            this.ttlPusty.Width = 144;
            // 
            // tbbOdswiez
            // 
            this.tbbOdswiez.Caption = "Odśwież";
            this.tbbOdswiez.Id = 4;
            this.tbbOdswiez.ImageIndex = 2;
            this.tbbOdswiez.Name = "tbbOdswiez";
            this.tbbOdswiez.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbOdswiez_ItemClick);
            // 
            // tbbEksport
            // 
            this.tbbEksport.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.tbbEksport.Caption = "Eksport";
            this.tbbEksport.Id = 5;
            this.tbbEksport.ImageIndex = 0;
            this.tbbEksport.Name = "tbbEksport";
            this.tbbEksport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbEksport_ItemClick);
            // 
            // frmWariantLista
            // 
            this.frmWariantLista.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.frmWariantLista.Caption = "Wariant ()";
            this.frmWariantLista.Id = 16;
            this.frmWariantLista.Name = "frmWariantLista";
            // 
            // tbbKreatorWariantow
            // 
            this.tbbKreatorWariantow.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.tbbKreatorWariantow.Caption = "Kreator wariantów";
            this.tbbKreatorWariantow.Hint = "Otwiera okienko kreatora wariantów";
            this.tbbKreatorWariantow.Id = 14;
            this.tbbKreatorWariantow.ImageIndex = 1;
            this.tbbKreatorWariantow.Name = "tbbKreatorWariantow";
            this.tbbKreatorWariantow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbbKreatorWariantow_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(784, 53);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 507);
            this.barDockControlBottom.Size = new System.Drawing.Size(784, 57);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 53);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 454);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(784, 53);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 454);
            // 
            // ImagesBarsItems
            // 
            this.ImagesBarsItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImagesBarsItems.ImageStream")));
            this.ImagesBarsItems.Images.SetKeyName(0, "vista_projectmanagment_outsource_16.png");
            this.ImagesBarsItems.Images.SetKeyName(1, "realvista_videoproduction_library_manager_16.png");
            this.ImagesBarsItems.Images.SetKeyName(2, "vista_general_refresh_16.png");
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Komunikacja";
            this.barSubItem3.Id = 25;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // ImagesNavBarItems
            // 
            this.ImagesNavBarItems.ImageSize = new System.Drawing.Size(36, 36);
            this.ImagesNavBarItems.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImagesNavBarItems.ImageStream")));
            this.ImagesNavBarItems.Images.SetKeyName(0, "realvista_mobile_outbox_256.png");
            this.ImagesNavBarItems.Images.SetKeyName(1, "realvista_text_delete_column_32.png");
            this.ImagesNavBarItems.Images.SetKeyName(2, "vista_projectmanagment_insource_48.png");
            this.ImagesNavBarItems.Images.SetKeyName(3, "vista_projectmanagment_outsource_48.png");
            this.ImagesNavBarItems.Images.SetKeyName(4, "realvista_business_ils_256.png");
            this.ImagesNavBarItems.Images.SetKeyName(5, "realvista_webdesign_comparison_chart_32.png");
            this.ImagesNavBarItems.Images.SetKeyName(6, "realvista_accounting_dispatch_order_48.png");
            this.ImagesNavBarItems.Images.SetKeyName(7, "realvista_accounting_invoice_48.png");
            this.ImagesNavBarItems.Images.SetKeyName(8, "realvista_accounting_order_48.png");
            this.ImagesNavBarItems.Images.SetKeyName(9, "realvista_transportation_taxi_lorry_48.png");
            // 
            // frmNavigationBar
            // 
            this.frmNavigationBar.ActiveGroup = this.nbgGrupa;
            this.frmNavigationBar.ContentButtonHint = null;
            this.frmNavigationBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.frmNavigationBar.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.frmNavigationBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbgGrupa,
            this.nbgAdministracja,
            this.nbgSlowniki});
            this.frmNavigationBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.nviUstawienia,
            this.nviImpoprtFaktur,
            this.nviEksportZamówień});
            this.frmNavigationBar.LargeImages = this.ImagesNavBarItems;
            this.frmNavigationBar.Location = new System.Drawing.Point(0, 53);
            this.frmNavigationBar.Name = "frmNavigationBar";
            this.frmNavigationBar.OptionsNavPane.ExpandedWidth = 156;
            this.frmNavigationBar.OptionsNavPane.ShowOverflowPanel = false;
            this.frmNavigationBar.OptionsNavPane.ShowSplitter = false;
            this.frmNavigationBar.Size = new System.Drawing.Size(156, 454);
            this.frmNavigationBar.TabIndex = 0;
            this.frmNavigationBar.Text = "navBarControl1";
            this.frmNavigationBar.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
            // 
            // nbgGrupa
            // 
            this.nbgGrupa.Caption = "Komunikacja";
            this.nbgGrupa.Expanded = true;
            this.nbgGrupa.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.nbgGrupa.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.nbgGrupa.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nviImpoprtFaktur),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nviEksportZamówień)});
            this.nbgGrupa.Name = "nbgGrupa";
            // 
            // nviImpoprtFaktur
            // 
            this.nviImpoprtFaktur.Caption = "Import faktur";
            this.nviImpoprtFaktur.LargeImageIndex = 7;
            this.nviImpoprtFaktur.Name = "nviImpoprtFaktur";
            this.nviImpoprtFaktur.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nviImpoprtFaktur_LinkClicked);
            // 
            // nviEksportZamówień
            // 
            this.nviEksportZamówień.Caption = "Eksport zamówień";
            this.nviEksportZamówień.LargeImageIndex = 6;
            this.nviEksportZamówień.Name = "nviEksportZamówień";
            this.nviEksportZamówień.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nviEksportZamówień_LinkClicked);
            // 
            // nbgAdministracja
            // 
            this.nbgAdministracja.Caption = "Administracja";
            this.nbgAdministracja.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.nbgAdministracja.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.nbgAdministracja.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nviUstawienia)});
            this.nbgAdministracja.Name = "nbgAdministracja";
            // 
            // nviUstawienia
            // 
            this.nviUstawienia.Caption = "Ustawienia";
            this.nviUstawienia.LargeImageIndex = 5;
            this.nviUstawienia.Name = "nviUstawienia";
            this.nviUstawienia.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiUstawienia_LinkClicked);
            // 
            // nbgSlowniki
            // 
            this.nbgSlowniki.Caption = "Słowniki";
            this.nbgSlowniki.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            this.nbgSlowniki.Name = "nbgSlowniki";
            this.nbgSlowniki.Visible = false;
            // 
            // frmPanel
            // 
            this.frmPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmPanel.Location = new System.Drawing.Point(156, 53);
            this.frmPanel.Name = "frmPanel";
            this.frmPanel.Size = new System.Drawing.Size(628, 454);
            this.frmPanel.TabIndex = 1;
            this.frmPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.frmPanel_ControlAdded);
            // 
            // Frm_Glowna
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.frmPanel);
            this.Controls.Add(this.frmNavigationBar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 602);
            this.Name = "Frm_Glowna";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "valvaNo - Komunikacja z EDI (zakupy)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_Glowna_FormClosing);
            this.Load += new System.EventHandler(this.Frm_Glowna_Load);
            ((System.ComponentModel.ISupportInitialize)(this.frmBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesBarsItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImagesNavBarItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmNavigationBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmPanel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.BarManager frmBarManager;
        private DevExpress.XtraBars.Bar frmToolBoxTop;
        private DevExpress.XtraBars.Bar frmMainMenu;
        private DevExpress.XtraBars.Bar frmStatusBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl frmPanel;
        private DevExpress.XtraNavBar.NavBarControl frmNavigationBar;
        private DevExpress.XtraNavBar.NavBarGroup nbgGrupa;
        private DevExpress.XtraBars.BarStaticItem ttlFirma;
        private DevExpress.XtraNavBar.NavBarGroup nbgAdministracja;
        private DevExpress.XtraNavBar.NavBarItem nviUstawienia;
        private DevExpress.XtraNavBar.NavBarGroup nbgSlowniki;
        private DevExpress.XtraBars.Bar frmToolBoxBottom;
        private DevExpress.XtraBars.BarButtonItem tbbOdswiez;
        private DevExpress.XtraBars.BarButtonItem tbbEksport;
        private DevExpress.XtraBars.BarStaticItem stlZalogowany;
        private DevExpress.XtraBars.BarSubItem frmWariantLista;
        private DevExpress.XtraBars.BarButtonItem tbbKreatorWariantow;
        private DevExpress.XtraBars.BarStaticItem ttlPusty;
        private DevExpress.XtraNavBar.NavBarItem nviImpoprtFaktur;
        private DevExpress.XtraNavBar.NavBarItem nviEksportZamówień;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem mmiImportFaktur;
        private DevExpress.XtraBars.BarButtonItem mmiEksportZamowien;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem mmiUstawienia;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.Utils.ImageCollection ImagesNavBarItems;
        private DevExpress.Utils.ImageCollection ImagesBarsItems;
    }
}
