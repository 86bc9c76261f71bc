using System.CodeDom.Compiler;
using System.Runtime.Serialization;


namespace BrireTro.Tablas
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "Tablas", Namespace = "Tablas")]
    public enum Tablas
    {

        [EnumMemberAttribute()]
        Monedas = 0,

        [EnumMemberAttribute()]
        Pais = 1,

        [EnumMemberAttribute()]
        FormaPago = 2,

        [EnumMemberAttribute()]
        UsoCFDi = 3,

        [EnumMemberAttribute()]
        ClaveUnidad = 4,

        [EnumMemberAttribute()]
        RegimenFiscal = 5,

        [EnumMemberAttribute()]
        TipoFactor = 6,

        [EnumMemberAttribute()]
        TipoRelacion = 7,

        [EnumMemberAttribute()]
        TipoComprobante = 8,

        [EnumMemberAttribute()]
        MetodoPago = 9,

        [EnumMemberAttribute()]
        Aduana = 10,

        [EnumMemberAttribute()]
        Estados = 11
    }

    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "Tablas", Namespace = "TablasImpuesto")]
    public enum Tablas1
    {

        [EnumMemberAttribute()]
        Retenciones = 0,

        [EnumMemberAttribute()]
        Traslados = 1,

        [EnumMemberAttribute()]
        Todos = 2
    }
}
