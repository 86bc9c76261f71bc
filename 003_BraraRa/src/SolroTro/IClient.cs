/*
 * Declares the operations a client exposes: a greeting and version, an echo, three transaction
 * calls, a confirmation, a print request and two activation calls. Every operation except Hello
 * and codigoActivacion opens with the same five identifying inputs: Comercio, sSucursal,
 * Corresponsal, sCaja and sCodigo. Results come back as an int return value plus out parameters,
 * and every implementation must assign all of those before returning. The int Folio that solicita,
 * valida and adminRequest hand back has the same type as the Folio input of confirma and print.
 */
using System;

namespace SolroTro
{
    public interface IClient
    {
        string Hello();
        string Version { get; }

        int echo(
           Int32 Comercio,
           String sSucursal,
           Int32 Corresponsal,
           String sCaja,
           String sCodigo,
           out String DescRespuesta
        );

        int confirma(
           Int32 Comercio,
           String sSucursal,
           Int32 Corresponsal,
           String sCaja,
           String sCodigo,
           Int32 Folio,
           out String DescRespuesta
        );

        /// <summary>
        /// solicita is the only call that takes SessionId; its other seventeen inputs match those
        /// of valida and adminRequest in the same order.
        /// </summary>
        int solicita(
           Int32 Comercio,
           String sSucursal,
           Int32 Corresponsal,
           String sCaja,
           String sCodigo,
           Int32 TranType,
           Int32 Emisor,
           Int32 Importe,
           Int32 Comision,
           Int32 Cargo,
           String sRef1,
           String sRef2,
           String sRef3,
           String sTicket,
           String sOperador,
           String sSku,
           String sEntryMode,
				   String SessionId,
           out Int32 Folio,
           out String Autorizacion,
           out String Mensaje,
           out String DescRespuesta,
           out String info1,
           out String info2,
           out String info3
        );


        /// <summary>
        /// Takes the same inputs as solicita without SessionId; its fourth out value is named
        /// MsgRespuesta rather than DescRespuesta.
        /// </summary>
        int valida(
           Int32 Comercio,
           String sSucursal,
           Int32 Corresponsal,
           String sCaja,
           String sCodigo,
           Int32 TranType,
           Int32 Emisor,
           Int32 Importe,
           Int32 Comision,
           Int32 Cargo,
           String sRef1,
           String sRef2,
           String sRef3,
           String sTicket,
           String sOperador,
           String sSku,
           String sEntryMode,
           out Int32 Folio,
           out String Autorizacion,
           out String Mensaje,
           out String MsgRespuesta,
           out String info1,
           out String info2,
           out String info3
        );

        /// <summary>
        /// Differs from valida only in naming its third out value MsgTicket instead of Mensaje.
        /// </summary>
        int adminRequest(
           Int32 Comercio,
           String sSucursal,
           Int32 Corresponsal,
           String sCaja,
           String sCodigo,
           Int32 TranType,
           Int32 Emisor,
           Int32 Importe,
           Int32 Comision,
           Int32 Cargo,
           String sRef1,
           String sRef2,
           String sRef3,
           String sTicket,
           String sOperador,
           String sSku,
           String sEntryMode,
           out Int32 Folio,
           out String Autorizacion,
           out String MsgTicket,
           out String MsgRespuesta,
           out String info1,
           out String info2,
           out String info3
        );

        /// <summary>
        /// Adds a single sReferencia1 string to the five identifying inputs and reports back only
        /// MsgRespuesta.
        /// </summary>
        int activaTerminal(
           Int32 Comercio,
           String sSucursal,
           Int32 Corresponsal,
           String sCaja,
           String sCodigo,
           String sReferencia1,
           out String MsgRespuesta
        );

        int codigoActivacion(
           out String CodigoActivacion,
           out String MsgRespuesta
        );

        int print(
           Int32 Comercio,
           String sSucursal,
           Int32 Corresponsal,
           String sCaja,
           String sCodigo,
           Int32 Folio,
           out String MsgRespuesta
        );
    }
}
