using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    public sealed class CFDiResponse : OperationResult
    {
        /// <summary>
        ///   Cadena original del comprobante
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlElement]
        public string CadenaOriginal { get; set; }

        /// <summary>
        ///   Folio de la prefactura generada
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string FolioPrefactura { get; set; }

        /// <summary>
        ///   Tipo de emisor
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string TipoDeEmisor { get; set; }

        /// <summary>
        ///   Versión impresa (PDF) de la prefactura
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlElement]
        public byte[] Documento { get; set; }
    }
}
