/*
 * Declares the data contracts for the voucher complements. Complemento holds an optional payroll
 * node and an optional local-taxes node, and ImpuestosLocales carries lists of local withholdings
 * and local transfers together with their totals. Every type is read by both
 * DataContractSerializer and XmlSerializer, so a member change has to keep both sets of attributes
 * consistent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    ///   Complementos del comprobante: nómina e impuestos locales
    /// </summary>
    [DataContract]
    [KnownType(typeof (Nomina))]
    [KnownType(typeof (ImpuestosLocales))]
    public sealed class Complemento
    {
        /// <summary>
        /// Because IsNullable is false, XmlSerializer leaves the element out when the property is
        /// null, instead of writing an xsi:nil element.
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlElement(IsNullable = false)]
        public Nomina Nomina { get; set; }

        [DataMember(IsRequired = false)]
        [XmlElement(IsNullable = false)]
        public ImpuestosLocales ImptosLocales { get; set; }
    }

    /// <summary>
    ///   Complemento de impuestos locales (implocal 1.0)
    /// </summary>
    [DataContract]
    [KnownType(typeof (ImpuestosLocalesTrasladosLocales))]
    [KnownType(typeof (ImpuestosLocalesRetencionesLocales))]
    public sealed class ImpuestosLocales
    {
        /// <summary>
        /// XmlElement on a list writes each item as a repeated RetencionesLocales element directly
        /// under the parent, with no wrapping element around them.
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlElement("RetencionesLocales")]
        public List<ImpuestosLocalesRetencionesLocales> RetencionesLocales { get; set; }

        [DataMember(IsRequired = false)]
        [XmlElement("TrasladosLocales")]
        public List<ImpuestosLocalesTrasladosLocales> TrasladosLocales { get; set; }

        /// <summary>
        /// The totals are plain stored values that nothing here sums from the lists. Whoever fills
        /// this type has to set them to match the Importe values of the items.
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public decimal TotaldeRetenciones { get; set; }

        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public decimal TotaldeTraslados { get; set; }
    }

    [DataContract]
    public sealed class ImpuestosLocalesRetencionesLocales
    {
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string ImpLocRetenido { get; set; }

        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public decimal Importe { get; set; }
    }

    [DataContract]
    public sealed class ImpuestosLocalesTrasladosLocales
    {
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string ImpLocTrasladado { get; set; }

        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public decimal TasadeTraslado { get; set; }

        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public decimal Importe { get; set; }
    }
}
