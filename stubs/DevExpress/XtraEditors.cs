// Stands in for DevExpress WinForms (DevExpress.XtraEditors and its Controls, Repository and
// DXErrorProvider namespaces, DevExpress.XtraTab): a small working replacement built on plain WinForms,
// holding only what the program uses. Each editor hosts a WinForms control and keeps EditValue in step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    /// <summary>
    /// A modal message window with real buttons whose texts are Polish: "OK", "Tak", "Nie".
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string vrpTekst, string vrpTytul, MessageBoxButtons vrpPrzyciski, MessageBoxIcon vrpIkona)
        {
            DialogResult[] vrtWyniki;
            string[] vrtNapisy;
            switch (vrpPrzyciski)
            {
                case MessageBoxButtons.OK:
                    vrtWyniki = new[] { DialogResult.OK };
                    vrtNapisy = new[] { "OK" };
                    break;
                case MessageBoxButtons.YesNo:
                    vrtWyniki = new[] { DialogResult.Yes, DialogResult.No };
                    vrtNapisy = new[] { "Tak", "Nie" };
                    break;
                default:
                    // Only OK and YesNo are handled, so any other button set throws here. The
                    // DevExpress XtraMessageBox accepts every MessageBoxButtons value.
                    throw new NotSupportedException(vrpPrzyciski.ToString());
            }

            using (XtraForm vrtOkno = new XtraForm())
            {
                vrtOkno.Text = vrpTytul;
                vrtOkno.FormBorderStyle = FormBorderStyle.FixedDialog;
                vrtOkno.StartPosition = FormStartPosition.CenterScreen;
                vrtOkno.MinimizeBox = false;
                vrtOkno.MaximizeBox = false;
                vrtOkno.ShowInTaskbar = false;

                int vrtLewo = 12;
                // Information, and any icon other than Error, Warning and Question, shows no
                // picture in this stub. DevExpress shows the matching system icon for each of
                // them.
                Icon vrtIkona = vrpIkona == MessageBoxIcon.Error ? SystemIcons.Error
                    : vrpIkona == MessageBoxIcon.Warning ? SystemIcons.Warning
                    : vrpIkona == MessageBoxIcon.Question ? SystemIcons.Question : null;
                if (vrtIkona != null)
                {
                    vrtOkno.Controls.Add(new PictureBox { Image = vrtIkona.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) });
                    vrtLewo = 56;
                }

                Size vrtRozmiar = TextRenderer.MeasureText(vrpTekst ?? "", vrtOkno.Font, new Size(420, 0), TextFormatFlags.WordBreak);
                Label vrtNapis = new Label { Text = vrpTekst, Location = new Point(vrtLewo, 12), Size = new Size(vrtRozmiar.Width + 4, Math.Max(vrtRozmiar.Height + 4, 32)) };
                vrtOkno.Controls.Add(vrtNapis);

                int vrtSzerokosc = Math.Max(vrtNapis.Right + 12, vrtWyniki.Length * 86 + 12);
                int vrtGora = vrtNapis.Bottom + 12;
                for (int i = 0; i < vrtWyniki.Length; i++)
                {
                    Button vrtPrzycisk = new Button { Text = vrtNapisy[i], DialogResult = vrtWyniki[i], Size = new Size(75, 23) };
                    vrtPrzycisk.Location = new Point(vrtSzerokosc - (vrtWyniki.Length - i) * 86, vrtGora);
                    vrtOkno.Controls.Add(vrtPrzycisk);
                    if (i == 0)
                    {
                        vrtOkno.AcceptButton = vrtPrzycisk;
                    }
                }
                vrtOkno.ClientSize = new Size(vrtSzerokosc, vrtGora + 35);
                return vrtOkno.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Base of the editors: EditValue, shown by the hosted control, and EditValueChanged.
    /// </summary>
    public class BaseEdit : Control
    {
        private object vrcWartosc;

        public event EventHandler EditValueChanged;

        /// <summary>True while EditValue is being shown, so the hosted control's own events are ignored.</summary>
        protected bool Pokazywanie { get; private set; }

        public virtual object EditValue
        {
            get { return vrcWartosc; }
            set
            {
                if (Equals(vrcWartosc, value))
                {
                    return;
                }
                vrcWartosc = value;
                Pokaz();
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected void Pokaz()
        {
            Pokazywanie = true;
            try
            {
                PokazWartosc();
            }
            finally
            {
                Pokazywanie = false;
            }
        }

        protected virtual void PokazWartosc() { }

        /// <summary>Takes the value the user gave in the hosted control.</summary>
        protected void Przyjmij(object vrpWartosc)
        {
            if (!Pokazywanie)
            {
                EditValue = vrpWartosc;
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            if (EditValueChanged != null)
            {
                EditValueChanged(this, e);
            }
        }
    }

    public class TextEdit : BaseEdit
    {
        private readonly TextBox vrcPole = new TextBox { Dock = DockStyle.Fill };
        private readonly RepositoryItemTextEdit vrcWlasciwosci;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        protected TextEdit(RepositoryItemTextEdit vrpWlasciwosci)
        {
            vrcWlasciwosci = vrpWlasciwosci;
            vrcWlasciwosci.Zmiana = PokazWlasciwosci;
            vrcPole.TextChanged += (s, e) => Przyjmij(vrcPole.Text);
            Controls.Add(vrcPole);
        }

        public RepositoryItemTextEdit Properties { get { return vrcWlasciwosci; } }

        public override string Text
        {
            get { return vrcPole.Text; }
            set { EditValue = value; }
        }

        protected override void PokazWartosc()
        {
            vrcPole.Text = Convert.ToString(EditValue);
        }

        protected virtual void PokazWlasciwosci()
        {
            vrcPole.PasswordChar = vrcWlasciwosci.PasswordChar;
        }
    }

    /// <summary>A text box with a "..." button for each of Properties.Buttons; the buttons raise ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> vrcPrzyciski = new List<Button>();

        public ButtonEdit() : base(new RepositoryItemButtonEdit()) { }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;

        public void PerformClick(EditorButton vrpPrzycisk)
        {
            if (ButtonClick != null)
            {
                ButtonClick(this, new ButtonPressedEventArgs(vrpPrzycisk));
            }
        }

        protected override void PokazWlasciwosci()
        {
            base.PokazWlasciwosci();
            foreach (Button vrdPrzycisk in vrcPrzyciski)
            {
                Controls.Remove(vrdPrzycisk);
                vrdPrzycisk.Dispose();
            }
            vrcPrzyciski.Clear();
            foreach (EditorButton vrdPrzycisk in Properties.Buttons)
            {
                Button vrtWidok = new Button { Text = "...", Dock = DockStyle.Right, Width = 24 };
                vrtWidok.Click += (s, e) => PerformClick(vrdPrzycisk);
                vrcPrzyciski.Add(vrtWidok);
                Controls.Add(vrtWidok);
            }
        }
    }

    /// <summary>A drop-down list of Properties.Items; EditValue is the chosen item (null with none).</summary>
    public class ComboBoxEdit : BaseEdit
    {
        /// <summary>
        /// DropDownList allows only a choice from Items. The DevExpress ComboBoxEdit by default
        /// also lets the user type any text, which then becomes EditValue.
        /// </summary>
        private readonly ComboBox vrcLista = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };

        public ComboBoxEdit()
        {
            Properties.Zmiana = () =>
            {
                vrcLista.Items.Clear();
                foreach (object vrdElement in Properties.Items)
                {
                    vrcLista.Items.Add(vrdElement);
                }
                Pokaz();
            };
            vrcLista.SelectedIndexChanged += (s, e) =>
            {
                if (vrcLista.SelectedIndex >= 0)
                {
                    Przyjmij(Properties.Items[vrcLista.SelectedIndex]);
                }
            };
            Controls.Add(vrcLista);
        }

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        protected override void PokazWartosc()
        {
            vrcLista.SelectedIndex = Properties.Items.IndexOf(EditValue);
        }
    }

    /// <summary>A date picker; EditValue is a DateTime or null.</summary>
    public class DateEdit : BaseEdit
    {
        private readonly DateTimePicker vrcData = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Short };

        public DateEdit()
        {
            vrcData.ValueChanged += (s, e) => Przyjmij(vrcData.Value);
            Controls.Add(vrcData);
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        /// <summary>The date held, DateTime.MinValue with none.</summary>
        public System.DateTime DateTime
        {
            get { return EditValue is System.DateTime ? (System.DateTime)EditValue : System.DateTime.MinValue; }
            set { EditValue = value; }
        }

        /// <summary>
        /// A null EditValue, or a date outside the picker's range, leaves the picker on its
        /// previous date. The DevExpress DateEdit shows an empty box for null.
        /// </summary>
        protected override void PokazWartosc()
        {
            if (EditValue is System.DateTime && DateTime >= DateTimePicker.MinimumDateTime && DateTime <= DateTimePicker.MaximumDateTime)
            {
                vrcData.Value = DateTime;
            }
        }
    }

    /// <summary>
    /// Lists the rows of Properties.DataSource by DisplayMember; EditValue is the ValueMember value of the
    /// chosen row (null with none). Follows changes of the list.
    /// </summary>
    public class LookUpEdit : BaseEdit
    {
        private readonly ComboBox vrcLista = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private IBindingList vrcObserwowana;

        public LookUpEdit()
        {
            Properties.Zmiana = Zaladuj;
            vrcLista.SelectedIndexChanged += (s, e) =>
            {
                if (vrcLista.SelectedIndex >= 0)
                {
                    Przyjmij(Properties.Pole(Properties.Wiersze()[vrcLista.SelectedIndex], Properties.ValueMember));
                }
            };
            Controls.Add(vrcLista);
        }

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        private void Zaladuj()
        {
            IList vrtWiersze = Properties.Wiersze();
            if (vrcObserwowana != vrtWiersze)
            {
                if (vrcObserwowana != null)
                {
                    vrcObserwowana.ListChanged -= Obserwowana_ListChanged;
                }
                vrcObserwowana = vrtWiersze as IBindingList;
                if (vrcObserwowana != null)
                {
                    vrcObserwowana.ListChanged += Obserwowana_ListChanged;
                }
            }
            vrcLista.Items.Clear();
            foreach (object vrdWiersz in vrtWiersze)
            {
                vrcLista.Items.Add(Convert.ToString(Properties.Pole(vrdWiersz, Properties.DisplayMember)));
            }
            Pokaz();
        }

        private void Obserwowana_ListChanged(object sender, ListChangedEventArgs e)
        {
            Zaladuj();
        }

        protected override void PokazWartosc()
        {
            IList vrtWiersze = Properties.Wiersze();
            int vrtIndeks = -1;
            for (int i = 0; i < vrtWiersze.Count && EditValue != null; i++)
            {
                if (Equals(Properties.Pole(vrtWiersze[i], Properties.ValueMember), EditValue))
                {
                    vrtIndeks = i;
                    break;
                }
            }
            if (vrtIndeks < vrcLista.Items.Count)
            {
                vrcLista.SelectedIndex = vrtIndeks;
            }
        }
    }

    /// <summary>A check box; EditValue is the Checked state.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox vrcPole = new CheckBox { Dock = DockStyle.Fill };

        public CheckEdit()
        {
            EditValue = false;
            Properties.Zmiana = () => vrcPole.Text = Properties.Caption;
            vrcPole.CheckedChanged += (s, e) => Przyjmij(vrcPole.Checked);
            Controls.Add(vrcPole);
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        protected override void PokazWartosc()
        {
            vrcPole.Checked = Checked;
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            if (CheckedChanged != null)
            {
                CheckedChanged(this, e);
            }
        }
    }

    /// <summary>
    /// Radio buttons for Properties.Items laid out in Properties.Columns columns. SelectedIndex is kept on
    /// its own, since several items may share one value; EditValue is the chosen item's value.
    /// </summary>
    public class RadioGroup : BaseEdit
    {
        private readonly List<RadioButton> vrcPrzyciski = new List<RadioButton>();
        private int vrcIndeks = -1;

        public RadioGroup()
        {
            Properties.Zmiana = Zbuduj;
        }

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();

        public int SelectedIndex
        {
            get { return vrcIndeks; }
            set
            {
                vrcIndeks = value >= 0 && value < Properties.Items.Count ? value : -1;
                EditValue = vrcIndeks >= 0 ? Properties.Items[vrcIndeks].Value : null;
            }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                if (vrcIndeks < 0 || !Equals(Properties.Items[vrcIndeks].Value, value))
                {
                    vrcIndeks = Indeks(value);
                }
                base.EditValue = value;
                Pokaz();
            }
        }

        private int Indeks(object vrpWartosc)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                if (Equals(Properties.Items[i].Value, vrpWartosc))
                {
                    return i;
                }
            }
            return -1;
        }

        private void Zbuduj()
        {
            foreach (RadioButton vrdPrzycisk in vrcPrzyciski)
            {
                Controls.Remove(vrdPrzycisk);
                vrdPrzycisk.Dispose();
            }
            vrcPrzyciski.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int vrtIndeks = i;
                RadioButton vrtPrzycisk = new RadioButton { Text = Properties.Items[i].Description };
                vrtPrzycisk.CheckedChanged += (s, e) =>
                {
                    if (vrtPrzycisk.Checked && !Pokazywanie)
                    {
                        SelectedIndex = vrtIndeks;
                    }
                };
                vrcPrzyciski.Add(vrtPrzycisk);
                Controls.Add(vrtPrzycisk);
            }
            if (vrcIndeks < 0 || vrcIndeks >= Properties.Items.Count)
            {
                vrcIndeks = Indeks(EditValue);
            }
            Pokaz();
            PerformLayout();
        }

        protected override void PokazWartosc()
        {
            for (int i = 0; i < vrcPrzyciski.Count; i++)
            {
                vrcPrzyciski[i].Checked = i == vrcIndeks;
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int vrtKolumny = Properties.Columns > 0 ? Properties.Columns : Math.Max(vrcPrzyciski.Count, 1);
            int vrtWiersze = Math.Max((vrcPrzyciski.Count + vrtKolumny - 1) / vrtKolumny, 1);
            for (int i = 0; i < vrcPrzyciski.Count; i++)
            {
                vrcPrzyciski[i].SetBounds(i % vrtKolumny * Width / vrtKolumny, i / vrtKolumny * Height / vrtWiersze, Width / vrtKolumny, Height / vrtWiersze);
            }
        }
    }

    /// <summary>Draws its EditValue image; ToolTip is the text its ToolTipController shows.</summary>
    public class PictureEdit : BaseEdit
    {
        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();
        public string ToolTip { get; set; }
        public ToolTipController ToolTipController { get; set; }

        protected override void PokazWartosc()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image vrtObraz = EditValue as Image;
            if (vrtObraz != null)
            {
                e.Graphics.DrawImage(vrtObraz, ClientRectangle);
            }
        }
    }

    /// <summary>Sizes itself to its text, as the labels of the forms expect.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        /// <summary>
        /// Appearance is only stored on both LabelControl and SimpleButton. DevExpress applies its
        /// font and colours to the control.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class SimpleButton : Button
    {
        /// <summary>
        /// As with LabelControl, nothing here reads Appearance.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }
    public enum BorderStyles { Default, NoBorder }

    /// <summary>Every button is shown as "..." whatever its kind.</summary>
    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines vrpRodzaj) { }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton vrpPrzycisk) { Button = vrpPrzycisk; }

        public EditorButton Button { get; }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object vrpWartosc, string vrpOpis)
        {
            Value = vrpWartosc;
            Description = vrpOpis;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A column of a lookup's list; not shown: the list shows DisplayMember.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string vrpPole, string vrpNaglowek, int vrpSzerokosc, FormatType vrpFormat, string vrpWzor, bool vrpWidoczna, HorzAlignment vrpWyrownanie) { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor's settings; Zmiana tells the editor to show a change.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        internal Action Zmiana;

        public string Name { get; set; }
        /// <summary>
        /// AutoHeight, Appearance and BorderStyle are only stored and no editor here reads them.
        /// DevExpress applies them to the editor's height, look and border.
        /// </summary>
        public bool AutoHeight { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }

        protected void Zmien()
        {
            if (Zmiana != null)
            {
                Zmiana();
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char vrcZnakHasla;

        public char PasswordChar
        {
            get { return vrcZnakHasla; }
            set { vrcZnakHasla = value; Zmien(); }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons.Zmiana = Zmien;
        }

        public Kolekcja<EditorButton> Buttons { get; } = new Kolekcja<EditorButton>();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items.Zmiana = Zmien;
        }

        public Kolekcja<object> Items { get; } = new Kolekcja<object>();
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit VistaTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object vrcZrodlo;
        private string vrcPoleOpisu;
        private string vrcPoleWartosci;

        public object DataSource { get { return vrcZrodlo; } set { vrcZrodlo = value; Zmien(); } }
        public string DisplayMember { get { return vrcPoleOpisu; } set { vrcPoleOpisu = value; Zmien(); } }
        public string ValueMember { get { return vrcPoleWartosci; } set { vrcPoleWartosci = value; Zmien(); } }
        /// <summary>
        /// Only stored: with no row chosen the list in this stub is blank, whereas the DevExpress
        /// LookUpEdit shows NullText.
        /// </summary>
        public string NullText { get; set; }
        public Kolekcja<LookUpColumnInfo> Columns { get; } = new Kolekcja<LookUpColumnInfo>();

        /// <summary>The row of DataSource whose ValueMember equals the key (a DataRowView for tables), or null.</summary>
        public object GetDataSourceRowByKeyValue(object vrpKlucz)
        {
            foreach (object vrdWiersz in Wiersze())
            {
                if (Equals(Pole(vrdWiersz, ValueMember), vrpKlucz))
                {
                    return vrdWiersz;
                }
            }
            return null;
        }

        internal IList Wiersze()
        {
            return vrcZrodlo == null ? new object[0] : (IList)ListBindingHelper.GetList(vrcZrodlo);
        }

        internal object Pole(object vrpWiersz, string vrpPole)
        {
            PropertyDescriptor vrtPole = string.IsNullOrEmpty(vrpPole) ? null : ListBindingHelper.GetListItemProperties(vrcZrodlo).Find(vrpPole, true);
            return vrtPole == null ? vrpWiersz : vrtPole.GetValue(vrpWiersz);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string vrcOpis;

        public string Caption { get { return vrcOpis; } set { vrcOpis = value; Zmien(); } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private int vrcKolumny;

        public RepositoryItemRadioGroup()
        {
            Items.Zmiana = Zmien;
        }

        public Kolekcja<RadioGroupItem> Items { get; } = new Kolekcja<RadioGroupItem>();
        public int Columns { get { return vrcKolumny; } set { vrcKolumny = value; Zmien(); } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem { }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Shows errors through a WinForms ErrorProvider and remembers which controls have one.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider vrcBledy = new ErrorProvider();
        private readonly List<Control> vrcZBledem = new List<Control>();

        public DXErrorProvider() { }
        public DXErrorProvider(IContainer vrpKontener) { vrpKontener.Add(this); }

        public ContainerControl ContainerControl
        {
            get { return vrcBledy.ContainerControl; }
            set { vrcBledy.ContainerControl = value; }
        }

        public bool HasErrors { get { return vrcZBledem.Count > 0; } }

        public void SetError(Control vrpKontrolka, string vrpTekst)
        {
            vrcBledy.SetError(vrpKontrolka, vrpTekst);
            vrcZBledem.Remove(vrpKontrolka);
            if (!string.IsNullOrEmpty(vrpTekst))
            {
                vrcZBledem.Add(vrpKontrolka);
            }
        }

        public void ClearErrors()
        {
            foreach (Control vrdKontrolka in vrcZBledem)
            {
                vrcBledy.SetError(vrdKontrolka, "");
            }
            vrcZBledem.Clear();
        }

        protected override void Dispose(bool vrpZwolnij)
        {
            if (vrpZwolnij)
            {
                vrcBledy.Dispose();
            }
            base.Dispose(vrpZwolnij);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage vrcWybrana;

        /// <summary>May be set before the page is added; it is selected once it is.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                vrcWybrana = value;
                if (TabPages.Contains(value))
                {
                    SelectedTab = value;
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == vrcWybrana)
            {
                SelectedTab = vrcWybrana;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class XtraTabPage : TabPage { }
}
