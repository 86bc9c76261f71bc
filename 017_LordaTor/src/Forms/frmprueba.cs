/*
 * Shows a read-only Telerik grid filled from a hard-coded list of ExistenciaNode rows, with parent
 * rows and their child rows shown as a hierarchy. The constructor binds the flat list, hides the
 * Id and ParentId columns, and adds a relation that links the grid's template to itself through
 * those two columns. RowFormatting then paints each row by whether its IdSucursal is empty: light
 * cyan for detail rows, white for top-level rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace LordaTor.Forms
{
    internal partial class frmprueba : Form
    {
        public frmprueba()
        {
            InitializeComponent();

            radGridView1.ReadOnly = true;

            radGridView1.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            // The grid builds its columns from the ExistenciaNode properties when DataSource is
            // set, so this must come before the lookups by column name below; renaming a property
            // breaks those string keys.
            radGridView1.DataSource = ExistenciaData();

            radGridView1.Columns["Id"].IsVisible = false;
            radGridView1.Columns["ParentId"].IsVisible = false;

            // Parent and child are the same template, so the relation is self-referencing: a row's
            // children are the rows whose ParentId equals its Id. For example, Id 1 gets rows 11
            // and 12, and ParentId -1 matches no Id, so those rows have no parent.
            GridViewRelation relation = new GridViewRelation(radGridView1.MasterTemplate, radGridView1.MasterTemplate);
            relation.ParentColumnNames.Add("Id");
            relation.ChildColumnNames.Add("ParentId");
            radGridView1.Relations.Add(relation);
        }

        private void frmprueba_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds a small folder tree in the same Id/ParentId shape, with the single root using
        /// ParentId -1.
        /// </summary>
        private List<FileNode> CreateData()
        {
            List<FileNode> data = new List<FileNode>()
            {
                new FileNode() { Id = 0, ParentId = -1, Name = "C:\\", Type = "Driver" },
                new FileNode() { Id = 1, ParentId = 0, Name = "Program Files", Type = "Folder" },
                new FileNode() { Id = 2, ParentId = 0, Name = "User", Type = "Folder" },
                new FileNode() { Id = 3, ParentId = 0, Name = "Windows", Type = "Folder" },
                new FileNode() { Id = 4, ParentId = 1, Name = "Microsoft Office", Type = "Folder" },
                new FileNode() { Id = 5, ParentId = 1, Name = "Microsoft Visual Estudio", Type = "Folder" },
                new FileNode() { Id = 6, ParentId = 1, Name = "Telerik", Type = "Folder" },
                new FileNode() { Id = 7, ParentId = 2, Name = "Johnson", Type = "Folder" },
                new FileNode() { Id = 8, ParentId = 2, Name = "Smith", Type = "Folder" },
                new FileNode() { Id = 9, ParentId = 2, Name = "Jones", Type = "Folder" },
                new FileNode() { Id = 10, ParentId = 3, Name = "System32", Type = "Folder" },
                new FileNode() { Id = 11, ParentId = 3, Name = "Fonts", Type = "Folder" },
                new FileNode() { Id = 12, ParentId = 3, Name = "Help", Type = "Folder" },
            };
            return data;
        }

        private List<ExistenciaNode> ExistenciaData()
        {
            // Top-level rows use ParentId -1 and a non-empty IdSucursal. Detail rows point to
            // their parent's Id and carry empty strings everywhere except Tipo, and that empty
            // IdSucursal is what RowFormatting tests.
            List<ExistenciaNode> data = new List<ExistenciaNode>()
            {
                new ExistenciaNode() { Id = 0, ParentId = -1, IdSucursal = "DRH", Descripcion = "DIR. COMERCIAL HERMOSILLO", Sede = "Sede: SONORA", Tipo = "Sin Solicitud"},
                new ExistenciaNode() { Id = 1, ParentId = -1, IdSucursal = "DRV", Descripcion = "DIR. COMERCIAL VERACRUZ", Sede = "Sede: VERACRUZ", Tipo = "Conectando..."},
                  new ExistenciaNode() { Id = 11, ParentId = 1, IdSucursal = "", Descripcion = "", Sede = "", Tipo = "Almacén: COD_ALM     99,999.999"},
                  new ExistenciaNode() { Id = 12, ParentId = 1, IdSucursal = "", Descripcion = "", Sede = "", Tipo = "Almacén: COD_ALM     99,999.999"},
                new ExistenciaNode() { Id = 2, ParentId = -1, IdSucursal = "DRM", Descripcion = "DIR. COMERCIAL CDMX", Sede = "Sede: CDMX", Tipo = "Esperando...",},
                new ExistenciaNode() { Id = 3, ParentId = -1, IdSucursal = "PS1", Descripcion = "EMPRESA DEMO FÁBRICA", Sede = "Sede: UNICA", Tipo = "99,999.000   al: 99/XXX/9999",},
                  new ExistenciaNode() { Id = 31, ParentId = 3, IdSucursal = "", Descripcion = "", Sede = "", Tipo = "Almacén: COD_ALM     99,999.999"},
                  new ExistenciaNode() { Id = 32, ParentId = 3, IdSucursal = "", Descripcion = "", Sede = "", Tipo = "Almacén: COD_ALM     99,999.999"},
                  new ExistenciaNode() { Id = 33, ParentId = 3, IdSucursal = "", Descripcion = "", Sede = "", Tipo = "Almacén: COD_ALM     99,999.999"}
            };
            return data;
        }

        /// <summary>
        /// Each public property becomes a grid column with the same name, which the constructor and
        /// RowFormatting look up by string.
        /// </summary>
        private class ExistenciaNode
        {
            public int Id { get; set; }
            public int ParentId { get; set; }
            public string IdSucursal { get; set; }
            public string Descripcion { get; set; }
            public string Sede { get; set; }
            public string Tipo { get; set; }
        }


        private class FileNode
        {
            public int Id { get; set; }
            public int ParentId { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
        }
        /// <summary>
        /// Row elements can be reused for other rows, so both branches set the fill and color
        /// rather than only marking the detail rows. The cast expects IdSucursal to hold a string,
        /// which every row in ExistenciaData provides.
        /// </summary>
        private void radGridView1_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            if (((string)e.RowElement.RowInfo.Cells["IdSucursal"].Value).Length == 0)
            {
                e.RowElement.DrawFill = true;
                e.RowElement.GradientStyle = GradientStyles.Solid;
                e.RowElement.BackColor = System.Drawing.Color.LightCyan;
            }
            else
            {
                e.RowElement.DrawFill = true;
                e.RowElement.GradientStyle = GradientStyles.Solid;
                e.RowElement.BackColor = System.Drawing.Color.White;
            }
        }
    }
}
