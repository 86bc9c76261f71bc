namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    using LansaNix.Framework.CFDi.Business.Entity;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    #region NÓMINA

    /// <summary>
    /// Complemento Nómina
    /// </summary>
    [KnownType(typeof(NominaHorasExtra))]
    [KnownType(typeof(NominaPercepciones))]
    [KnownType(typeof(NominaIncapacidad))]
    [KnownType(typeof(NominaHorasExtraTipoHoras))]
    [KnownType(typeof(NominaDeducciones))]
    [DataContract]
    public sealed class Nomina {
        /// <summary>
        /// This field has no serializer attribute and is private, so neither serializer touches it
        /// directly; Version carries its value.
        /// </summary>
        private string versionField;

        /// <summary>
        /// When this is null, XmlSerializer omits the Percepciones node entirely.
        /// </summary>
        private NominaPercepciones percepciones;
        /// <summary>
        /// Nodo condicional para precisar la información relacionada con el total de percepciones del trabajador por concepto de sueldos y salarios y conceptos asimilados a salarios, así como para expresar el total de cada una de sus clasificaciones.
        /// </summary>
        [DataMember]
        public NominaPercepciones Percepciones { get { return this.percepciones; } set { this.percepciones = value; } }

        /// <summary>
        /// When this is null, XmlSerializer omits the Deducciones node.
        /// </summary>
        private NominaDeducciones deducciones;
        /// <summary>
        /// Nodo condicional para precisar la información relacionada con el total de deducciones aplicables al trabajador, así como para expresar el total de cada una de sus clasificaciones.
        /// </summary>
        [DataMember]
        public NominaDeducciones Deducciones { get { return this.deducciones; } set { this.deducciones = value; } }

        /// <summary>
        /// XmlSerializer writes this list as a wrapper element named after the property, holding
        /// one element per item under the ElementName set below. A null list leaves the wrapper
        /// out, while an empty list writes it with no children.
        /// </summary>
        private List<NominaIncapacidad> incapacidades;
        /// <summary>
        /// Nodo condicional para precisar la información relacionada con la incapacidad aplicada al trabajador.
        /// </summary>
        [XmlArrayItem(Type = typeof(NominaIncapacidad), ElementName = "Incapacidad")]
        [DataMember(IsRequired = false)]
        public List<NominaIncapacidad> Incapacidades { get { return this.incapacidades; } set { this.incapacidades = value; } }

        /// <summary>
        /// Same list layout as Incapacidades. A null list drops the overtime node from the XML; an
        /// empty list still writes the wrapper element.
        /// </summary>
        private List<NominaHorasExtra> horasExtras;
        /// <summary>
        /// Nodo condicional para precisar la información relacionada con las horas extras aplicadas al trabajador.
        /// </summary>
        [XmlArrayItem(Type = typeof(NominaHorasExtra), ElementName = "HorasExtra")]
        [DataMember(IsRequired = false)]
        public List<NominaHorasExtra> HorasExtras { get { return this.horasExtras; } set { this.horasExtras = value; } }

        /// <summary>
        /// Atributo requerido para precisar el registro patronal del empleado a ante la Secretaría del Trabajo y Previsión Social (STPS), es el número de registro patronal en el Instituto Mexicano del Seguro Social (IMSS) asignado al centro de trabajo y está compuesto por una letra y 10 dígitos (ejemplo:  A72741014 10).
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string RegistroPatronal { get; set; }

        /// <summary>
        /// Atributo requerido para precisar el número de empleado, con el que el trabajador es identificado por parte del patrón. Debe ser único para cada trabajador y de 15 posiciones como máximo. Si es menor a 15 posiciones se deben de rellenar los espacios en blanco a la izquierda.  Si un empleado csubre menos de 15 dígitos el campo se debe rellenar a la izquierda con ceros para un total de 15. 
        /// Ejemplo: Si un empleado tiene un código (num) igual a 36 este campo se deberá capturar como 000000000000036.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string NumEmpleado { get; set; }

        /// <summary>
        /// Atributo requerido para precisar la Clave Única de Registro de Población (CURP) del trabajador, conforme se encuentra asentado en los registros de la Secretaría de Gobernación.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string CURP { get; set; }

        /// <summary>
        /// Atributo requerido para precisar el régimen por el cual el trabajador se encuentra contratado.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public int TipoRegimen { get; set; }

        /// <summary>
        /// Atributo requerido para precisar su número de seguridad social asignado por el Instituto Mexicano del Seguro Social.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string NumSeguridadSocial { get; set; }

        /// <summary>
        /// Atributo requerido para precisar la fecha efectiva de erogación del gasto. Se expresa en la forma aaaa-mm-dd.
        /// </summary>
        [XmlAttribute(DataType = "date")]
        [DataMember(IsRequired = true)]
        public DateTime FechaPago { get; set; }

        /// <summary>
        /// Atributo requerido para precisar la fecha inicial del periodo de pago. Se expresa en la forma aaaa-mm-dd.
        /// </summary>
        [XmlAttribute(DataType = "date")]
        [DataMember(IsRequired = true)]
        public DateTime FechaInicialPago { get; set; }

        /// <summary>
        /// Atributo requerido para precisar la fecha final del periodo de pago. Se expresa en la forma aaaa-mm-dd.
        /// </summary>
        [XmlAttribute(DataType = "date")]
        [DataMember(IsRequired = true)]
        public DateTime FechaFinalPago { get; set; }

        /// <summary>
        /// Atributo requerido para precisar el número de dias pagados.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal NumDiasPagados { get; set; }

        /// <summary>
        /// Atributo opcional para indicar el departamento o área del patrón, en donde el trabajador presta sus servicios.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string Departamento { get; set; }

        /// <summary>
        /// Atributo opcional para expresar la cuenta bancaria, a 18 posiciones, en donde se depositan las cantidades pagadas.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        [DataMember(IsRequired = true)]
        public string CLABE { get; set; }

        /// <summary>
        /// Atributo opcional para precisar la clave de la institución bancaria en donde se abre la cuenta. Atributo requerido cuando se expresa un valor en el atributo CLABE.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public int Banco { get; set; }
        /// <summary>
        /// XmlSerializer writes Banco only while this flag is true, and it starts false. Banco is
        /// an int and cannot be null, so this flag is how it is left out. Set it whenever CLABE is
        /// given, since Banco is then required; nothing here sets it from CLABE. The flag has no
        /// DataMember, so WCF always sends Banco.
        /// </summary>
        [XmlIgnore]
        public bool BancoSpecified { get; set; }

        /// <summary>
        /// Atributo opcional para precisar la fecha de inicio de la relación laboral entre el empleado y el patrón. Atributo requerido cuando es un trabajador sujeto a la Ley del Seguro Social, se expresa en la forma aaaa-mm-dd.
        /// </summary>
        [XmlAttribute(DataType = "date")]
        [DataMember(IsRequired = true)]
        public DateTime FechaInicioRelLaboral { get; set; }
        /// <summary>
        /// Unless this is true, FechaInicioRelLaboral is left out of the XML. The property itself
        /// then holds default(DateTime), which is never written. When it is written, the "date"
        /// data type keeps only aaaa-mm-dd and drops the time.
        /// </summary>
        [XmlIgnore]
        public bool FechaInicioRelLaboralSpecified { get; set; }

        /// <summary>
        /// Atributo opcional para precisar la antigüedad del trabajador en la semanas cumplidas a la fecha de pago. I.e.,  Si la fecha inicial del periodo es 2014-09-15 la operación a realizar para obtener este atributo es: (2014-09-15 menos (“fecha inicio de la relación laboral”) dividido entre 7. Atributo requerido cuando es un trabajador sujeto a la Ley del Seguro Social.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public int Antiguedad { get; set; }
        /// <summary>
        /// Antiguedad is written only while this flag is true. The value is whole weeks and the
        /// caller computes it: from a relationship start of 2014-01-06 to a period start of
        /// 2014-09-15 is 252 days, and 252 / 7 gives 36. Any fraction has to be dropped before it
        /// is assigned to this int.
        /// </summary>
        [XmlIgnore]
        public bool AntiguedadSpecified { get; set; }

        /// <summary>
        /// Atributo opcional para expresar la ocupación del trabajador conforme al Catálogo Nacional de Ocupaciones. Atributo requerido cuando es un trabajador sujeto a la Ley del Seguro Social.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string Puesto { get; set; }

        /// <summary>
        /// Atributo opcional para precisar el tipo de contrato que ampara la relación laboral.  Atributo requerido cuando es un trabajador sujeto a la Ley del Seguro Social.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string TipoContrato { get; set; }

        /// <summary>
        /// Atributo opcional para precisar el tipo de jornada que cubre el trabajador. Atributo requerido cuando es un trabajador sujeto a la Ley del Seguro Social.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string TipoJornada { get; set; }

        /// <summary>
        /// Atributo requerido para precisar la forma en que se realizan los pagos al trabajador (catálogo del SAT). 
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string PeriodicidadPago { get; set; }

        /// <summary>
        /// Atributo opcional para precisar el salario base de cotización aportado por el trabajador para efecto de pago de las cotizaciones al Seguro Social. Atributo requerido cuando es un trabajador sujeto a la Ley del Seguro Social.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal SalarioBaseCotApor { get; set; }
        /// <summary>
        /// SalarioBaseCotApor goes into the XML only when this is true. A zero salary with the flag
        /// set is still written as "0", so the flag, not the value, decides presence.
        /// </summary>
        [XmlIgnore]
        public bool SalarioBaseCotAporSpecified { get; set; }

        /// <summary>
        /// Atributo opcional para precisar el clave del riesgo de puesto en la empresa.  Atributo requerido cuando es un trabajador sujeto a la Ley del Seguro Social.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public int RiesgoPuesto { get; set; }
        /// <summary>
        /// RiesgoPuesto is left out of the XML while this is false, even when the int holds a
        /// nonzero key. Set it for workers under the Ley del Seguro Social, where the attribute is
        /// required.
        /// </summary>
        [XmlIgnore]
        public bool RiesgoPuestoSpecified { get; set; }

        /// <summary>
        /// Atributo opcional para precisar el salario diario que se integra con los pagos hechos por cuota diaria, gratificaciones, percepciones, alimentación primas, comisiones, prestaciones en especie y cualquiera otra cantidad o prestación que se entreguen al trabajador por su trabajo.  Atributo requerido cuando es un trabajador sujeto a la Ley del Seguro Social.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal SalarioDiarioIntegrado { get; set; }
        /// <summary>
        /// SalarioDiarioIntegrado is written only when this is true. Like the other Specified flags
        /// it is ignored by XmlSerializer as a value and is not part of the data contract.
        /// </summary>
        [XmlIgnore]
        public bool SalarioDiarioIntegradoSpecified { get;set; }

        /// <summary>
        /// Atributo requerido para precisar el periodo de pago de la nómina. 
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string PeriodoNomina { get; set; }

        /// <summary>
        /// XmlSerializer runs this constructor, so Version is "1.1" unless the XML carries its own
        /// Version attribute. DataContractSerializer does not run constructors, so over WCF Version
        /// is only what the message sends; IsRequired makes the message carry it.
        /// </summary>
        public Nomina() {
            this.versionField = "1.1";
        }

        /// <summary>
        /// Atributo requerido para la expresión de la versión del complemento.
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            // Any string is accepted and later written as the Version attribute unchanged.
            set {
                this.versionField = value;
            }
        }
    }

    /// <summary>
    /// The two totals are plain stored values; nothing here sums the Percepcion items. The caller
    /// keeps them equal to those sums. For items of 1000/0 and 200/300 (gravado/exento),
    /// TotalGravado is 1200 and TotalExento is 300.
    /// </summary>
    [KnownType(typeof(NominaPercepcionesPercepcion))]
    [DataContract]
    public class NominaPercepciones {
        
        /// <summary>
        /// XmlSerializer writes each item as a "Percepcion" element inside the Percepcion wrapper.
        /// A null list omits the wrapper.
        /// </summary>
        private List<NominaPercepcionesPercepcion> percepcion;

        /// <summary>
        /// Nodo condicional para expresar las percepciones del trabajador, incluyendo sueldos y salarios, gratificaciones, primas, comisiones, etc.
        /// </summary>
        [XmlArrayItem(Type = typeof(NominaPercepcionesPercepcion), ElementName = "Percepcion")]
        [DataMember(IsRequired = false)]
        public List<NominaPercepcionesPercepcion> Percepcion { get { return this.percepcion; } set { this.percepcion = value; } }

        /// <summary>
        /// Atributo requerido para expresar el total de las percepciones gravadas correspondientes al trabajador, dicho valor debe ser igual a la suma de los atributos ImporteGravado de cada percepción expresadas en el nodo Percepción.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal TotalGravado { get; set; }

        /// <summary>
        /// Atributo requerido para expresar el total de las percepciones exentas correspondientes al trabajador, dicho valor debe ser igual a la suma de los atributos ImporteExento expresados en cada percepción expresadas en el nodo Percepción.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal TotalExento { get; set; }
    }

    /// <summary>
    /// One earning line. Its ImporteGravado and ImporteExento feed the parent totals, so a change
    /// to either one needs the matching total updated.
    /// </summary>
    [DataContract]
    public class NominaPercepcionesPercepcion {
        /// <summary>
        /// Atributo requerido para expresar el tipo de percepción.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public int TipoPercepcion { get; set; }

        /// <summary>
        /// Atributo requerido para precisar la clave de la percepción y hacer referencia a la nomenclatura utilizada por el patrón.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string Clave { get; set; }

        /// <summary>
        /// Atributo requerido para la descripción breve de la percepción.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string Concepto { get; set; }

        /// <summary>
        /// Atributo requerido para expresar la cantidad del gravado.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal ImporteGravado { get; set; }

        /// <summary>
        /// Atributo requerido para expresar la cantidad del exento.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal ImporteExento { get; set; }
    }

    /// <summary>
    /// As with earnings, TotalGravado and TotalExento are not derived here. The caller sets them to
    /// the sums of the ImporteGravado and ImporteExento of every Deduccion.
    /// </summary>
    [KnownType(typeof(NominaDeduccionesDeduccion))]
    [DataContract]
    public class NominaDeducciones {
        
        /// <summary>
        /// XmlSerializer writes each item as a "Deduccion" element inside the wrapper. A null list
        /// omits the wrapper.
        /// </summary>
        private List<NominaDeduccionesDeduccion> deduccion;

        /// <summary>
        /// Nodo condicional para expresar las deducciones del trabajador: impuestos a retener, aportaciones a retiro, seguridad social, ahorro, amortización de préstamos, descuentos, cuotas sindicales, etc.
        /// </summary>
        [XmlArrayItem(Type = typeof(NominaDeduccionesDeduccion), ElementName = "Deduccion")]
        [DataMember(IsRequired = false)]
        public List<NominaDeduccionesDeduccion> Deduccion { get { return this.deduccion; } set { this.deduccion = value; } }

        /// <summary>
        /// Atributo requerido para expresar el total de los impuestos retenidos, dicho valor debe ser igual a la suma de los impuestos retenidos, expresados en los atributos ImporteGravado de  cada deducción expresada en el nodo Deducción.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal TotalGravado { get; set; }

        /// <summary>
        /// Atributo requerido para expresar el total de otras deducciones a cargo del trabajador, dicho valor debe ser igual a la suma de los atributos ImporteExento expresados en cada deducción expresada en el nodo Deducción.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal TotalExento { get; set; }
    }

    /// <summary>
    /// One deduction line. Its two amounts add into the NominaDeducciones totals.
    /// </summary>
    [DataContract]
    public class NominaDeduccionesDeduccion {

        /// <summary>
        /// Atributo requerido para expresar el tipo de deducción (inciso e). Tabla Deducciones del anexo 20.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public int TipoDeduccion { get; set; }

        /// <summary>
        /// Atributo requerido para precisar la clave de la deducción (inciso e) y hacer referencia a la nomenclatura utilizada por el patrón.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string Clave { get; set; }

        /// <summary>
        /// Atributo requerido para la descripción breve de la deducción (inciso e).
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public string Concepto { get; set; }

        /// <summary>
        /// Atributo requerido para expresar la cantidad del gravado.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal ImporteGravado { get; set; }

        /// <summary>
        /// Atributo requerido para expresar la cantidad del exento.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal ImporteExento { get; set; }
    }

    /// <summary>
    /// One disability entry. DiasIncapacidad, TipoIncapacidad and Descuento are stored as given,
    /// with no rounding or range check, and written as attributes of this item's element.
    /// </summary>
    [DataContract]
    public class NominaIncapacidad {

        /// <summary>
        /// Atributo requerido para precisar el número de días enteros que el trabajador ha estado de incapacidad.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal DiasIncapacidad { get; set; }
        
        /// <summary>
        /// Atributo requerido para precisar los tipos de riesgo de la Incapacidad (Tabla incapacidad del cuadernillo Nómina).
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public int TipoIncapacidad { get; set; }

        /// <summary>
        /// Atributo requerido para precisar el importe del Descuento aplicable por cada tipo de Incapacidad.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal Descuento { get; set; }
    }

    /// <summary>
    /// One overtime entry carries a single TipoHoras value. HorasExtra and ImportePagado are stored
    /// as given; nothing checks them against Dias.
    /// </summary>
    [KnownType(typeof(NominaHorasExtraTipoHoras))]
    [DataContract]
    public class NominaHorasExtra {

        /// <summary>
        /// Atributo requerido para precisar el número de días en que el trabajador realizó horas extra en el periodo.
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public int Dias { get; set; }

        /// <summary>
        /// Atributo requerido para precisar si las horas son dobles o triples.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public NominaHorasExtraTipoHoras TipoHoras { get; set; }

        /// <summary>
        /// Atributo requerido para precisar las horas extraordinarias trabajadas, es decir, el total de horas dobles más el total de horas triples.
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public int HorasExtra { get; set; }

        /// <summary>
        /// Atributo requerido para precisar el monto total que se paga del tiempo extraordinario una vez realizados los cálculos correspondientes.
        /// </summary>
        [XmlAttribute]
        [DataMember(IsRequired = true)]
        public decimal ImportePagado { get; set; }
    }
    #endregion
}
