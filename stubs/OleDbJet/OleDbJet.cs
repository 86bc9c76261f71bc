// Stand-in for the Jet OLE DB provider: System.Data.OleDb with "PROVIDER=Microsoft.Jet.OLEDB.4.0;
// Data Source=...\Name.mdb", which Mono does not implement (its OleDbConnection throws and its
// finalizer then ends the process). The same tables are reached through ODBC: the .mdb file name
// is the DSN (…\Delfin.mdb -> DSN=Delfin, see odbc/odbc.ini), and Jet's #date# literals become
// quoted dates. Only the members the parts call.
//
// Compiled as source into each part that uses OleDb (types declared in source win over
// System.Data's, warning CS0436; a separate assembly would clash, CS0433):
//   <Compile Include="..\stubs\OleDbJet\OleDbJet.cs" Link="stubs\OleDbJet.cs" />
// The first OleDbConnection points the "System.Data.OleDb" row of DbProviderFactories at this
// OleDbFactory. When several parts carry it in one process, GetFactory hands out the copy that
// registered last; the copies work together (a command reaches any copy's ODBC connection
// through IServiceProvider), but `x is OleDbConnection` holds only for the part's own copy.
using System.Data.Common;
using System.Data.Odbc;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public sealed class OleDbFactory : DbProviderFactory
    {
        public static readonly OleDbFactory Instance = new OleDbFactory();

        public override DbCommand CreateCommand() { return new OleDbCommand(); }
        public override DbDataAdapter CreateDataAdapter() { return new OleDbDataAdapter(); }

        internal static void Registra()
        {
            var tabla = (DataTable)typeof(DbProviderFactories)
                .GetMethod("GetProviderTable", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            lock (tabla)
            {
                var columna = tabla.Columns["AssemblyQualifiedName"];
                columna.ReadOnly = false;
                foreach (DataRow fila in tabla.Rows)
                    if ((string)fila["InvariantName"] == "System.Data.OleDb")
                        fila[columna] = typeof(OleDbFactory).AssemblyQualifiedName;
                columna.ReadOnly = true;
            }
        }
    }

    public sealed class OleDbConnection : DbConnection, IServiceProvider
    {
        private readonly OdbcConnection odbc = new OdbcConnection();
        private string cadena = "";

        static OleDbConnection() { OleDbFactory.Registra(); }

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        /// <summary>The Jet string as given; the ODBC one is "DSN=" + the .mdb file's name.</summary>
        public override string ConnectionString
        {
            get { return cadena; }
            set
            {
                cadena = value ?? "";
                var b = new DbConnectionStringBuilder { ConnectionString = cadena };
                object archivo;
                odbc.ConnectionString = b.TryGetValue("Data Source", out archivo)
                    ? "DSN=" + Path.GetFileNameWithoutExtension(archivo.ToString().Replace('\\', '/'))
                    : cadena;
            }
        }

        public override string Database { get { return odbc.Database; } }
        public override string DataSource { get { return odbc.DataSource; } }
        public override string ServerVersion { get { return odbc.ServerVersion; } }
        public override ConnectionState State { get { return odbc.State; } }
        public override void Open() { odbc.Open(); }
        public override void Close() { odbc.Close(); }
        public override void ChangeDatabase(string databaseName) { odbc.ChangeDatabase(databaseName); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return odbc.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new OleDbCommand { Connection = this }; }
        protected override DbProviderFactory DbProviderFactory { get { return OleDbFactory.Instance; } }
        public object GetService(Type tipo) { return tipo == typeof(OdbcConnection) ? odbc : null; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) odbc.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class OleDbCommand : DbCommand
    {
        private readonly OdbcCommand odbc = new OdbcCommand();
        private DbConnection conexion;

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get { return odbc.CommandTimeout; } set { odbc.CommandTimeout = value; } }
        public override CommandType CommandType { get { return odbc.CommandType; } set { odbc.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return odbc.UpdatedRowSource; } set { odbc.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return conexion; } set { conexion = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return odbc.Parameters; } }
        protected override DbTransaction DbTransaction { get { return odbc.Transaction; } set { odbc.Transaction = (OdbcTransaction)value; } }
        protected override DbParameter CreateDbParameter() { return odbc.CreateParameter(); }
        public override void Cancel() { odbc.Cancel(); }
        public override void Prepare() { Prepara().Prepare(); }
        public override int ExecuteNonQuery() { return Prepara().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Prepara().ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Prepara().ExecuteReader(behavior); }

        private OdbcCommand Prepara()
        {
            var proveedor = conexion as IServiceProvider;
            odbc.Connection = proveedor != null ? (OdbcConnection)proveedor.GetService(typeof(OdbcConnection)) : (OdbcConnection)conexion;
            odbc.CommandText = Jet(CommandText);
            return odbc;
        }

        /// <summary>Jet date literals, #y/m/d#, as 'y-m-d'.</summary>
        internal static string Jet(string sql)
        {
            return Regex.Replace(sql, @"#(\d{4})/(\d{1,2})/(\d{1,2})#",
                m => "'" + m.Groups[1].Value + "-" + m.Groups[2].Value.PadLeft(2, '0') + "-" + m.Groups[3].Value.PadLeft(2, '0') + "'");
        }
    }

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
    }
}
