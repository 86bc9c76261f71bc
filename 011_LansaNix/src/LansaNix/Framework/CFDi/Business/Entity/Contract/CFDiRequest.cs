using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// This type is serialized both by DataContractSerializer, where members without Order go
    /// alphabetically, and by XmlSerializer. XmlSerializer always writes value-type attributes, so
    /// TipoDeCambio and FormaDePago appear even when unset, as 0 or the enum's default. Null
    /// reference members such as Serie, Moneda and InformacionDeDescuento are omitted. Conceptos is
    /// written as a Conceptos element wrapping one Concepto element per item. IsRequired applies
    /// only to the data contract, not to the XML form.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(ElementName="CFDiRequest")]
    public class CFDiRequest : Request
    {
        /// <summary>
        ///   Folio del Comprobante
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlAttribute()]
        public string Folio { get; set; }

        /// <summary>
        ///   Identifica si el CFD es precomprobante
        /// </summary>
        [XmlAttribute()]
        [DataMember(IsRequired=true)]
        public bool PreComprobante { get; set; }

        /// <summary>
        ///   Tipo del comprobante
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlAttribute()]
        public TipoComprobante TipoDeComprobante { get; set; }

        /// <summary>
        ///   Serie del comprobante
        /// </summary>
        [XmlAttribute()]
        [DataMember(IsRequired=false)]
        public string Serie { get; set; }

        /// <summary>
        ///   Forma en que se pago el comprobante
        /// </summary>
        [XmlAttribute()]
        [DataMember(IsRequired=false)]
        public FormaPago FormaDePago { get; set; }

        /// <summary>
        ///   Condiciones en que se realizó el comprobante
        /// </summary>
        [XmlAttribute()]
        [DataMember(IsRequired=false)]
        public string CondicionesDePago { get; set; }

        /// <summary>
        ///   Información de descuento realizado
        /// </summary>
        [XmlElement()]
        [DataMember(IsRequired=false)]
        public Descuento InformacionDeDescuento { get; set; }

        /// <summary>
        ///   Total a facturar
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlAttribute()]
        public decimal TotalFacturar { get; set; }

        /// <summary>
        ///   Subtotal facturado sin impuesto
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlAttribute()]
        public decimal SubTotal { get; set; }

        /// <summary>
        ///   Moneda de la transacción
        /// </summary>
        [XmlAttribute()]
        [DataMember(IsRequired=false)]
        public string Moneda { get; set; }

        /// <summary>
        ///   Tipo de cambio aplicado para la moneda
        /// </summary>
        [DataMember(IsRequired=false)]
        [XmlAttribute()]
        public decimal TipoDeCambio { get; set; }

        /// <summary>
        ///   Conceptos dentro de la factura
        /// </summary>
        [DataMember]
        [XmlArrayItem(Type=typeof (Concepto), ElementName="Concepto")]
        public virtual List<Concepto> Conceptos { get; set; }

        /// <summary>
        ///   Datos del emisor
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlElement()]
        public virtual Emisor Emisor { get; set; }

        /// <summary>
        ///   Datos del receptor
        /// </summary>
        [DataMember(IsRequired=true)]
        [XmlElement()]
        public Receptor Receptor { get; set; }

        /// <summary>
        ///   Información de impuestos
        /// </summary>
        [XmlElement(IsNullable=false, Type=typeof (Impuestos))]
        [DataMember(IsRequired=true)]
        public Impuestos Impuestos { get; set; }
    }
}
