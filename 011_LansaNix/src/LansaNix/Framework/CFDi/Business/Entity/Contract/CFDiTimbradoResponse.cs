/*
 * Carries a service response by extending OperationResult with a returned XML element, an
 * identifier string, a response time, a byte array and an invoice date, each held in a plain
 * backing field without checks. Two sets of serializer attributes apply: DataMember marks what
 * DataContractSerializer writes, while XmlElement and XmlAttribute shape the output under
 * XmlSerializer.
 */
namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    using System;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml;

    [DataContract()]
    public class CFDiTimbradoResponse : OperationResult
    {
        private System.Xml.XmlElement facturaField;

        private string UUIDField;

        private System.DateTime FechaRespuestaField;

        private byte[] VersionImpresaField;

        private System.DateTime fechaField;

        [System.Xml.Serialization.XmlElement()]
        [DataMember()]
        public System.Xml.XmlElement Factura
        {
            get
            {
                return this.facturaField;
            }
            set
            {
                this.facturaField = value;
            }
        }

        [DataMember()]
        [System.Xml.Serialization.XmlAttribute()]
        public string UUID
        {
            get
            {
                return this.UUIDField;
            }
            set
            {
                this.UUIDField = value;
            }
        }

        /// <summary>
        /// Has MessageBodyMember but no DataMember, so DataContractSerializer leaves it out of the
        /// contract, while XmlSerializer still writes it as an attribute.
        /// </summary>
        [System.ServiceModel.MessageBodyMember]
        [System.Xml.Serialization.XmlAttribute()]
        public System.DateTime FechaRespuesta
        {
            get
            {
                return this.FechaRespuestaField;
            }
            set
            {
                this.FechaRespuestaField = value;
            }
        }

        /// <summary>
        /// Under XmlSerializer the byte array is written as base64 text inside the element.
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        [DataMember()]
        public byte[] VersionImpresa
        {
            get
            {
                return this.VersionImpresaField;
            }
            set
            {
                this.VersionImpresaField = value;
            }
        }

        /// <summary>
        /// Backed by fechaField; as an XML attribute the DateTime is written in xsd:dateTime form.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        [DataMember()]
        public System.DateTime FechaFactura
        {
            get
            {
                return this.fechaField;
            }
            set
            {
                this.fechaField = value;
            }
        }
    }
}
