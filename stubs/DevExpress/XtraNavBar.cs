// Stands in for DevExpress WinForms (DevExpress.XtraNavBar): a small working replacement built on plain
// WinForms, holding only what the program uses. The control lists its visible groups, each with a button
// for every item link; pressing one raises the item's LinkClicked.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public enum NavBarDragDrop { None, Default }
    public enum NavBarImage { Default, Large }
    public enum NavBarGroupStyle { Default, LargeIconsText }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarLinkEventArgs : EventArgs { }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem vrpElement) { Item = vrpElement; }

        public NavBarItem Item { get; }
    }

    public class NavBarItem
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public int LargeImageIndex { get; set; }

        public event NavBarLinkEventHandler LinkClicked;

        internal void Kliknij()
        {
            if (LinkClicked != null)
            {
                LinkClicked(this, new NavBarLinkEventArgs());
            }
        }
    }

    public class NavBarGroup
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Expanded { get; set; }
        public bool Visible { get; set; } = true;
        public NavBarImage GroupCaptionUseImage { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public Kolekcja<NavBarItemLink> ItemLinks { get; } = new Kolekcja<NavBarItemLink>();
    }

    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
        public bool ShowOverflowPanel { get; set; }
        public bool ShowSplitter { get; set; }
    }

    public class NavBarControl : Control, ISupportInitialize
    {
        public Kolekcja<NavBarGroup> Groups { get; } = new Kolekcja<NavBarGroup>();
        public Kolekcja<NavBarItem> Items { get; } = new Kolekcja<NavBarItem>();
        public NavBarGroup ActiveGroup { get; set; }
        public string ContentButtonHint { get; set; }
        public NavBarDragDrop DragDropFlags { get; set; }
        public object LargeImages { get; set; }
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        public object View { get; set; }

        void ISupportInitialize.BeginInit() { }

        /// <summary>Shows the groups as the designer left them.</summary>
        void ISupportInitialize.EndInit()
        {
            // The layout is built only here, once; groups or items added, and Visible changed,
            // later are not shown, unlike DevExpress, whose NavBarControl updates at once.
            // Expanded, ActiveGroup, the images and OptionsNavPane are only stored and never
            // change what is drawn.
            Controls.Clear();
            int vrtGora = 0;
            foreach (NavBarGroup vrdGrupa in Groups)
            {
                if (!vrdGrupa.Visible)
                {
                    continue;
                }
                Label vrtNaglowek = new Label { Text = vrdGrupa.Caption, Font = new Font(Font, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
                vrtNaglowek.SetBounds(0, vrtGora, Width, 24);
                vrtNaglowek.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                Controls.Add(vrtNaglowek);
                vrtGora += 26;
                foreach (NavBarItemLink vrdLacze in vrdGrupa.ItemLinks)
                {
                    Button vrtPrzycisk = new Button { Text = vrdLacze.Item.Caption, Name = vrdLacze.Item.Name };
                    vrtPrzycisk.SetBounds(4, vrtGora, Width - 8, 28);
                    vrtPrzycisk.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    vrtPrzycisk.Click += (s, e) => vrdLacze.Item.Kliknij();
                    Controls.Add(vrtPrzycisk);
                    vrtGora += 30;
                }
            }
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class SkinNavigationPaneViewInfoRegistrator { }
}
