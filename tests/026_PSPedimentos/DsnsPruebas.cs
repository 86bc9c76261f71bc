/*
 * Checks that frmConexion.ObtieneDSNs lists only the MySQL data source. The test writes two data
 * sources into an empty Mono registry and reads the list inside a new AppDomain. Because the class
 * derives from MarshalByRefObject, DsnsDelSistema runs in that domain and its result comes back
 * through a proxy.
 */
using System;
using Microsoft.Win32;
using PS_Pedimentos;
using Xunit;

namespace Pruebas
{
    /// <summary>frmConexion's DSN list, read from the ODBC keys of the registry (Mono keeps the
    /// machine hive under MONO_REGISTRY_PATH, read anew by each AppDomain).</summary>
    public class DsnsPruebas : MarshalByRefObject
    {
        [Fact]
        public void ListaLosDsnsMySqlDelSistema()
        {
            var antes = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            // A new empty folder makes the registry start empty, so no data source of the machine
            // running the tests appears.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Entorno.CarpetaNueva());
            try
            {
                // ApplicationBase is the test folder, so the new domain can load this assembly and
                // the program's.
                var dominio = AppDomain.CreateDomain("Registro", null, new AppDomainSetup { ApplicationBase = System.IO.Path.GetDirectoryName(typeof(DsnsPruebas).Assembly.Location) });
                var enDominio = (DsnsPruebas)dominio.CreateInstanceAndUnwrap(typeof(DsnsPruebas).Assembly.FullName, typeof(DsnsPruebas).FullName);

                Assert.Equal(new[] { "empresa" }, enDominio.DsnsDelSistema());
            }
            finally
            {
                // The variable is restored even on failure, so later tests see the original
                // registry.
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", antes);
            }
        }

        public string[] DsnsDelSistema()
        {
            var odbc = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ODBC\ODBC.INI");
            // Both names are listed under "ODBC Data Sources", and each has its own key holding
            // its Driver. Only the one whose driver is MySQL's is expected in the result.
            odbc.CreateSubKey("ODBC Data Sources").SetValue("empresa", "MySQL ODBC 5.3 Unicode Driver");
            odbc.CreateSubKey("ODBC Data Sources").SetValue("hojas", "Microsoft Excel Driver");
            odbc.CreateSubKey("empresa").SetValue("Driver", @"C:\Windows\system32\myodbc5w.dll");
            odbc.CreateSubKey("hojas").SetValue("Driver", @"C:\Windows\system32\odbcjt32.dll");
            using (var forma = new frmConexion())
            {
                var tabla = forma.ObtieneDSNs();
                var nombres = new string[tabla.Rows.Count];
                // Each row's "DSN" column gives one name, in the order of the table.
                for (var i = 0; i < nombres.Length; i++) nombres[i] = (string)tabla.Rows[i]["DSN"];
                return nombres;
            }
        }
    }
}
