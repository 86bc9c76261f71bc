/*
 * Drives the 001 web service end to end: each test calls web methods through ServicioAc.Llama,
 * checks the S/N or message text they return, and reads back with ServicioAc.Valor any rows a
 * method writes. Keys come from ServicioAc.Nuevo, so runs against the same database do not clash.
 * The package test relies on rows already in the database.
 */
using System;
using System.IO;
using Xunit;

namespace Pruebas
{
    public class ServicioAcPruebas
    {
        [Fact]
        public void SubeYDescargaUnArchivoYRechazaRutasFueraDeLaCarpeta()
        {
            string nombre = ServicioAc.Nuevo("subido") + ".txt";

            // The same four bytes go up and come back as the same Base64 text, so the file
            // round-trips unchanged, including the byte 250 outside the ASCII range.
            Assert.Equal("El archivo se ha enviado correctamente",
                ServicioAc.Llama("UploadFile", "fs", Convert.ToBase64String(new byte[] { 1, 2, 3, 250 }), "fileName", nombre));
            Assert.Equal(Convert.ToBase64String(new byte[] { 1, 2, 3, 250 }), ServicioAc.Llama("DownloadFile", "fileName", nombre));

            Assert.Equal("La ruta del archivo está fuera de la carpeta del servicio",
                ServicioAc.Llama("UploadFile", "fs", "aG9sYQ==", "fileName", "../" + nombre));
            // A file of that name is created in Entorno.Servicios, so the empty answer for the ../
            // download is expected even though such a file exists.
            File.WriteAllText(Path.Combine(Entorno.Servicios, nombre), "fuera");
            Assert.Equal("", ServicioAc.Llama("DownloadFile", "fileName", "../" + nombre));
            // Downloads answer with an empty string both for a missing file and for a refused one
            // such as Web.config.
            Assert.Equal("", ServicioAc.Llama("DownloadFile", "fileName", "no-existe.txt"));
            Assert.Equal("", ServicioAc.Llama("DownloadFile", "fileName", "Web.config"));
            // An .asmx name is refused even inside the folder, with a message different from the
            // path check's.
            Assert.Equal("El archivo solicitado no está permitido",
                ServicioAc.Llama("UploadFile", "fs", "aG9sYQ==", "fileName", ServicioAc.Nuevo("pagina") + ".asmx"));
        }

        [Fact]
        public void RevisionesDelServicio()
        {
            // pathserver must return the folder that holds AC_Service.asmx itself.
            Assert.True(File.Exists(Path.Combine(ServicioAc.Llama("pathserver"), "AC_Service.asmx")));
            Assert.Equal("El servicio corre con éxito", ServicioAc.Llama("DarClick"));
            Assert.Equal("S", ServicioAc.Llama("Test_ConexionBD"));
        }

        [Fact]
        public void RegistraSucursalSoloLaPrimeraVez()
        {
            // Fresh branch and warehouse codes, so the first registration meets no existing rows.
            string suc = ServicioAc.Nuevo("S"), alm = ServicioAc.Nuevo("A");

            Assert.Equal("S", ServicioAc.Llama("Robot_RegistroSucursal", "Id_Sucursal", suc, "Desc_Sucursal", "SUCURSAL NORTE",
                "Conexion", "DSN=norte", "Conexion_Dp", "DSN=norte_dp", "Cod_Almacen", alm, "Des_Almacen", "ALMACEN NORTE"));
            Assert.Equal("N", ServicioAc.Llama("Robot_RegistroSucursal", "Id_Sucursal", suc, "Desc_Sucursal", "SUCURSAL NORTE",
                "Conexion", "DSN=norte", "Conexion_Dp", "DSN=norte_dp", "Cod_Almacen", alm, "Des_Almacen", "ALMACEN NORTE"));

            // The one S registration wrote three tables: the dependency's Conexion_Dp, the branch
            // description, and the warehouse linked to the branch.
            Assert.Equal("DSN=norte_dp", ServicioAc.Valor("SELECT Conexion_Dp FROM tblac_dependencias WHERE Id_Sucursal=?", suc));
            Assert.Equal("SUCURSAL NORTE", ServicioAc.Valor("SELECT DES_SUCU FROM tblsucursales WHERE COD_SUCU=?", suc));
            Assert.Equal(suc, ServicioAc.Valor("SELECT COD_SUCU FROM tblcatalmacenes WHERE COD_ALM=?", alm));
            // DP_RevisaEstatusDeDP answers S for the branch just registered and N for an unknown
            // code.
            Assert.Equal("S", ServicioAc.Llama("DP_RevisaEstatusDeDP", "IDSucursal", suc));
            Assert.Equal("N", ServicioAc.Llama("DP_RevisaEstatusDeDP", "IDSucursal", "no-existe"));
        }

