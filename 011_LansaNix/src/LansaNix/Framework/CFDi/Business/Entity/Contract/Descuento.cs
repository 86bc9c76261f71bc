using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    public sealed class Descuento
    {
        /// <summary>
        ///   Importe total del descuento
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public decimal TotalDescuento { get; set; }

        /// <summary>
        ///   Motivo del descuento
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string MotivoDescuento { get; set; }
    }
}
