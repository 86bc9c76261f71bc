using System;
using System.Net;
using System.Runtime.InteropServices;
using System.IO;

namespace PS_DescargarFtp
{
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [ComVisible(true)]
  public class DescargaFtp
  {
    /// <summary>
    /// Static, so every instance shares one last message; a call from any instance overwrites it.
    /// </summary>
    internal static string sMensajeDevuelto = "";

    public string MensajeDevuelto
    {
      get { return sMensajeDevuelto; }
    }

    public bool DescargarDesdeFtp( string sRuta,
                                   string sHost, 
                                   string sDirectorioEnHost,
                                   string sUsuario, 
                                   string sPassw,
                                   string sArchivo) 
  	{
      bool bRetorno = false;
      sMensajeDevuelto = "";
		  // The file is saved under its own name.
		  bRetorno = DescargarDesdeFtpAlArchivo(sRuta, sHost, sDirectorioEnHost, sUsuario, sPassw, sArchivo, sArchivo);
  		return(bRetorno);
  	}

		/**
		 * Descarga un archivo de un servidor FTP
		 * @param sRuta: Ruta donde vamos a alojar el fichero
		 * @param sHost: Servidor FTP
		 * @param sDirectorioEnHost: Directorio donde esta el fichero
		 * @param sUsuario: Usuario del FTP
		 * @param sPassw: Contraseña del FTP
		 * @param sArchivo: Archivo que queremos transferir
		 * @param sArchivoGuardar: El archivo con el que queremos que se guarde pudiendo ser distinto
		*/
		public bool DescargarDesdeFtpAlArchivo( string sRuta,
                                            string sHost,
                                            string sDirectorioEnHost,
                                            string sUsuario,
                                            string sPassw,
                                            string sArchivo,
                                            string sArchivoGuardar) 
  	{
    	string sUrl="";
      sMensajeDevuelto = "";
		  sUrl="ftp://"+sHost;
		  if(sDirectorioEnHost.Length>0) 
      {
        sUrl=sUrl+"/"+sDirectorioEnHost;
      }
		  sUrl+="/"+sArchivo;

      //Creación de la conexión ftp con la Ruta del servidor y un comando de descarga
      var ftp = (FtpWebRequest)WebRequest.Create(sUrl);
      ftp.Credentials = new NetworkCredential(sUsuario,sPassw);
      ftp.Method = WebRequestMethods.Ftp.DownloadFile; // Descarga
      ftp.ReadWriteTimeout=5000;
      ftp.KeepAlive=false;
      // ASCII mode and the UTF-8 read and write below turn the file into text, so binary files do
      // not arrive byte for byte.
      ftp.UseBinary=false;

      FtpWebResponse response = null;

      //Creamos una lecutura de stream
      Stream rdr = null;
      StreamReader reader = null;
      StreamWriter fileWriter = null;
      string sfile = "";

      // An empty save name means the file keeps its remote name.
      if(sArchivoGuardar.Length==0) {
        sArchivoGuardar = sArchivo;
      }
      try
      {
        // A connection, login or missing-file failure lands in the catch below: false, with MensajeDevuelto set.
        response = (FtpWebResponse)ftp.GetResponse();
        sfile = sRuta + "\\" + sArchivoGuardar;
        rdr=response.GetResponseStream();
        reader = new StreamReader(rdr, System.Text.Encoding.UTF8);
        // false overwrites any existing file at the target path.
        fileWriter = new StreamWriter(sfile, false);

        // The whole file is read into one string before writing, so memory grows with the file
        // size.
        fileWriter.Write(reader.ReadToEnd());
        return (true);
      }
      catch (Exception e)
      {
        sMensajeDevuelto = e.ToString();
        return (false);
      }
      finally
      {
        if (rdr != null) rdr.Close();
        if (reader != null) reader.Close();
        if (fileWriter != null) fileWriter.Close();
      }
  	}
  }
}
