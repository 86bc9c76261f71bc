using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [Serializable]
    [DataContract]
    [XmlRoot(ElementName = "CFDiTimbradoRequest")]
    public class CFDiTimbradoRequest : Request
    {
        /// <summary>
        ///   Cadena original de la prefactura
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlElement]
        public string CadenaOriginal { get; set; }

        /// <summary>
        ///   Certificado del emisor en base 64
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlElement]
        public string CertificadoDigital { get; set; }

        /// <summary>
        ///   Identificador de la prefactura
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string ComprobanteId { get; set; }

        /// <summary>
        ///   Folio de la factura
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string FolioFactura { get; set; }

        /// <summary>
        ///   RFC del emisor
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string RfcEmisor { get; set; }

        /// <summary>
        ///   Sello digital de la cadena original
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlElement]
        public string SelloDigital { get; set; }
    }
}
