using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    [KnownType(typeof (CFDiCancelacionResult))]
    public sealed class CFDiCancelacionResponse : OperationResult
    {
        /// <summary>
        ///   Resultado de la cancelación por cada UUID
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlArrayItem(Type = typeof (CFDiCancelacionResult), ElementName = "Result")]
        public List<CFDiCancelacionResult> Results { get; set; }
    }

    [DataContract]
    public sealed class CFDiCancelacionResult
    {
        /// <summary>
        ///   Folio fiscal cancelado
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string UUID { get; set; }

        /// <summary>
        ///   Mensaje de error, vacío si se canceló
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string MensajeError { get; set; }
    }
}
