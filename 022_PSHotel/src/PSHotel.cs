/*
 * Records charges against hotel rooms in a Jet database through OLE DB. Each public entry point
 * that takes a path first calls ConexionDB, which sets the shared connection field and the static
 * last path. ObtieneDatos reads tables through that connection, and GrabaBd writes through it.
 * TpvEnvio decides whether a room may take a charge by chaining lookups across CLIENTE, HABITA,
 * ESTADOS and MODOS, and Graba inserts the charge into CUENTA. ExisteArticulo and ExisteHabitacion
 * take no path, so they use whatever connection an earlier call left in place.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data;
using System.Xml.Serialization;

namespace PS_Hotel
{
    public class PSHotel
    {
        /// <summary>
        /// Set by ConexionDB and shared by ObtieneDatos and GrabaBd; it stays null until ConexionDB
        /// has run on this instance.
        /// </summary>
        OleDbConnection conexion;

        /// <summary>
        /// TpvEnvio fills slot 0 with the room number and slot 1 with the article name when it
        /// accepts a room; slots 2 and 3 are not set in this class.
        /// </summary>
        public string[] arreglos = new string[4];

        /// <summary>
        /// The database of the last ConexionDB, for the room picker (frmBusqueda).
        /// </summary>
        internal static string ultimaRuta = "";

        /// <summary>
        /// The guests (CLIENTE) of the last database used, for the room picker.
        /// </summary>
        internal DataTable Huespedes()
        {
            // Reconnects through the static path, so this works on an instance that never called
            // ConexionDB itself, as long as some instance did.
            ConexionDB(ultimaRuta);
            return ObtieneDatos("SELECT * FROM CLIENTE ORDER BY HABITACION");
        }

        /// <summary>
        /// True when CATA has at least one row whose MODELO equals codigo, which is passed as a
        /// positional parameter.
        /// </summary>
        public bool ExisteArticulo(string codigo)
        {
            bool inter=false;

            DataTable ConsultaTabla = ObtieneDatos("SELECT * FROM CATA WHERE MODELO=?", codigo);

            if (ConsultaTabla.Rows.Count > 0)
            {
                inter = true;
            }
            else
                inter = false;

            return inter;

        }

        public bool ExisteHabitacion(int habitacion)
        {
            bool inter = false;

            // The room number is concatenated into the SQL text, and the match is on MODELO in
            // CATA, as in ExisteArticulo.
            DataTable ConsultaTabla = ObtieneDatos("SELECT * FROM CATA WHERE MODELO=" + habitacion);

            if (ConsultaTabla.Rows.Count > 0)
            {
                inter = true;
            }
            else
                inter = false;

            return inter;

        }
        /// <summary>
        /// Reconnects to ruta, cuts the article name to 30 characters and the operator to 2, stamps
        /// the current date and time, and inserts one CUENTA row; returns an empty string on
        /// success or GrabaBd's message otherwise.
        /// </summary>
        internal string Graba(int habitacion, double ticket, double precio, double iva, int terminalPV, string usuario, string nombreArticulo, string ruta,
            double cantidad)
        {

            ConexionDB(ruta);

            if(nombreArticulo.Length>30)
            {
                nombreArticulo=nombreArticulo.Substring(0,30);
            }

            if(usuario.Length>2)
            {
                usuario=usuario.Substring(0,2);
            }

            string hora = DateTime.Now.ToString("HH:mm");

            // Keeps at most five characters of the 24-hour time, e.g. "14:05".
            if(hora.Length>5)
            {
                hora=hora.Substring(0,5);
            }

            // Room, terminal, date and time go into the text itself; the six ? markers are
            // positional, so GrabaBd's values must keep the order operador, Iva, nombre, Precio,
            // tiket, cantidad. Turno, ficha and Descuento are 0, modelo is empty and flag is 'P'.
            string cadena = "INSERT INTO CUENTA (HABITACION, Turno, operador, ficha, Fecha, hora, Iva, Descuento, modelo, nombre, Precio, NumeroTPV, tiket, cantidad, flag) VALUES (" +
                habitacion +
                ", 0, ?, 0, #" +
                DateTime.Now.Year +
                "/" +
                DateTime.Now.Month +
                "/" +
                DateTime.Now.Day +
                "#, '" +
                hora +
                "', ?, 0, '', ?, ?, " +
                terminalPV +
                ", ?, ?, 'P')";

            return GrabaBd(cadena, usuario, iva, nombreArticulo, precio, ticket, cantidad);
        }
        /// <summary>
        /// Returns 0 when the room has a guest and may take this kind of charge, 1 when CLIENTE has
        /// no guest for it, and 2 when the room's state or the guest's meal plan refuses it.
        /// Example: with TeINTAC true and a plan granting DESAYUNO, modo 1 gives 0; the same room
        /// with modo 2 and ALMUERZO false gives 2.
        /// </summary>
        public int TpvEnvio(int habitacion, int modo, double precio, double ticket, double iva, int terminalPV, string usuario, string nombreArticulo, string ruta)
        {
            int respuesta;
            string modohab;
            string estado;
            bool intac;

           modohab="";
            estado="";

            ConexionDB(ruta);

            DataTable dtConsulta = ObtieneDatos("SELECT * FROM CLIENTE where HABITACION=" + habitacion);
        
            if (dtConsulta.Rows.Count >0)

                    respuesta = 0;
            else
                    respuesta = 1;

            if(respuesta==0)
            {
                DataTable dtConsultaHab= ObtieneDatos("SELECT * FROM HABITA WHERE HABITACION=" + habitacion);
                
                    // Without a HABITA row, estado stays empty, and that empty value is what
                    // ESTADOS is searched for.
                    if (dtConsultaHab.Rows.Count>0 )
                       estado=dtConsultaHab.Rows[0]["estado"].ToString();

                DataTable dtConsultaEST = ObtieneDatos("SELECT * FROM ESTADOS WHERE ESTADO=?", estado);

                if (dtConsultaEST.Rows.Count>0)
                    intac = Convert.ToBoolean(dtConsultaEST.Rows[0]["TeINTAC"].ToString());
                else
                    intac=false;

                if(intac)
                {
                    // A guest with an empty modo skips the meal-plan check, so respuesta stays 0.
                    modohab=dtConsulta.Rows[0]["modo"].ToString();

                    if(modohab!="")
                    {
                        // The meal plan must now grant this modo: 0 extras, 1 breakfast, 2 lunch,
                        // 3 dinner. Any other modo leaves intac false, and respuesta becomes 2.
                        intac=false;
                            // Every case reads row 0, so each one needs a MODOS row for the plan
                            // to exist.
                            DataTable dtConsultamodo= ObtieneDatos("SELECT * FROM MODOS WHERE MODO=?", modohab);
                            switch (modo)
                            {
                                case 0:
                                    if (Convert.ToBoolean(dtConsultamodo.Rows[0]["EXTRAS"].ToString()))
                                        intac = true;
                                    break;
                                case 1:
                                    if (Convert.ToBoolean(dtConsultamodo.Rows[0]["DESAYUNO"].ToString()))
                                        intac = true;
                                    break;
                                case 2:
                                    if (Convert.ToBoolean(dtConsultamodo.Rows[0]["ALMUERZO"].ToString()))
                                        intac = true;
                                    break;
                                case 3:
                                    if (Convert.ToBoolean(dtConsultamodo.Rows[0]["CENA"].ToString()))
                                        intac = true;
                                    break;
                            }
                        if (!intac)
                            respuesta = 2;
                    }
                }
                else
                    respuesta = 2;
            }

            

            // Only an accepted room records its number and article for the caller.
            if(respuesta==0)
            {
                arreglos[0] = habitacion.ToString();
                arreglos[1] = nombreArticulo;
            }

            return respuesta;

        }

        /// <summary>
        /// Builds a Jet 4.0 connection to the file at ruta without opening it. ObtieneDatos leaves
        /// opening and closing to the adapter, while GrabaBd opens it itself. Storing ruta in the
        /// static field lets Huespedes reuse it.
        /// </summary>
        private OleDbConnection ConexionDB(string ruta)
        {
            OleDbConnection conexiondb = new OleDbConnection();

            conexiondb.ConnectionString = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + ruta;

            conexion = conexiondb;
            ultimaRuta = ruta;

            return conexiondb;
        }

        /// <summary>
        /// Runs a query on the current connection and returns all rows; the values fill the ?
        /// markers in the order given. Fill opens a closed connection for the read and closes it
        /// afterwards.
        /// </summary>
        private DataTable ObtieneDatos(string sentencia, params object[] valores)
        {
            
            DbDataAdapter adaptador;
            DataTable DT;
            DbProviderFactory dbproveedor = null;


            dbproveedor = DbProviderFactories.GetFactory("System.Data.OleDb");
                
            DbCommand comando = dbproveedor.CreateCommand();
            comando.CommandText = sentencia;
                comando.Connection = conexion;

                AgregaParametros(comando, valores);

                adaptador = dbproveedor.CreateDataAdapter();
                adaptador.SelectCommand = comando;

                DT = new DataTable();

                adaptador.Fill(DT);

                return DT;
        }

        /// <summary>
        /// Adds one unnamed parameter per value, in order, mapping null to DBNull; a null array
        /// adds none.
        /// </summary>
        private void AgregaParametros(DbCommand comando, object[] valores)
        {
            if (valores == null)
                return;

            foreach (object valor in valores)
            {
                DbParameter parametro = comando.CreateParameter();
                parametro.Value = valor ?? (object)DBNull.Value;
                comando.Parameters.Add(parametro);
            }
        }

        /// <summary>
        /// Executes a statement on the current connection and returns an empty string on success,
        /// "Error en sintaxis" for an empty statement, or the exception's message on failure.
        /// </summary>
        private string GrabaBd(string cadena, params object[] valores)
        {
             string regres="";

            try
            {
                if (cadena != "")
                {
                    System.Data.Common.DbCommand comando;
                    comando = conexion.CreateCommand();
                    comando.CommandText = cadena;

                    AgregaParametros(comando, valores);
                    
                    conexion.Open();
                    // Runs the INSERT; no rows are read back.
                    comando.ExecuteReader();
                    conexion.Close();

                    regres = "";
                }
                else
                    regres = "Error en sintaxis";
                }
            catch (Exception e)
            {
                // Closing here matters because Open throws on a connection that is already open.
                conexion.Close();
                regres=e.Message;
            }
            return regres;


        }
    }

    
}
