using System;
using System.Runtime.Serialization;

namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Members are written in Order 0 to 4 after the OperationResult members. All are required, so
    /// a missing one fails deserialization of the whole response.
    /// </summary>
    [DataContract]
    public sealed class ActivationResponse : OperationResult
    {
        /// <summary>
        ///   Llave entregada al crear el colaborador
        /// </summary>
        [DataMember(Order = 0, IsRequired = true)]
        public byte[] KeyActivation { get; set; }

        /// <summary>
        ///   Serial ID creado para el colaborador
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public Guid SerialID { get; set; }

        /// <summary>
        ///   Estatus actual del colaborador
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public string Estatus { get; set; }

        /// <summary>
        ///   Total de folios asignados al colaborador
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public long NumeroFolios { get; set; }

        /// <summary>
        ///   Identificador de la sucursal donde fue dado de alta el colaborador
        /// </summary>
        [DataMember(Order = 4, IsRequired=true)]
        public string SucursalID { get; set; }
    }
}
