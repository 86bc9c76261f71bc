using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    ///   Resultado de una operación del Broker: la respuesta de éxito o un ErrorResponse
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof (ErrorResponse))]
    [KnownType(typeof (CFDiResponse))]
    [KnownType(typeof (CFDiTimbradoResponse))]
    [KnownType(typeof (ActivationResponse))]
    [KnownType(typeof (CFDiCancelacionResponse))]
    [XmlInclude(typeof (ErrorResponse))]
    [XmlInclude(typeof (CFDiResponse))]
    [XmlInclude(typeof (CFDiTimbradoResponse))]
    [XmlInclude(typeof (ActivationResponse))]
    [XmlInclude(typeof (CFDiCancelacionResponse))]
    public class OperationResult
    {
    }
}
