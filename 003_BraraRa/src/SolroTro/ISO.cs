namespace SolroTro
{
    /// <summary>
    /// Numeros de campo ISO usados por el cliente y el switch (la definicion de cada uno esta en ISO8583Msg).
    /// </summary>
    internal enum ISO
    {
        TIPO_TRANSACCION = 3,
        IMPORTE = 4,
        FECHAHORA = 7,
        SYSTRACE = 11,
        ENTRYMODE = 22,
        NII = 24,
        COMISION = 28,
        CARGO = 30,
        EMISOR = 32,
        CORRESPONSAL = 33,
        FOLIO = 37,
        AUTORIZACION = 38,
        RESPONSE = 39,
        CAJA = 41,
        CODIGO_ESTABLECIMIENTO = 42,
        SUCURSAL = 43,
        MSG_RESPUESTA = 44,
        COMERCIO = 48,
        SKU = 54,
        TICKET = 56,
        OPERADOR = 57,
        REFERENCIA1 = 61,
        REFERENCIA2 = 62,
        REFERENCIA3 = 63,
        MSG_TICKET = 120,
        INFO1 = 121,
        INFO2 = 122,
        INFO3 = 123,
        REF_VERSION = 124,
        REF_REVISION = 125,
        REF_IDENT = 126,
        REF_HARDWARE = 127
    }
}
