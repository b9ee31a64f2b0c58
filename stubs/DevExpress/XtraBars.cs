// Stands in for DevExpress WinForms (DevExpress.XtraBars): a small working replacement built on plain
// WinForms, holding only what the program uses. A BarManager shows its bars on its Form (the main menu as a
// MenuStrip, the status bar as a StatusStrip, other bars as ToolStrips) inside its bar dock controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Top, Bottom }
    public enum BarCanDockStyle { Bottom }
    public enum BarItemLinkAlignment { Default, Left, Right }
    [Flags] public enum BarLinkUserDefines { None = 0, PaintStyle = 1, KeyTip = 2 }
    public enum BarItemPaintStyle { Standard, CaptionGlyph }
    public enum BarStaticItemSize { None, Content }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// Carries no data in this stub, unlike DevExpress, whose ItemClickEventArgs give the clicked
    /// Item and Link.
    /// </summary>
    public class ItemClickEventArgs : EventArgs { }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager()
        {
            Items.Zmiana = () =>
            {
                foreach (BarItem vrdElement in Items)
                {
                    vrdElement.Manager = this;
                }
            };
        }

        public BarManager(IContainer vrpKontener) : this() { vrpKontener.Add(this); }

        public Bars Bars { get; } = new Bars();
        public Kolekcja<BarDockControl> DockControls { get; } = new Kolekcja<BarDockControl>();
        public Kolekcja<BarItem> Items { get; } = new Kolekcja<BarItem>();
        public Control Form { get; set; }
        /// <summary>
        /// Only stored here: no view built from an item ever gets an image. DevExpress draws the
        /// glyph that ImageIndex picks from Images.
        /// </summary>
        public object Images { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        /// <summary>Puts each bar not shown yet on the Form.</summary>
        public void ForceInitialize()
        {
            if (Form == null)
            {
                return;
            }
            foreach (Bar vrdPasek in Bars)
            {
                if (vrdPasek.Pasek == null)
                {
                    ToolStrip vrtPasek = vrdPasek == MainMenu ? new MenuStrip()
                        : vrdPasek == StatusBar ? new StatusStrip { SizingGrip = false }
                        : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                    vrtPasek.Dock = DockStyle.Top;
                    vrtPasek.Text = vrdPasek.Text;
                    vrtPasek.Visible = vrdPasek.Visible;
                    vrdPasek.Pasek = vrtPasek;
                    vrdPasek.Dok = Dok(vrdPasek.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top);
                    vrdPasek.Dok.Dodaj(vrdPasek);
                    vrdPasek.Odswiez();
                }
            }
        }

        private BarDockControl Dok(DockStyle vrpStrona)
        {
            foreach (BarDockControl vrdDok in DockControls)
            {
                if (vrdDok.Dock == vrpStrona)
                {
                    return vrdDok;
                }
            }
            BarDockControl vrtDok = new BarDockControl { Dock = vrpStrona };
            DockControls.Add(vrtDok);
            Form.Controls.Add(vrtDok);
            return vrtDok;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { ForceInitialize(); }
    }

    public class Bars : Kolekcja<Bar>
    {
        /// <summary>The bar with that BarName, or null.</summary>
        public Bar this[string vrpNazwa]
        {
            get
            {
                foreach (Bar vrdPasek in this)
                {
                    if (vrdPasek.BarName == vrpNazwa)
                    {
                        return vrdPasek;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Holds the bars of one side of the Form, stacked from the top, and is as high as they are.
    /// </summary>
    public class BarDockControl : Control
    {
        private readonly List<Bar> vrcPaski = new List<Bar>();

        internal void Dodaj(Bar vrpPasek)
        {
            vrcPaski.Add(vrpPasek);
            vrcPaski.Sort((a, b) => Kolejnosc(a).CompareTo(Kolejnosc(b)));
            Controls.Clear();
            // Docked controls are placed from the last one added, so the first bar is added last.
            for (int i = vrcPaski.Count - 1; i >= 0; i--)
            {
                Controls.Add(vrcPaski[i].Pasek);
            }
            PerformLayout();
        }

        private static int Kolejnosc(Bar vrpPasek)
        {
            return (vrpPasek.Pasek is StatusStrip ? 1000 : 0) + vrpPasek.DockRow * 10 + vrpPasek.DockCol;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int vrtWysokosc = 0;
            foreach (Bar vrdPasek in vrcPaski)
            {
                if (vrdPasek.Visible)
                {
                    vrtWysokosc += vrdPasek.Pasek.Height;
                }
            }
            if (Height != vrtWysokosc)
            {
                Height = vrtWysokosc;
            }
        }
    }

    /// <summary>
    /// These options are only stored and no bar here reads them. In DevExpress they change the bar,
    /// for example UseWholeRow stretches it across its row and MultiLine wraps its links.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool AllowRename { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>
    /// A bar: its links, shown in its strip; Merge adds another bar's links after its own until UnMerge.
    /// </summary>
    public class Bar
    {
        private bool vrcWidoczny = true;
        private Bar vrcScalony;
        internal ToolStrip Pasek;
        internal BarDockControl Dok;

        public Bar()
        {
            ItemLinks.Zmiana = Odswiez;
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public Kolekcja<BarItemLink> ItemLinks { get; } = new Kolekcja<BarItemLink>();
        public LinksInfo LinksPersistInfo { get; }

        public bool Visible
        {
            get { return vrcWidoczny; }
            set
            {
                vrcWidoczny = value;
                if (Pasek != null)
                {
                    Pasek.Visible = value;
                    Dok.PerformLayout();
                }
            }
        }

        public void Merge(Bar vrpPasek)
        {
            vrcScalony = vrpPasek;
            Odswiez();
        }

        public void UnMerge()
        {
            vrcScalony = null;
            Odswiez();
        }

        internal void Odswiez()
        {
            if (Pasek == null)
            {
                return;
            }
            Paski.Usun(Pasek.Items);
            Paski.Dodaj(Pasek.Items, ItemLinks, Pasek is MenuStrip);
            if (vrcScalony != null)
            {
                Paski.Dodaj(Pasek.Items, vrcScalony.ItemLinks, Pasek is MenuStrip);
            }
        }
    }

    /// <summary>Makes and removes the WinForms items that show bar item links.</summary>
    internal static class Paski
    {
        internal static void Dodaj(ToolStripItemCollection vrpCel, IEnumerable<BarItemLink> vrpLacza, bool vrpMenu)
        {
            foreach (BarItemLink vrdLacze in vrpLacza)
            {
                if (vrdLacze.Visible)
                {
                    if (vrdLacze.BeginGroup && vrpCel.Count > 0)
                    {
                        vrpCel.Add(new ToolStripSeparator());
                    }
                    vrpCel.Add(vrdLacze.Item.Widok(vrpMenu));
                }
            }
        }

        internal static void Usun(ToolStripItemCollection vrpZbior)
        {
            ToolStripItem[] vrtElementy = new ToolStripItem[vrpZbior.Count];
            vrpZbior.CopyTo(vrtElementy, 0);
            vrpZbior.Clear();
            foreach (ToolStripItem vrdElement in vrtElementy)
            {
                BarItem vrtElement = vrdElement.Tag as BarItem;
                if (vrtElement != null)
                {
                    vrtElement.Widoki.Remove(vrdElement);
                }
                if (vrdElement is ToolStripDropDownItem)
                {
                    Usun(((ToolStripDropDownItem)vrdElement).DropDownItems);
                }
                vrdElement.Dispose();
            }
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem vrpElement, bool vrpNowaGrupa, bool vrpWidoczne)
        {
            Item = vrpElement;
            BeginGroup = vrpNowaGrupa;
            Visible = vrpWidoczne;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public bool Visible { get; }
    }

    /// <summary>The designer's list of links; adding to it adds the links.</summary>
    public class LinksInfo
    {
        private readonly Kolekcja<BarItemLink> vrcLacza;

        internal LinksInfo(Kolekcja<BarItemLink> vrpLacza) { vrcLacza = vrpLacza; }

        public void AddRange(LinkPersistInfo[] vrpLacza)
        {
            foreach (LinkPersistInfo vrdLacze in vrpLacza)
            {
                vrcLacza.Add(new BarItemLink(vrdLacze.Item, vrdLacze.BeginGroup, vrdLacze.Visible));
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem vrpElement) : this(vrpElement, false) { }

        public LinkPersistInfo(BarItem vrpElement, bool vrpNowaGrupa)
        {
            Item = vrpElement;
            BeginGroup = vrpNowaGrupa;
            Visible = true;
        }

        /// <summary>
        /// The user defines and the paint style are dropped in this stub, whereas a DevExpress link
        /// keeps them and draws itself by that style.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines vrpZmiany, BarItem vrpElement, BarItemPaintStyle vrpStyl) : this(vrpElement, false) { }

        /// <summary>
        /// Only the item, BeginGroup and Visible are kept. The key tips, most-recently-used flag,
        /// width, image and paint style are ignored, unlike DevExpress, where the link keeps them.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines vrpZmiany, BarItem vrpElement, string vrpSkrot, bool vrpNowaGrupa, bool vrpOstatnio,
            bool vrpWidoczne, int vrpSzerokosc, object vrpObraz, BarItemPaintStyle vrpStyl, string vrpSkrot2 = null, string vrpSkrotListy = null)
            : this(vrpElement, vrpNowaGrupa)
        {
            Visible = vrpWidoczne;
        }

        internal BarItem Item { get; }
        internal bool BeginGroup { get; }
        internal bool Visible { get; }
    }

    /// <summary>
    /// An item shown by its links; Caption changes reach every place it is shown. Clicking it (or
    /// PerformClick) raises ItemClick.
    /// </summary>
    public class BarItem
    {
        private string vrcOpis;
        internal readonly List<ToolStripItem> Widoki = new List<ToolStripItem>();

        public string Caption
        {
            get { return vrcOpis; }
            set
            {
                vrcOpis = value;
                foreach (ToolStripItem vrdWidok in Widoki)
                {
                    vrdWidok.Text = value;
                }
            }
        }

        public BarManager Manager { get; internal set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }
        /// <summary>
        /// Only stored in this stub, since Widok never sets an image. In DevExpress this index
        /// picks the item's glyph from the manager's Images.
        /// </summary>
        public int ImageIndex { get; set; } = -1;
        public BarItemLinkAlignment Alignment { get; set; }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick()
        {
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs());
            }
        }

        /// <summary>Makes a WinForms item showing this item (vrpMenu: inside a menu).</summary>
        internal ToolStripItem Widok(bool vrpMenu)
        {
            ToolStripItem vrtWidok = UtworzWidok(vrpMenu);
            vrtWidok.Text = Caption;
            vrtWidok.ToolTipText = Hint;
            vrtWidok.Name = Name;
            vrtWidok.Tag = this;
            if (Alignment == BarItemLinkAlignment.Right)
            {
                vrtWidok.Alignment = ToolStripItemAlignment.Right;
            }
            Widoki.Add(vrtWidok);
            return vrtWidok;
        }

        internal virtual ToolStripItem UtworzWidok(bool vrpMenu)
        {
            return new ToolStripLabel();
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }

        /// <summary>An item with that caption, added to the manager's items.</summary>
        public BarButtonItem(BarManager vrpMenedzer, string vrpOpis)
        {
            Caption = vrpOpis;
            vrpMenedzer.Items.Add(this);
        }

        internal override ToolStripItem UtworzWidok(bool vrpMenu)
        {
            ToolStripItem vrtWidok = vrpMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            vrtWidok.Click += (s, e) => PerformClick();
            return vrtWidok;
        }
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public StringAlignment TextAlignment { get; set; }
        public int Width { get; set; }

        internal override ToolStripItem UtworzWidok(bool vrpMenu)
        {
            ToolStripLabel vrtWidok = new ToolStripLabel();
            if (AutoSize == BarStaticItemSize.None)
            {
                vrtWidok.AutoSize = false;
                vrtWidok.Width = Width;
                vrtWidok.TextAlign = TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter
                    : TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
            return vrtWidok;
        }
    }

    /// <summary>A sub-menu of its links; changes to the links show at once.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            ItemLinks.Zmiana = () =>
            {
                foreach (ToolStripItem vrdWidok in Widoki.ToArray())
                {
                    Wypelnij((ToolStripDropDownItem)vrdWidok);
                }
            };
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public Kolekcja<BarItemLink> ItemLinks { get; } = new Kolekcja<BarItemLink>();
        public LinksInfo LinksPersistInfo { get; }

        public void AddItem(BarItem vrpElement)
        {
            ItemLinks.Add(new BarItemLink(vrpElement, false, true));
        }

        internal override ToolStripItem UtworzWidok(bool vrpMenu)
        {
            ToolStripDropDownItem vrtWidok = vrpMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            Wypelnij(vrtWidok);
            return vrtWidok;
        }

        private void Wypelnij(ToolStripDropDownItem vrpWidok)
        {
            Paski.Usun(vrpWidok.DropDownItems);
            Paski.Dodaj(vrpWidok.DropDownItems, ItemLinks, true);
        }
    }

    public class BarEditItem : BarItem
    {
        /// <summary>
        /// This item adds no view of its own, so a bar shows it as a plain label with its Caption
        /// and the Edit editor never appears. DevExpress hosts that editor in the bar.
        /// </summary>
        public RepositoryItem Edit { get; set; }
    }
}