        [Fact]
        public void UnaSucursalQueNoSeGuardaRespondeN()
        {
            // Id_Sucursal longer than the column: the INSERT fails in strict mode.
            string suc = new string('X', 30);

            // Empty connection strings are sent too; getting N back, not an exception, means the
            // service caught the failed INSERT.
            Assert.Equal("N", ServicioAc.Llama("Robot_RegistroSucursal", "Id_Sucursal", suc, "Desc_Sucursal", "LARGA",
                "Conexion", "", "Conexion_Dp", "", "Cod_Almacen", ServicioAc.Nuevo("A"), "Des_Almacen", "X"));
        }

        [Fact]
        public void RegistraExistenciaDelAlmacenSegunSuTipo()
        {
            string alm = ServicioAc.Nuevo("A");

            Assert.Equal("S", ServicioAc.Llama("Robot_RegistraExistenciaAlmacen", "Cod_Almacen", alm, "Tipo_Almacen", "1"));
            // Tipo_Almacen 1 is expected to create two existence rows for the warehouse.
            Assert.Equal(2L, Convert.ToInt64(ServicioAc.Valor("SELECT COUNT(*) FROM tblExiPorAlmacen WHERE COD_ALM=?", alm)));
            // The same warehouse again repeats the primary key: nothing is saved.
            Assert.Equal("N", ServicioAc.Llama("Robot_RegistraExistenciaAlmacen", "Cod_Almacen", alm, "Tipo_Almacen", "1"));
        }

        [Fact]
        public void RegistraElClientePublicoUnaVez()
        {
            string cli = ServicioAc.Nuevo("C");

            // Registering the same public customer twice gives S, then N.
            Assert.Equal("S", ServicioAc.Llama("Robot_RegistraClientePublico_AC", "Cod_Cliente", cli, "Cod_Lista", "L1"));
            Assert.Equal("N", ServicioAc.Llama("Robot_RegistraClientePublico_AC", "Cod_Cliente", cli, "Cod_Lista", "L1"));

            // The list code lands in column C26, and one group row is written for the customer.
            Assert.Equal("L1", ServicioAc.Valor("SELECT C26 FROM tblCatClientes WHERE COD_CLI=?", cli));
            Assert.Equal(1L, Convert.ToInt64(ServicioAc.Valor("SELECT COUNT(*) FROM tblgpoclientes WHERE COD_CLI=?", cli)));
        }

        [Fact]
        public void PaqueteYVersionParaLaDependencia()
        {
            // Two packages share the latest date: the one with the highest number wins.
            Assert.Equal("PAQ_AC_000150.zip", ServicioAc.Llama("DP_ConsultarPAQParaActualizarDP"));
            Assert.Equal("5.1.0", ServicioAc.Llama("DP_RevisarVersion"));
        }

        [Fact]
        public void RegistraElPaqueteDeLaDependenciaYRechazaUnaFechaMala()
        {
            string paq = ServicioAc.Nuevo("PAQ_DP_") + ".zip";

            Assert.Equal("S", ServicioAc.Llama("DP_RegistraNombrePAQ_AC", "NombrePAQ", paq, "Fecha", "2024-05-02 08:30:00", "Conexion", "DSN=norte", "Sucursal", "S1"));
            // The package just registered is expected to have Envio_Recep 2.
            Assert.Equal(2L, Convert.ToInt64(ServicioAc.Valor("SELECT Envio_Recep FROM tblac_paquetes WHERE Nombre_Paquete=?", paq)));

            // A date that does not parse gives N; the name gets an x so it differs from the
            // package just saved.
            Assert.Equal("N", ServicioAc.Llama("DP_RegistraNombrePAQ_AC", "NombrePAQ", paq + "x", "Fecha", "no es fecha", "Conexion", "", "Sucursal", "S1"));
        }
    }
}
