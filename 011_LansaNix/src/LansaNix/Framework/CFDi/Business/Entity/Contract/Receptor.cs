using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    [KnownType(typeof (DomicilioFiscal))]
    public sealed class Receptor
    {
        /// <summary>
        ///   Razón social del receptor
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string RazonSocial { get; set; }

        /// <summary>
        ///   RFC del receptor
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string RFC { get; set; }

        /// <summary>
        ///   Correos a los que se envía el comprobante
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string Email { get; set; }

        /// <summary>
        ///   Domicilio del receptor
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlElement]
        public DomicilioFiscal Domicilio { get; set; }
    }
}
