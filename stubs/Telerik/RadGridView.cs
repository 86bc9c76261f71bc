// Stand-in for the commercial WinForms grid (RadGridView and the few types around it) that 017_LordaTor's forms use:
// only the members they call, on a DataGridView. Binds a list, hides columns, puts the rows of a self-relation
// (child column value = parent column value) right under their parent row and raises RowFormatting for each row.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>
    /// Wraps a DataGridView. Setting DataSource makes one column per item property and calls Llena,
    /// which Relations.Add also calls, to rebuild both the DataGridView rows and the Rows list in
    /// the same order. Each row holds a copy of its item's property values keyed by property name.
    /// </summary>
    public enum GradientStyles { Solid, Linear, Radial }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode { None, Fill }

    public class TableViewDefinition { }

    public class GridViewTemplate : ISupportInitialize
    {
        /// <summary>
        /// AllowAddNewRow is only stored here, and the inner grid never offers a new row; in
        /// Telerik, setting it shows the row for adding new items.
        /// </summary>
        public bool AllowAddNewRow { get; set; }
        public bool AllowColumnReorder { get; set; }
        public TableViewDefinition ViewDefinition { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GridViewRelation
    {
        public GridViewRelation(GridViewTemplate parentTemplate, GridViewTemplate childTemplate)
        {
            ParentTemplate = parentTemplate;
            ChildTemplate = childTemplate;
        }
        public GridViewTemplate ParentTemplate { get; }
        public GridViewTemplate ChildTemplate { get; }
        public List<string> ParentColumnNames { get; } = new List<string>();
        public List<string> ChildColumnNames { get; } = new List<string>();
    }

    public class GridViewRelationCollection
    {
        readonly RadGridView grid;
        readonly List<GridViewRelation> relaciones = new List<GridViewRelation>();
        internal GridViewRelationCollection(RadGridView grid) { this.grid = grid; }
        internal IEnumerable<GridViewRelation> Todas { get { return relaciones; } }
        public void Add(GridViewRelation relation) { relaciones.Add(relation); grid.Llena(); }
    }

    public class GridViewDataColumn
    {
        readonly DataGridViewColumn columna;
        internal GridViewDataColumn(DataGridViewColumn columna) { this.columna = columna; }
        public bool IsVisible { get { return columna.Visible; } set { columna.Visible = value; } }
    }

    public class GridViewColumnCollection
    {
        readonly DataGridView vista;
        internal GridViewColumnCollection(DataGridView vista) { this.vista = vista; }
        public GridViewDataColumn this[string name]
        {
            get { return vista.Columns.Contains(name) ? new GridViewDataColumn(vista.Columns[name]) : null; }
        }
    }

    public class GridViewCellInfo
    {
        public object Value { get; internal set; }
    }

    public class GridViewRowInfo
    {
        readonly Dictionary<string, GridViewCellInfo> celdas = new Dictionary<string, GridViewCellInfo>(StringComparer.OrdinalIgnoreCase);
        internal GridViewRowInfo(PropertyDescriptorCollection propiedades, object elemento)
        {
            foreach (PropertyDescriptor p in propiedades)
                celdas[p.Name] = new GridViewCellInfo { Value = p.GetValue(elemento) };
        }
        public IDictionary<string, GridViewCellInfo> Cells { get { return celdas; } }
    }

    public class GridRowElement
    {
        internal GridRowElement(GridViewRowInfo rowInfo) { RowInfo = rowInfo; }
        public GridViewRowInfo RowInfo { get; }
        public bool DrawFill { get; set; }
        public GradientStyles GradientStyle { get; set; }
        public Color BackColor { get; set; } = Color.Empty;
    }

    public class RowFormattingEventArgs : EventArgs
    {
        public RowFormattingEventArgs(GridRowElement rowElement) { RowElement = rowElement; }
        public GridRowElement RowElement { get; }
    }

    public delegate void RowFormattingEventHandler(object sender, RowFormattingEventArgs e);

    public class RadGridView : Control, ISupportInitialize
    {
        readonly DataGridView vista = new DataGridView();
        object origen;
        PropertyDescriptorCollection propiedades;

        public RadGridView()
        {
            vista.Dock = DockStyle.Fill;
            vista.AllowUserToAddRows = false;
            vista.AllowUserToDeleteRows = false;
            vista.RowHeadersVisible = false;
            vista.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Controls.Add(vista);
            Columns = new GridViewColumnCollection(vista);
            Relations = new GridViewRelationCollection(this);
        }

        public event RowFormattingEventHandler RowFormatting;

        public GridViewTemplate MasterTemplate { get; } = new GridViewTemplate();
        public GridViewColumnCollection Columns { get; }
        public GridViewRelationCollection Relations { get; }

        /// <summary>The rows as shown, top to bottom (children right under their parent).</summary>
        public List<GridViewRowInfo> Rows { get; } = new List<GridViewRowInfo>();

        public bool ReadOnly { get { return vista.ReadOnly; } set { vista.ReadOnly = value; } }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return vista.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill ? GridViewAutoSizeColumnsMode.Fill : GridViewAutoSizeColumnsMode.None; }
            set { vista.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }

        public object DataSource
        {
            get { return origen; }
            set
            {
                // Values are copied into rows only when Llena runs, and list change notifications
                // are not followed; Telerik updates its rows from an IBindingList source.
                origen = value;
                propiedades = ListBindingHelper.GetListItemProperties(value);
                vista.Columns.Clear();
                foreach (PropertyDescriptor p in propiedades)
                    vista.Columns.Add(p.Name, p.DisplayName);
                Llena();
            }
        }

        /// <summary>
        /// These do nothing here, while Telerik suspends and resumes its layout between BeginInit
        /// and EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Lays out the rows: with a self-relation, each row followed by the rows whose child column holds its parent column's value.</summary>
        internal void Llena()
        {
            vista.Rows.Clear();
            Rows.Clear();
            if (origen == null) return;
            var filas = new List<GridViewRowInfo>();
            foreach (object elemento in (System.Collections.IEnumerable)ListBindingHelper.GetList(origen))
                filas.Add(new GridViewRowInfo(propiedades, elemento));

            GridViewRelation rel = null;
            foreach (var r in Relations.Todas)
                if (r.ParentTemplate == MasterTemplate && r.ChildTemplate == MasterTemplate && r.ParentColumnNames.Count > 0 && r.ChildColumnNames.Count > 0)
                    rel = r;
            if (rel == null)
            {
                foreach (var f in filas) Agrega(f);
                return;
            }
            string padre = rel.ParentColumnNames[0], hijo = rel.ChildColumnNames[0];
            var claves = new HashSet<string>();
            foreach (var f in filas) claves.Add(Convert.ToString(f.Cells[padre].Value));
            var puestas = new HashSet<GridViewRowInfo>();
            foreach (var f in filas)
                if (!claves.Contains(Convert.ToString(f.Cells[hijo].Value)))
                    AgregaConHijos(f, filas, padre, hijo, puestas);
        }

        void AgregaConHijos(GridViewRowInfo fila, List<GridViewRowInfo> filas, string padre, string hijo, HashSet<GridViewRowInfo> puestas)
        {
            if (!puestas.Add(fila)) return;
            Agrega(fila);
            string clave = Convert.ToString(fila.Cells[padre].Value);
            foreach (var f in filas)
                if (Convert.ToString(f.Cells[hijo].Value) == clave)
                    AgregaConHijos(f, filas, padre, hijo, puestas);
        }

        void Agrega(GridViewRowInfo fila)
        {
            var valores = new object[propiedades.Count];
            for (int i = 0; i < valores.Length; i++) valores[i] = fila.Cells[propiedades[i].Name].Value;
            var dgvFila = vista.Rows[vista.Rows.Add(valores)];
            Rows.Add(fila);
            var elemento = new GridRowElement(fila);
            // This fires once per row, each time with a new element, and ignores GradientStyle.
            // Telerik raises RowFormatting again on each redraw, using row elements that it
            // reuses.
            RowFormatting?.Invoke(this, new RowFormattingEventArgs(elemento));
            if (elemento.DrawFill && !elemento.BackColor.IsEmpty)
                dgvFila.DefaultCellStyle.BackColor = elemento.BackColor;
        }
    }
}
