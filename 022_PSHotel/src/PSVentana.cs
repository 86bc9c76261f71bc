/*
 * Wraps the hotel dialogs and charge recording for a calling point of sale. Hotel shows
 * frmPantalla modally and copies its results into the public fields. Busqueda shows frmBusqueda
 * and returns its answer. Grabar turns a folio into a ticket number before handing the charge to
 * PSHotel.Graba.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PS_Hotel
{
    public class PSVentana
    {
        public string Habitacion;
        public string Articulo;
        public string Total;
        public string Estado;
        public string Ruta;

        public int Hotel(double precio,string ruta)
        {
            frmPantalla pantalla = new frmPantalla(precio,0,ruta);

            pantalla.ShowDialog();

            // Read only after ShowDialog returns, once the dialog has set its results.
            Habitacion=pantalla.arreglos[0];
            Articulo=pantalla.arreglos[1];
            Total=pantalla.arreglos[2];
            Estado=pantalla.arreglos[3];
            Ruta = pantalla.arreglos[4];

            return pantalla.respuesta;

        }

        public string Busqueda()
        {
            frmBusqueda pantalla = new frmBusqueda();

            pantalla.ShowDialog();

            return pantalla.respuesta;
        }

        /// <summary>
        /// Uses the trailing digits of folio as the ticket: "A-0123" is scanned from the end as 3,
        /// 2, 1, 0, stops at '-', is reversed to "0123" and converts to 123. folio must end in a
        /// digit for the conversion to succeed.
        /// </summary>
        public string Grabar(int cuarto, string folio, double total, double iva, int caja, string cajero, string articulo, string ruta,double cantidad)
        {
            PSHotel pHotel=new PSHotel();

            string folux=folio;
            string _nums="";

            for(int i=0;i<folux.Length;i++)
            {
                if(Char.IsDigit(folux,folux.Length-(i+1)))
                {
                    _nums+=folux.Substring(folux.Length-(i+1),1);
                }
                else
                    i=folux.Length;
            }

            _nums = Invierte(_nums);

            return pHotel.Graba(cuarto,Convert.ToDouble(_nums),total,iva,caja,cajero,articulo,ruta,cantidad);
        }

        private string Invierte(string a)
        {
            string Retorno="";

            for(int i=0;i<a.Length;i++)
            {
                Retorno=a[i]+Retorno;
            }
            
            return Retorno;
        }
    }
}
