/*
 * Declares the address contract that Emisor uses for both its fiscal domicile and its place of
 * issue, written as XML attributes on one element.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    public sealed class DomicilioFiscal
    {
        /// <summary>
        /// Only Calle, EntidadFederativa, Pais and CodigoPostal are required.
        /// DataContractSerializer rejects a message that lacks any of them, while the other fields
        /// may be absent.
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string Calle { get; set; }

        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string NumeroExterior { get; set; }

        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string NumeroInterior { get; set; }

        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string Colonia { get; set; }

        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string Localidad { get; set; }

        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string Ciudad { get; set; }

        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string EntidadFederativa { get; set; }

        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string Pais { get; set; }

        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string CodigoPostal { get; set; }
    }
}
