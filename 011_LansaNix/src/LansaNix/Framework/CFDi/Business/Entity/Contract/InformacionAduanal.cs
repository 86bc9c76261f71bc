using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    public sealed class InformacionAduanal
    {
        /// <summary>
        ///   Número del pedimento
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string NumeroPedimento { get; set; }

        /// <summary>
        ///   Fecha del pedimento
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute(DataType = "date")]
        public DateTime FechaPedimento { get; set; }

        /// <summary>
        ///   Aduana por la que entró la mercancía
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string NombreAduana { get; set; }
    }
}
