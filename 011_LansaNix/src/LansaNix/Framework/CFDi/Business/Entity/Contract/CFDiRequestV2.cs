using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// The new CondicionesDePago hides the base property. Code holding this object as CFDiRequest
    /// reads and writes the base property, which is a separate value. TipoMonedaAbrev uses the
    /// lowercase XML name tipoMonedaAbrev. NotaDeVentas is written as a wrapper with one
    /// NotaDeVenta element per item.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CFDiRequestV2")]
    [XmlRoot(ElementName = "CFDiRequestV2")]
    public class CFDiRequestV2 : CFDiRequest
    {
        /// <summary>
        ///   Forma en que se pago el comprobante
        /// </summary>
        [XmlAttribute()]
        [DataMember(IsRequired = true)]
        public string FormaDePagoFactura { get; set; }

        /// <summary>
        ///   Condiciones en que se realizó el comprobante
        /// </summary>
        [XmlAttribute()]
        [DataMember(IsRequired = false)]
        public new string CondicionesDePago { get; set; }

        /// <summary>
        ///   Metodo de pago de la factura
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string MetodoDePago { get; set; }
        
        /// <summary>
        /// When null, this attribute is left out of the XML. The DateTime and decimal attributes
        /// below are always written, as DateTime.MinValue or 0 when unset.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = false)]
        public string NumeroCuentaPago { get; set; }

        /// <summary>
        ///   Número de folio de la factura original que se cancela
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public string FolioFiscalOriginal { get; set; }

        /// <summary>
        ///   Fecha del folio fiscal de la nota de crédito
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = false)]
        public DateTime FechaFolioFiscalOriginal { get; set; }

        /// <summary>
        ///   Total del folio fiscal de la nota de crédito, debe ser igual al total de la nota de crédito
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public decimal MontoFolioFiscalOriginal { get; set; }

        /// <summary>
        ///   Lugar en donde fue realizada la factura
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string LugarDeExpedicion { get; set; }

        /// <summary>
        ///   Tipo de la moneda, utilizar ISO 4217
        /// </summary>
        [DataMember]
        [XmlAttribute(AttributeName="tipoMonedaAbrev")]
        public string TipoMonedaAbrev { get; set; }

        /// <summary>
        ///   Anotaciones de la factura CFDI
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlElement]
        public string NotaFactura { get; set; }

        /// <summary>
        ///   Colección de números de la nota de venta de los productos que se venden en la factura
        /// </summary>
        [XmlArrayItem(Type = typeof (string), ElementName = "NotaDeVenta")]
        [DataMember(IsRequired = false)]
        public List<string> NotaDeVentas { get; set; }

        /// <summary>
        ///   Complemento para la factura electrónica
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlElement(ElementName="Complemento",Type = typeof (Complemento), IsNullable = true)]
        public Complemento Complemento { get; set; }

    }
}
