using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    ///   Tipo del comprobante
    /// </summary>
    [DataContract]
    public enum TipoComprobante
    {
        [EnumMember] [XmlEnum("ingreso")] ingreso,
        [EnumMember] [XmlEnum("egreso")] egreso,
        [EnumMember] [XmlEnum("traslado")] traslado
    }

    /// <summary>
    ///   Forma de pago del comprobante
    /// </summary>
    [DataContract]
    public enum FormaPago
    {
        [EnumMember] [XmlEnum("Pago en una sola exhibición")] pagoEnUnaSolaExhibicion,
        [EnumMember] [XmlEnum("Pago en parcialidades o diferido")] pagoEnParcialidadesODiferido
    }

    /// <summary>
    ///   Impuestos retenidos (tblTipoImpuesto.DES_TIPO)
    /// </summary>
    [DataContract]
    public enum TipoImpRetenidos
    {
        [EnumMember] ISR,
        [EnumMember] IVA
    }

    /// <summary>
    ///   Impuestos trasladados (tblTipoImpuesto.DES_TIPO)
    /// </summary>
    [DataContract]
    public enum TipoImpTranslados
    {
        [EnumMember] IVA,
        [EnumMember] IEPS
    }

    /// <summary>
    ///   Tipo de horas extra (tblIncidencias.Adicional1)
    /// </summary>
    [DataContract]
    public enum NominaHorasExtraTipoHoras
    {
        [EnumMember] Dobles,
        [EnumMember] Triples
    }
}
