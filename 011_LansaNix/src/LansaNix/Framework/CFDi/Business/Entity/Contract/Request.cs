using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    ///   Base de las peticiones al Broker
    /// </summary>
    [Serializable]
    [DataContract]
    public class Request
    {
    }
}
