// Stands in for DevExpress WinForms (DevExpress.XtraGrid and its views and columns, TextExportOptions of
// DevExpress.XtraPrinting): a small working replacement built on plain WinForms, holding only what the
// program uses. The grid shows its MainView's visible columns in a DataGridView bound to its DataSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows the visible columns of MainView, ordered by VisibleIndex, bound to DataSource/DataMember.
    /// A click in a check-box column's cell raises GridView.CellValueChanging once, with the row made
    /// current first; the grid writes nothing itself. Load is raised once, after the control is created.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        private readonly DataGridView vrcSiatka = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };
        private object vrcZrodlo;
        private string vrcCzlonek = "";
        private BaseView vrcWidok;
        private bool vrcInicjalizacja;
        private bool vrcZaladowany;

        public GridControl()
        {
            vrcSiatka.CellClick += Siatka_CellClick;
            vrcSiatka.DataError += (s, e) => e.ThrowException = false;
            // A width the user drags is kept in its GridColumn, without rebuilding the grid.
            vrcSiatka.ColumnWidthChanged += (s, e) => ((GridColumn)e.Column.Tag).vrcSzerokosc = e.Column.Width;
            Controls.Add(vrcSiatka);
        }

        public event EventHandler Load;

        public object DataSource { get { return vrcZrodlo; } set { vrcZrodlo = value; Zbuduj(); } }
        public string DataMember { get { return vrcCzlonek; } set { vrcCzlonek = value ?? ""; Zbuduj(); } }
        public object MenuManager { get; set; }
        public Kolekcja<BaseView> ViewCollection { get; } = new Kolekcja<BaseView>();

        public BaseView MainView
        {
            get { return vrcWidok; }
            set
            {
                vrcWidok = value;
                value.GridControl = this;
                Zbuduj();
            }
        }

        /// <summary>Rebuilds the shown columns after a change of the data or of the view's columns.</summary>
        internal void Zbuduj()
        {
            if (vrcInicjalizacja)
            {
                return;
            }
            // A BindingSource still being initialized does not know its columns yet: build once it does.
            ISupportInitializeNotification vrtZrodlo = vrcZrodlo as ISupportInitializeNotification;
            if (vrtZrodlo != null && !vrtZrodlo.IsInitialized)
            {
                vrtZrodlo.Initialized -= Zrodlo_Initialized;
                vrtZrodlo.Initialized += Zrodlo_Initialized;
                return;
            }
            vrcSiatka.DataSource = null;
            vrcSiatka.Columns.Clear();
            PropertyDescriptorCollection vrtPola = Pola();
            foreach (GridColumn vrdKolumna in Kolumny())
            {
                PropertyDescriptor vrtPole = vrtPola == null ? null : vrtPola.Find(vrdKolumna.FieldName, true);
                bool vrtZnacznik = vrtPole != null && vrtPole.PropertyType == typeof(bool);
                DataGridViewColumn vrtKolumna = vrtZnacznik ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                vrtKolumna.Name = vrdKolumna.Name;
                vrtKolumna.DataPropertyName = vrdKolumna.FieldName;
                vrtKolumna.HeaderText = vrdKolumna.Caption;
                vrtKolumna.Width = vrdKolumna.Width;
                vrtKolumna.DefaultCellStyle.Format = vrdKolumna.DisplayFormat.FormatString;
                // Check boxes are not written by the grid: the CellValueChanging handler does it.
                vrtKolumna.ReadOnly = vrtZnacznik || !vrdKolumna.OptionsColumn.AllowEdit;
                vrtKolumna.Tag = vrdKolumna;
                vrcSiatka.Columns.Add(vrtKolumna);
            }
            vrcSiatka.DataMember = vrcCzlonek;
            vrcSiatka.DataSource = vrcZrodlo;
        }

        private void Zrodlo_Initialized(object sender, EventArgs e)
        {
            ((ISupportInitializeNotification)sender).Initialized -= Zrodlo_Initialized;
            Zbuduj();
        }

        private PropertyDescriptorCollection Pola()
        {
            return vrcZrodlo == null ? null : ListBindingHelper.GetListItemProperties(ListBindingHelper.GetList(vrcZrodlo, vrcCzlonek));
        }

        /// <summary>The visible columns of the main view, ordered by VisibleIndex.</summary>
        private List<GridColumn> Kolumny()
        {
            GridView vrtWidok = vrcWidok as GridView;
            return vrtWidok == null ? new List<GridColumn>()
                : vrtWidok.Columns.Where(k => k.Visible).OrderBy(k => k.VisibleIndex).ToList();
        }

        /// <summary>
        /// Only a click in a check-box cell raises CellValueChanging in this stub, carrying the
        /// toggled value, while DevExpress raises it whenever the editor of any editable cell
        /// changes its value.
        /// </summary>
        private void Siatka_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(vrcSiatka.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
            {
                return;
            }
            GridColumn vrtKolumna = (GridColumn)vrcSiatka.Columns[e.ColumnIndex].Tag;
            if (!vrtKolumna.OptionsColumn.AllowEdit)
            {
                return;
            }
            BindingSource vrtZrodlo = vrcZrodlo as BindingSource;
            if (vrtZrodlo != null && vrcCzlonek == "")
            {
                vrtZrodlo.Position = e.RowIndex;
            }
            else
            {
                BindingContext[vrcZrodlo, vrcCzlonek].Position = e.RowIndex;
            }
            object vrtWartosc = vrcSiatka[e.ColumnIndex, e.RowIndex].Value;
            ((GridView)vrcWidok).PodnosZmiane(new CellValueChangedEventArgs(vrtKolumna, !(vrtWartosc is bool && (bool)vrtWartosc)));
        }

        /// <summary>Shows the data's current values again.</summary>
        internal void OdswiezDane()
        {
            // Only a BindingSource is told to re-read its items; any other data source just gets a
            // repaint, while DevExpress's RefreshData updates the view from whatever data source
            // it is bound to.
            BindingSource vrtZrodlo = vrcZrodlo as BindingSource;
            if (vrtZrodlo != null)
            {
                vrtZrodlo.ResetBindings(false);
            }
            vrcSiatka.Invalidate();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!vrcZaladowany)
            {
                vrcZaladowany = true;
                // Raised after the creation now under way ends, so the container's own Load comes first.
                BeginInvoke(new MethodInvoker(() =>
                {
                    if (Load != null && !IsDisposed)
                    {
                        Load(this, EventArgs.Empty);
                    }
                }));
            }
        }

        /// <summary>Header and rows as the grid shows them: visible columns, formatted values.</summary>
        private List<string[]> Wiersze()
        {
            List<GridColumn> vrtKolumny = Kolumny();
            PropertyDescriptorCollection vrtPola = Pola();
            List<string[]> vrtWiersze = new List<string[]> { vrtKolumny.Select(k => k.Caption).ToArray() };
            if (vrcZrodlo != null)
            {
                foreach (object vrdWiersz in (IList)ListBindingHelper.GetList(vrcZrodlo, vrcCzlonek))
                {
                    vrtWiersze.Add(vrtKolumny.Select(k =>
                    {
                        PropertyDescriptor vrtPole = vrtPola.Find(k.FieldName, true);
                        return vrtPole == null ? "" : k.DisplayFormat.Formatuj(vrtPole.GetValue(vrdWiersz));
                    }).ToArray());
                }
            }
            return vrtWiersze;
        }

        /// <summary>A modal preview window that draws the rows itself, closed by its "Zamknij" button.</summary>
        public void ShowPrintPreview()
        {
            // DevExpress builds this preview with its printing library, with pages, printing and
            // export, while here the window only draws the header and rows on a scrolling panel
            // and cannot print.
            List<string[]> vrtWiersze = Wiersze();
            List<GridColumn> vrtKolumny = Kolumny();
            using (Form vrtOkno = new Form())
            using (Font vrtPogrubiona = new Font(Font, FontStyle.Bold))
            {
                vrtOkno.Text = "Podgląd wydruku";
                vrtOkno.StartPosition = FormStartPosition.CenterScreen;
                vrtOkno.Size = new Size(800, 600);
                vrtOkno.ShowInTaskbar = false;
                Panel vrtStrona = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
                int vrtWysokosc = Font.Height + 6;
                vrtStrona.AutoScrollMinSize = new Size(vrtKolumny.Sum(k => k.Width) + 40, vrtWiersze.Count * vrtWysokosc + 40);
                vrtStrona.Paint += (s, e) =>
                {
                    e.Graphics.TranslateTransform(vrtStrona.AutoScrollPosition.X + 20, vrtStrona.AutoScrollPosition.Y + 20);
                    for (int w = 0; w < vrtWiersze.Count; w++)
                    {
                        int vrtLewo = 0;
                        for (int k = 0; k < vrtKolumny.Count; k++)
                        {
                            Rectangle vrtKomorka = new Rectangle(vrtLewo, w * vrtWysokosc, vrtKolumny[k].Width, vrtWysokosc);
                            e.Graphics.DrawRectangle(Pens.Gray, vrtKomorka);
                            TextRenderer.DrawText(e.Graphics, vrtWiersze[w][k], w == 0 ? vrtPogrubiona : Font, vrtKomorka, Color.Black,
                                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                            vrtLewo += vrtKolumny[k].Width;
                        }
                    }
                };
                Button vrtZamknij = new Button { Text = "Zamknij", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
                vrtOkno.Controls.Add(vrtStrona);
                vrtOkno.Controls.Add(vrtZamknij);
                vrtOkno.CancelButton = vrtZamknij;
                vrtOkno.ShowDialog();
            }
        }

        /// <summary>Writes the header and the rows (UTF-8), fields joined by the options' separator.</summary>
        public void ExportToText(string vrpPlik, TextExportOptions vrpOpcje)
        {
            File.WriteAllLines(vrpPlik, Wiersze().Select(w => string.Join(vrpOpcje.Separator, w.Select(p =>
                p.Contains(vrpOpcje.Separator) || p.Contains("\"") ? "\"" + p.Replace("\"", "\"\"") + "\"" : p))), Encoding.UTF8);
        }

        void ISupportInitialize.BeginInit()
        {
            vrcInicjalizacja = true;
        }

        void ISupportInitialize.EndInit()
        {
            vrcInicjalizacja = false;
            Zbuduj();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        /// <summary>
        /// Empty in this stub, while DevExpress views hold back their updates between BeginInit and
        /// EndInit; here each column change made then still calls GridControl.Zbuduj, which skips
        /// it only while the GridControl itself is initializing.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>
    /// Carries no row handle, unlike DevExpress's arguments; a handler finds the row as the data
    /// source's current item, which Siatka_CellClick sets before raising the event.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(GridColumn vrpKolumna, object vrpWartosc)
        {
            Column = vrpKolumna;
            Value = vrpWartosc;
        }

        public GridColumn Column { get; }
        public object Value { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        public GridView()
        {
            Columns.Zmiana = () =>
            {
                foreach (GridColumn vrdKolumna in Columns)
                {
                    vrdKolumna.Widok = this;
                }
                Zmien();
            };
        }

        public Kolekcja<GridColumn> Columns { get; } = new Kolekcja<GridColumn>();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event CellValueChangedEventHandler CellValueChanging;

        public void RefreshData()
        {
            if (GridControl != null)
            {
                GridControl.OdswiezDane();
            }
        }

        internal void Zmien()
        {
            if (GridControl != null)
            {
                GridControl.Zbuduj();
            }
        }

        internal void PodnosZmiane(CellValueChangedEventArgs e)
        {
            if (CellValueChanging != null)
            {
                CellValueChanging(this, e);
            }
        }
    }

    /// <summary>
    /// This option class and the ones below only store their values and nothing in the stub reads
    /// them, while in DevExpress they change the view, for example ShowGroupPanel shows the group
    /// panel and AllowColumnMoving lets the user drag columns.
    /// </summary>
    public class GridOptionsBehavior { public DefaultBoolean AllowAddRows { get; set; } }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowQuickHideColumns { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
        public bool ShowGroupSortSummaryItems { get; set; }
    }

    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } }

    public class GridOptionsView { public bool ShowGroupPanel { get; set; } }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column: visible while VisibleIndex is 0 or more; changes are shown at once.</summary>
    public class GridColumn
    {
        private string vrcNaglowek;
        private string vrcPole;
        internal int vrcSzerokosc = 75;
        private int vrcIndeks = -1;
        internal GridView Widok;

        public string Name { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public string Caption { get { return vrcNaglowek; } set { vrcNaglowek = value; Zmien(); } }
        public string FieldName { get { return vrcPole; } set { vrcPole = value; Zmien(); } }
        public int Width { get { return vrcSzerokosc; } set { vrcSzerokosc = value; Zmien(); } }
        public int VisibleIndex { get { return vrcIndeks; } set { vrcIndeks = Math.Max(value, -1); Zmien(); } }

        /// <summary>Showing a hidden column puts it after the visible ones.</summary>
        public bool Visible
        {
            get { return vrcIndeks >= 0; }
            set
            {
                if (value != Visible)
                {
                    VisibleIndex = value ? (Widok == null ? 0 : Widok.Columns.Count(k => k.Visible)) : -1;
                }
            }
        }

        private void Zmien()
        {
            if (Widok != null)
            {
                Widok.Zmien();
            }
        }
    }

    public class OptionsColumn { public bool AllowEdit { get; set; } = true; }
}

namespace DevExpress.XtraPrinting
{
    public class TextExportOptions
    {
        public TextExportOptions(string vrpSeparator) { Separator = vrpSeparator; }

        public string Separator { get; set; }
    }
}
