/*
 * Failure result of a Broker operation. ErrorID and Mensaje are both required and serialize as XML
 * attributes, and the type can be sent wherever an OperationResult is expected.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    [DataContract]
    public sealed class ErrorResponse : OperationResult
    {
        /// <summary>
        ///   Identificador del error
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string ErrorID { get; set; }

        /// <summary>
        ///   Descripción del error
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlAttribute]
        public string Mensaje { get; set; }
    }
}
