using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    [KnownType(typeof (DomicilioFiscal))]
    public sealed class Emisor
    {
        /// <summary>
        ///   Razón social del emisor
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string RazonSocial { get; set; }

        /// <summary>
        ///   RFC del emisor
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string RFC { get; set; }

        /// <summary>
        ///   Clave de la sucursal que emite
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string ClaveSucursal { get; set; }

        /// <summary>
        ///   Nombre de la sucursal que emite
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string Sucursal { get; set; }

        /// <summary>
        ///   Domicilio fiscal del emisor
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlElement]
        public DomicilioFiscal DomicilioFiscal { get; set; }

        /// <summary>
        ///   Lugar donde se expide el comprobante
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlElement]
        public DomicilioFiscal LugarExpedicion { get; set; }

        /// <summary>
        ///   Regímenes fiscales del emisor
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlArrayItem(Type = typeof (string), ElementName = "RegimenFiscal")]
        public List<string> RegimenesFiscales { get; set; }

        /// <summary>
        ///   Certificado de sello digital (DER)
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlElement]
        public byte[] CertificadoDigital { get; set; }
    }
}
