using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// KnownType lets the data contract carry the TipoImpRetenidos enum. All three members are
    /// required. Unlike ImpuestoTranslado, there is no rate, only the withheld amount.
    /// </summary>
    [KnownType(typeof (TipoImpRetenidos))]
    [DataContract()]
    public class ImpuestoRetencion
    {
        /// <summary>
        ///   Nombre del Impuesto (IVA, ICE)
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlAttribute()]
        public string Nombre { get; set; }

        /// <summary>
        ///   Impuesto aplicado correspondiente al porcentaje
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlAttribute()]
        public decimal Importe { get; set; }

        /// <summary>
        ///   Tipo de impuesto aplicado
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlAttribute()]
        public TipoImpRetenidos TipoImpuesto { get; set; }
    }
}
