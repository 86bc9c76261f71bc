// Stand-in for the cloud payments-record ("movimientos") WCF service that 006_FenmeTor, 008_NorviDor and 023_ZenviTia
// call through their PSServicioMPClient. Contract IPSServicioMP (namespace tempuri, SOAP 1.1 over BasicHttpBinding),
// with the operations those parts call: GuardaMovimiento, GuardaFolio and GuardaMov store the 21 fields of a card
// movement as a row of serviciomp.movimientos_mp (MariaDB, through ODBC) and answer "true" ("false" when the row could
// not be stored); GuardaInvalida stores the reference of a voided sale in serviciomp.invalidas. Served on plain HTTP at
// 127.0.0.1:PORT on the three paths the parts name; the host-mapping proxy (stubs/Proxy) brings their hosts here.
// Usage: ServicioMP.exe PORT
using System;
using System.Data.Odbc;
using System.ServiceModel;

namespace ServicioMP
{
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IPSServicioMP
    {
        [OperationContract(Action = "http://tempuri.org/IPSServicioMP/GuardaMovimiento", ReplyAction = "http://tempuri.org/IPSServicioMP/GuardaMovimientoResponse")]
        string GuardaMovimiento(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC);

        [OperationContract(Action = "http://tempuri.org/IPSServicioMP/GuardaFolio", ReplyAction = "http://tempuri.org/IPSServicioMP/GuardaFolioResponse")]
        string GuardaFolio(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC);

        [OperationContract(Action = "http://tempuri.org/IPSServicioMP/GuardaMov", ReplyAction = "http://tempuri.org/IPSServicioMP/GuardaMovResponse")]
        string GuardaMov(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC);

        [OperationContract(Action = "http://tempuri.org/IPSServicioMP/GuardaInvalida", ReplyAction = "http://tempuri.org/IPSServicioMP/GuardaInvalidaResponse")]
        string GuardaInvalida(string referencia);
    }

    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any, InstanceContextMode = InstanceContextMode.Single)]
    public class Servicio : IPSServicioMP
    {
        const string Conexion = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3307;Uid=pos;Pwd=pos;Database=serviciomp";
        const string Columnas = "OPERACION,TIPO_MOVTC,TIPO_TARJETA,TIPO_ENTRADA,CODIGO_CAJA,NUM_TARJETA,REFER_MOVT,FECHAHORA_TC,FECHA_MOVTC,HORA_MOVTC,AUTORIZ_MOVTC,REFER_PS,IMPORTE_MOVTC,CARGO_MOVTC,RENGLON_MOVCAJ,ID_CLIENTE,COD_TCPROMO,APROBACION_MOV,PROPINA_MOVTC,NUM_TERMINAL,ID_PROVEEDO,NUM_TRANSAC";

        public string GuardaMovimiento(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC)
        {
            return Guarda("GuardaMovimiento", TIPO_MOVTC, TIPO_TARJETA, TIPO_ENTRADA, CODIGO_CAJA, NUM_TARJETA, REFER_MOVT, FECHAHORA_TC, FECHA_MOVTC, HORA_MOVTC, AUTORIZ_MOVTC, REFER_PS, IMPORTE_MOVTC, CARGO_MOVTC, RENGLON_MOVCAJ, ID_CLIENTE, COD_TCPROMO, APROBACION_MOV, PROPINA_MOVTC, NUM_TERMINAL, ID_PROVEEDO, NUM_TRANSAC);
        }

        public string GuardaFolio(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC)
        {
            return Guarda("GuardaFolio", TIPO_MOVTC, TIPO_TARJETA, TIPO_ENTRADA, CODIGO_CAJA, NUM_TARJETA, REFER_MOVT, FECHAHORA_TC, FECHA_MOVTC, HORA_MOVTC, AUTORIZ_MOVTC, REFER_PS, IMPORTE_MOVTC, CARGO_MOVTC, RENGLON_MOVCAJ, ID_CLIENTE, COD_TCPROMO, APROBACION_MOV, PROPINA_MOVTC, NUM_TERMINAL, ID_PROVEEDO, NUM_TRANSAC);
        }

        public string GuardaMov(int TIPO_MOVTC, string TIPO_TARJETA, int TIPO_ENTRADA, int CODIGO_CAJA, string NUM_TARJETA, string REFER_MOVT, string FECHAHORA_TC, string FECHA_MOVTC, string HORA_MOVTC, string AUTORIZ_MOVTC, string REFER_PS, decimal IMPORTE_MOVTC, decimal CARGO_MOVTC, int RENGLON_MOVCAJ, string ID_CLIENTE, int COD_TCPROMO, string APROBACION_MOV, decimal PROPINA_MOVTC, string NUM_TERMINAL, string ID_PROVEEDO, string NUM_TRANSAC)
        {
            return Guarda("GuardaMov", TIPO_MOVTC, TIPO_TARJETA, TIPO_ENTRADA, CODIGO_CAJA, NUM_TARJETA, REFER_MOVT, FECHAHORA_TC, FECHA_MOVTC, HORA_MOVTC, AUTORIZ_MOVTC, REFER_PS, IMPORTE_MOVTC, CARGO_MOVTC, RENGLON_MOVCAJ, ID_CLIENTE, COD_TCPROMO, APROBACION_MOV, PROPINA_MOVTC, NUM_TERMINAL, ID_PROVEEDO, NUM_TRANSAC);
        }

        public string GuardaInvalida(string referencia)
        {
            return Ejecuta("INSERT INTO invalidas (REFERENCIA) VALUES (?)", referencia);
        }

        static string Guarda(params object[] valores)
        {
            return Ejecuta("INSERT INTO movimientos_mp (" + Columnas + ") VALUES (" + string.Join(",", Array.ConvertAll(valores, v => "?")) + ")", valores);
        }

        static string Ejecuta(string sentencia, params object[] valores)
        {
            try
            {
                using (var cn = new OdbcConnection(Conexion))
                using (var cmd = new OdbcCommand(sentencia, cn))
                {
                    foreach (var v in valores)
                        cmd.Parameters.AddWithValue("p" + cmd.Parameters.Count, v ?? "");
                    cn.Open();
                    cmd.ExecuteNonQuery();
                }
                return "true";
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return "false";
            }
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            using (var cn = new OdbcConnection("Driver={MariaDB Unicode};Server=127.0.0.1;Port=3307;Uid=pos;Pwd=pos"))
            {
                cn.Open();
                foreach (var sql in new[] {
                    "CREATE DATABASE IF NOT EXISTS serviciomp",
                    "CREATE TABLE IF NOT EXISTS serviciomp.movimientos_mp (ID INT AUTO_INCREMENT PRIMARY KEY, OPERACION VARCHAR(20), TIPO_MOVTC INT, TIPO_TARJETA VARCHAR(40), TIPO_ENTRADA INT, CODIGO_CAJA INT, NUM_TARJETA VARCHAR(40), REFER_MOVT VARCHAR(60), FECHAHORA_TC VARCHAR(40), FECHA_MOVTC VARCHAR(20), HORA_MOVTC VARCHAR(20), AUTORIZ_MOVTC VARCHAR(40), REFER_PS VARCHAR(60), IMPORTE_MOVTC DECIMAL(18,2), CARGO_MOVTC DECIMAL(18,2), RENGLON_MOVCAJ INT, ID_CLIENTE VARCHAR(40), COD_TCPROMO INT, APROBACION_MOV VARCHAR(40), PROPINA_MOVTC DECIMAL(18,2), NUM_TERMINAL VARCHAR(40), ID_PROVEEDO VARCHAR(20), NUM_TRANSAC VARCHAR(60))",
                    "CREATE TABLE IF NOT EXISTS serviciomp.invalidas (ID INT AUTO_INCREMENT PRIMARY KEY, REFERENCIA VARCHAR(60))" })
                    new OdbcCommand(sql, cn).ExecuteNonQuery();
            }
            var host = new ServiceHost(typeof(Servicio), new Uri("http://127.0.0.1:" + args[0] + "/"));
            foreach (var ruta in new[] { "MPService/MPService.svc", "MovimientosMP/MovimientosMP.svc", "MediosPago/MediosPago.svc" })
                host.AddServiceEndpoint(typeof(IPSServicioMP), new BasicHttpBinding(), ruta);
            host.Open();
            Console.WriteLine("ServicioMP en " + host.BaseAddresses[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
