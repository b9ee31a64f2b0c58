// Stands in for DevExpress WinForms (DevExpress.Utils, DevExpress.LookAndFeel, skins): a small working
// replacement built on plain WinForms, holding only what the program uses.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True }
    public enum FormatType { None, Numeric }
    public enum HorzAlignment { Default, Near, Center }
    public enum VertAlignment { Default, Center }
    public enum ToolTipType { Default, SuperTip }
    public enum ToolTipLocation { Default, Fixed }

    /// <summary>
    /// Collection that tells its owner about every change (the owner rebuilds what it shows).
    /// </summary>
    public class Kolekcja<T> : Collection<T>
    {
        internal Action Zmiana;

        public void AddRange(T[] vrpElementy)
        {
            foreach (T vrdElement in vrpElementy)
            {
                Add(vrdElement);
            }
        }

        protected override void InsertItem(int vrpIndeks, T vrpElement) { base.InsertItem(vrpIndeks, vrpElement); Zmien(); }
        protected override void SetItem(int vrpIndeks, T vrpElement) { base.SetItem(vrpIndeks, vrpElement); Zmien(); }
        protected override void RemoveItem(int vrpIndeks) { base.RemoveItem(vrpIndeks); Zmien(); }
        protected override void ClearItems() { base.ClearItems(); Zmien(); }

        private void Zmien()
        {
            if (Zmiana != null)
            {
                Zmiana();
            }
        }
    }

    /// <summary>Styling only: kept as plain values.</summary>
    public class AppearanceObject
    {
        public Font Font { get; set; }
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    /// <summary>Format of a grid column's displayed, printed and exported values.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        internal string Formatuj(object vrpWartosc)
        {
            IFormattable vrtWartosc = vrpWartosc as IFormattable;
            return vrtWartosc != null && FormatString != "" ? vrtWartosc.ToString(FormatString, null) : Convert.ToString(vrpWartosc);
        }
    }

    /// <summary>The images' art is missing: the collection keeps nothing.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer vrpKontener) { vrpKontener.Add(this); }

        public Size ImageSize { get; set; } = new Size(16, 16);
        public ImageCollectionStreamer ImageStream { get; set; }
        public Images Images { get; } = new Images();

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ImageCollectionStreamer { }

    public class Images
    {
        public void SetKeyName(int vrpIndeks, string vrpNazwa) { }
    }

    /// <summary>Shows hints in a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip vrcPodpowiedz = new ToolTip();

        public ToolTipController() { }
        public ToolTipController(IContainer vrpKontener) { vrpKontener.Add(this); }

        public int AutoPopDelay { get; set; } = 5000;
        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }
        public ToolTipType ToolTipType { get; set; }

        /// <summary>Shows the text under the control for AutoPopDelay milliseconds.</summary>
        public void ShowHint(string vrpTekst, Control vrpKontrolka, ToolTipLocation vrpMiejsce)
        {
            vrcPodpowiedz.Show(vrpTekst, vrpKontrolka, 0, vrpKontrolka.Height, AutoPopDelay);
        }

        protected override void Dispose(bool vrpZwolnij)
        {
            if (vrpZwolnij)
            {
                vrcPodpowiedz.Dispose();
            }
            base.Dispose(vrpZwolnij);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
    }

    /// <summary>Skins are not drawn: the chosen skin name is only kept.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer vrpKontener) { vrpKontener.Add(this); }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.Skins
{
    /// <summary>Keeps the namespace that Frm_Glowna imports; nothing from it is used.</summary>
    internal static class SkinManager { }
}

namespace DevExpress.UserSkins
{
    /// <summary>Keeps the namespace that Frm_Glowna imports; nothing from it is used.</summary>
    internal static class BonusSkins { }
}
