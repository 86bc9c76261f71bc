using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// KnownType lets the data contract carry the TipoImpTranslados enum. All four members are
    /// required. Nothing here checks that Importe matches Tasa applied to any base amount.
    /// </summary>
    [DataContract()]
    [KnownType(typeof(TipoImpTranslados))]
    public class ImpuestoTranslado
    {
        /// <summary>
        ///   Nombre del Impuesto (IVA, ICE)
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlAttribute()]
        public string Nombre { get; set; }

        /// <summary>
        ///   Tasa o Porcentaje de impuesto aplicado
        /// </summary>
        [XmlAttribute()]
        [DataMember(IsRequired=true)]
        public decimal Tasa { get; set; }

        /// <summary>
        ///   Impuesto aplicado correspondiente a la tasa
        /// </summary>
        [XmlAttribute()]
        [DataMember(IsRequired=true)]
        public decimal Importe { get; set; }

        /// <summary>
        ///   Tipo de impuesto aplicado
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlAttribute()]
        public TipoImpTranslados TipoImpuesto { get; set; }
    }
}
