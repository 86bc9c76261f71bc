using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// No member is required, so a missing value deserializes as 0 or null. Descripcion and
    /// Cantidad are XML elements, while the other scalars are attributes. InformacionDeAduana is
    /// written as a wrapper with one InformacionAduanera element per item.
    /// </summary>
    [DataContract]
    public sealed class Concepto
    {
        /// <summary>
        ///   Importe de la mercancía o servicio
        /// </summary>
        [XmlAttribute]
        [DataMember]
        public decimal Importe { get; set; }

        /// <summary>
        ///   Valor unitario de la mercancía o servicio
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public decimal ValorUnitario { get; set; }

        /// <summary>
        ///   Valor unitario de la mercancía o servicio con impuesto
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public decimal ValorUnitarioConImpuesto { get; set; }

        /// <summary>
        ///   Descuento aplicado al valor unitario de la mercancía o servicio
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public decimal Descuento { get; set; }

        /// <summary>
        ///   Descripción de la mercancía o servicio
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Descripcion { get; set; }

        /// <summary>
        ///   Unidad de la mercancía o servicio
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public string Unidad { get; set; }

        /// <summary>
        ///   Cantidad de la mercancía o servicio
        /// </summary>
        [DataMember]
        [XmlElement]
        public decimal Cantidad { get; set; }

        /// <summary>
        ///   Identificador de la mercancía o servicio
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public string Clave { get; set; }

        /// <summary>
        ///   Informacion aduanera de la mercancía o servicio
        /// </summary>
        [DataMember]
        [XmlArrayItem(Type = typeof (InformacionAduanal), ElementName = "InformacionAduanera")]
        public List<InformacionAduanal> InformacionDeAduana { get; set; }
    }
}
