/*
 * Holds a tax summary: two decimal totals plus lists of transferred and withheld tax entries, each
 * exposed as an optional data-contract member. The totals serialize as XML attributes, and the
 * lists as arrays whose items are named Transladado and Retencion.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// KnownType lets the data contract serializer resolve ImpuestoRetencion and ImpuestoTranslado
    /// items inside the lists.
    /// </summary>
    [DataContract]
    [KnownType(typeof (ImpuestoRetencion))]
    [KnownType(typeof (ImpuestoTranslado))]
    public sealed class Impuestos
    {
        #region Private private members

        /// <summary>
        /// Totals start at zero, and the setters never recompute them from the lists, so they agree
        /// only if the caller keeps them in step.
        /// </summary>
        private decimal _totalImpuestosRetenidos;
        private decimal _totalImpuestosTransladados;
        /// <summary>
        /// Both lists start null because no constructor creates them, so callers must check them
        /// before iterating.
        /// </summary>
        private List<ImpuestoTranslado> _transladado;
        private List<ImpuestoRetencion> _retenciones;

        #endregion

        /// <summary>
        ///   Total de impuesto retenidos
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = false)]
        public decimal TotalImpuestosRetenidos
        {
            get { return _totalImpuestosRetenidos; }
            set { _totalImpuestosRetenidos = value; }
        }

        /// <summary>
        ///   Total de impuesto transladados
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlAttribute]
        public decimal TotalImpuestosTransladados
        {
            get { return _totalImpuestosTransladados; }
            set { _totalImpuestosTransladados = value; }
        }

        /// <summary>
        ///   Impuestos transladados aplicados
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlArrayItem(Type = typeof (ImpuestoTranslado), ElementName = "Transladado")]
        public List<ImpuestoTranslado> Transladados
        {
            get { return _transladado; }
            set { _transladado = value; }
        }

        /// <summary>
        ///   Retenciones
        /// </summary>
        [DataMember(IsRequired = false)]
        [XmlArrayItem(Type = typeof (ImpuestoRetencion), ElementName = "Retencion")]
        public List<ImpuestoRetencion> Retenciones
        {
            get { return _retenciones; }
            set { _retenciones = value; }
        }
    }
}
