// Stand-in for the card gateway that 004_LanteTixmerchantware's SOAP client (TXRetail31) calls: a WCF ServiceHost
// answering its SOAP 1.1 document/literal calls (the contract is this class, each operation with
// [XmlSerializerFormat] and its Action, parameters named as the client sends them).
// It does the gateway's work in memory: merchants of comercios.txt (name|site id|key), keyed cards checked (Luhn,
// expiry MMYY), the card read from track 2 (or track 1) of swiped cards, encrypted reader data taken as an opaque
// card token, duplicates (order number + amount) refused unless allowed, reference ids and auth codes issued,
// post-auth up to the pre-auth amount, pre-auth release, refund up to what remains, tip added to the original,
// repeat sale on the original card, batch settling the open transactions, and EBT food and cash balances per card
// (opening balances in ebt.txt: card|food|cash).
// Usage: PasarelaTarjetas.exe http://127.0.0.1:9004/TXRetail31.asmx
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;

namespace PasarelaTarjetas
{
    public static class Ns { public const string NS = "http://merchantwarehouse.com/MerchantWARE/Client3_1/TransactionRetail"; }

    [XmlType(Namespace = Ns.NS)]
    public class RetailTransactionStatusInfo2
    {
        public string ApprovalStatus, AuthCode, ReferenceID, OrderNumber, Amount, CardNumber, CardType, ErrorMessage;
    }

    [XmlType(Namespace = Ns.NS)]
    public class RetailLevel2TransactionStatusInfo2 : RetailTransactionStatusInfo2
    {
        public string CustomerCode, PurchaseOrderNumber, TaxAmount;
    }

    [XmlType(Namespace = Ns.NS)]
    public class RetailEBTStatusInfo1
    {
        public string ApprovalStatus, AuthCode, ReferenceID, OrderNumber, Amount, CardNumber, FoodStampBalance, CashBenefitBalance, ErrorMessage;
    }

    [XmlType(Namespace = Ns.NS)]
    public class RetailBatchStatusInfo2
    {
        public string BatchStatus, TransactionCount, NetAmount, ErrorMessage;
    }

    // A refused request: Estado is DECLINED (the card or the funds) or FAILED (the request itself).
    class Rechazo : Exception
    {
        public string Estado;
        public Rechazo(string estado, string mensaje) : base(mensaje) { Estado = estado; }
    }

    class Tarjeta { public string Numero, Vence; }

    class Movimiento
    {
        public string Comercio, Tipo, Referencia, Autorizacion, Orden;
        public Tarjeta Tarjeta;
        public decimal Importe, Restante;
        public bool Anulado, Capturado, Cerrado;
    }

    [ServiceContract(Name = "TXRetail31Soap", Namespace = Ns.NS)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class Pasarela
    {
        const string NS = Ns.NS, VENTA = "Venta", PREAUT = "PreAut", DEVOLUCION = "Devolucion";
        readonly HashSet<string> comercios = new HashSet<string>();
        readonly Dictionary<string, decimal[]> ebt = new Dictionary<string, decimal[]>();
        readonly List<Movimiento> movimientos = new List<Movimiento>();
        readonly Random azar = new Random();
        /// <summary>
        /// Movements, EBT balances and this counter exist only in memory. At each start they begin
        /// again from comercios.txt, ebt.txt and 100001, so reference ids repeat from one run to
        /// the next, whereas a real gateway keeps them.
        /// </summary>
        int siguiente = 100001;

        public Pasarela(string carpeta)
        {
            foreach (var l in Lineas(Path.Combine(carpeta, "comercios.txt"))) comercios.Add(l);
            foreach (var l in Lineas(Path.Combine(carpeta, "ebt.txt")))
            {
                var c = l.Split('|');
                ebt[c[0]] = new[] { decimal.Parse(c[1], CultureInfo.InvariantCulture), decimal.Parse(c[2], CultureInfo.InvariantCulture) };
            }
        }

        static IEnumerable<string> Lineas(string archivo)
        {
            return File.ReadAllLines(archivo).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#"));
        }

        string Comercio(string nombre, string sitio, string llave)
        {
            var c = nombre + "|" + sitio + "|" + llave;
            if (!comercios.Contains(c)) throw new Rechazo("FAILED", "Invalid merchant credentials");
            return c;
        }

        static decimal Importe(string s, bool vacioEsCero = false)
        {
            decimal d;
            if (vacioEsCero && string.IsNullOrWhiteSpace(s)) return 0;
            if (!decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d) || d <= 0)
                throw new Rechazo("FAILED", "Invalid amount: " + s);
            return d;
        }

        static bool Si(string s)
        {
            return s != null && (s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || s.Trim() == "1" || s.Trim().Equals("Y", StringComparison.OrdinalIgnoreCase));
        }

        // Keyed card: the number must pass the Luhn check and the expiry (MMYY) must not have passed.
        static Tarjeta Tecleada(string pan, string vence)
        {
            pan = (pan ?? "").Replace(" ", "");
            if (!Regex.IsMatch(pan, @"^\d{12,19}$") || !Luhn(pan)) throw new Rechazo("DECLINED", "Invalid card number");
            int mes, anio;
            if (vence == null || vence.Length != 4 || !int.TryParse(vence.Substring(0, 2), out mes) || !int.TryParse(vence.Substring(2), out anio) || mes < 1 || mes > 12)
                throw new Rechazo("DECLINED", "Invalid expiration date");
            if (new DateTime(2000 + anio, mes, 1).AddMonths(1) <= DateTime.Today) throw new Rechazo("DECLINED", "Card expired");
            return new Tarjeta { Numero = pan, Vence = vence };
        }

        static bool Luhn(string pan)
        {
            int suma = 0;
            for (int i = 0; i < pan.Length; i++)
            {
                int d = pan[pan.Length - 1 - i] - '0';
                if (i % 2 == 1) { d *= 2; if (d > 9) d -= 9; }
                suma += d;
            }
            return suma % 10 == 0;
        }

        // Swiped card: number and expiry (YYMM) from track 2 (;PAN=YYMM...?), else from track 1 (%B PAN^NAME^YYMM...?).
        static Tarjeta Deslizada(string pista)
        {
            var m = Regex.Match(pista ?? "", @"(\d{12,19})=(\d{2})(\d{2})");
            if (!m.Success) m = Regex.Match(pista ?? "", @"B(\d{12,19})\^[^^]*\^(\d{2})(\d{2})");
            if (!m.Success) throw new Rechazo("FAILED", "Invalid track data");
            return Tecleada(m.Groups[1].Value, m.Groups[3].Value + m.Groups[2].Value);
        }

        // Encrypted reader data can't be read here: the encrypted track and its key serial stand for the card.
        static Tarjeta Cifrada(string pista, string serie)
        {
            if (string.IsNullOrEmpty(pista)) throw new Rechazo("FAILED", "No encrypted track data");
            using (var sha = SHA1.Create())
            {
                var h = sha.ComputeHash(Encoding.UTF8.GetBytes(pista + "|" + serie));
                return new Tarjeta { Numero = "E" + string.Concat(h.Take(8).Select(b => (b % 10).ToString())) };
            }
        }

        static string Tipo(string numero)
        {
            // The card type is taken from the first digit alone. A Mastercard number in the
            // 2-series range comes out OTHER, and every number starting with 3, Diners and JCB
            // ranges included, comes out AMEX.
            switch (numero[0]) { case '4': return "VISA"; case '5': return "MASTERCARD"; case '3': return "AMEX"; case '6': return "DISCOVER"; default: return "OTHER"; }
        }

        Movimiento Nuevo(string comercio, string tipo, string orden, decimal importe, Tarjeta tarjeta, string autorizacion = null)
        {
            var m = new Movimiento
            {
                Comercio = comercio, Tipo = tipo, Orden = orden, Importe = importe, Restante = importe, Tarjeta = tarjeta,
                Referencia = (siguiente++).ToString(), Autorizacion = autorizacion ?? azar.Next(100000, 1000000).ToString()
            };
            movimientos.Add(m);
            return m;
        }

        Movimiento Original(string comercio, string referencia, params string[] tipos)
        {
            var m = movimientos.FirstOrDefault(x => x.Comercio == comercio && x.Referencia == referencia && tipos.Contains(x.Tipo));
            if (m == null) throw new Rechazo("FAILED", "Original transaction not found: " + referencia);
            if (m.Anulado) throw new Rechazo("DECLINED", "Original transaction was voided");
            return m;
        }

        /// <summary>
        /// No credit limit or issuer decision applies here: any positive amount on a card that
        /// passes the checks is approved. A real gateway forwards the sale to the issuer, which can
        /// decline it for funds or other reasons.
        /// </summary>
        Movimiento Venta(string comercio, string tipo, string orden, string importe, Tarjeta tarjeta, string duplicados)
        {
            var i = Importe(importe);
            if (!Si(duplicados) && movimientos.Any(x => x.Comercio == comercio && x.Tipo == tipo && x.Orden == orden && x.Importe == i && !x.Anulado))
                throw new Rechazo("DECLINED", "Duplicate transaction");
            return Nuevo(comercio, tipo, orden, i, tarjeta);
        }

        Movimiento Forzada(string comercio, string orden, string autorizacion, string importe, Tarjeta tarjeta)
        {
            if (string.IsNullOrWhiteSpace(autorizacion)) throw new Rechazo("FAILED", "A forced sale needs the voice authorization code");
            return Nuevo(comercio, VENTA, orden, Importe(importe), tarjeta, autorizacion.Trim());
        }

        Movimiento Debito(string comercio, string orden, string importe, Tarjeta tarjeta, string pin, string cargo, string efectivo, string duplicados)
        {
            // The PIN block is only checked for being present here, and its key serial number is
            // never read. A debit or EBT network verifies the encrypted PIN against the card.
            if (string.IsNullOrWhiteSpace(pin)) throw new Rechazo("DECLINED", "PIN required");
            var total = Importe(importe) + Importe(cargo, true) + Importe(efectivo, true);
            return Venta(comercio, VENTA, orden, total.ToString(CultureInfo.InvariantCulture), tarjeta, duplicados);
        }

        Movimiento PostAut(string comercio, string orden, string referencia, string importe, string duplicados)
        {
            var p = Original(comercio, referencia, PREAUT);
            if (p.Capturado) throw new Rechazo("DECLINED", "Pre-authorization already completed");
            if (Importe(importe) > p.Importe) throw new Rechazo("DECLINED", "Amount exceeds the pre-authorized amount");
            var m = Venta(comercio, VENTA, orden, importe, p.Tarjeta, duplicados);
            m.Autorizacion = p.Autorizacion;
            p.Capturado = true;
            return m;
        }

        Movimiento Libera(string comercio, string referencia, string importe)
        {
            var p = Original(comercio, referencia, PREAUT);
            if (p.Capturado) throw new Rechazo("DECLINED", "Pre-authorization already completed");
            if (Importe(importe) != p.Importe) throw new Rechazo("DECLINED", "Amount does not match the pre-authorization");
            p.Anulado = true;
            return p;
        }

        Movimiento Devuelve(string comercio, string orden, string referencia, string importe)
        {
            var o = Original(comercio, referencia, VENTA);
            var i = string.IsNullOrWhiteSpace(importe) ? o.Restante : Importe(importe);
            if (i <= 0 || i > o.Restante) throw new Rechazo("DECLINED", "Refund exceeds the amount remaining (" + o.Restante.ToString("F2", CultureInfo.InvariantCulture) + ")");
            o.Restante -= i;
            return Nuevo(comercio, DEVOLUCION, orden, i, o.Tarjeta);
        }

        Movimiento Repite(string comercio, string orden, string referencia, string importe, string vence, string duplicados)
        {
            var o = Original(comercio, referencia, VENTA);
            var t = string.IsNullOrWhiteSpace(vence) || o.Tarjeta.Vence == null ? o.Tarjeta : Tecleada(o.Tarjeta.Numero, vence);
            return Venta(comercio, VENTA, orden, string.IsNullOrWhiteSpace(importe) ? o.Importe.ToString(CultureInfo.InvariantCulture) : importe, t, duplicados);
        }

        Movimiento Propina(string comercio, string referencia, string propina)
        {
            var o = Original(comercio, referencia, VENTA);
            if (o.Cerrado) throw new Rechazo("DECLINED", "Transaction already settled");
            var p = Importe(propina);
            o.Importe += p;
            o.Restante += p;
            return o;
        }

        decimal[] Cuenta(Tarjeta t, string pin)
        {
            decimal[] saldos;
            // Only cards listed in ebt.txt are EBT cards here. A spend lowers the in-memory
            // balance, but ebt.txt itself is never rewritten.
            if (!ebt.TryGetValue(t.Numero, out saldos)) throw new Rechazo("DECLINED", "Not an EBT card");
            if (string.IsNullOrWhiteSpace(pin)) throw new Rechazo("DECLINED", "PIN required");
            return saldos;
        }

        Movimiento Consulta(string comercio, Tarjeta t, string pin)
        {
            Cuenta(t, pin);
            return new Movimiento { Comercio = comercio, Tarjeta = t, Referencia = (siguiente++).ToString(), Autorizacion = "" };
        }

        // EBT sale or refund against the card's food (0) or cash (1) balance; signo -1 takes, +1 gives back.
        Movimiento Beneficio(string comercio, string orden, string importe, string efectivo, Tarjeta t, string pin, int cuenta, int signo, string duplicados)
        {
            var saldos = Cuenta(t, pin);
            var i = Importe(importe) + Importe(efectivo, true);
            if (signo < 0 && i > saldos[cuenta]) throw new Rechazo("DECLINED", "Insufficient funds");
            var m = signo < 0 ? Venta(comercio, VENTA, orden, i.ToString(CultureInfo.InvariantCulture), t, duplicados) : Nuevo(comercio, DEVOLUCION, orden, i, t);
            saldos[cuenta] += signo * i;
            return m;
        }

        RetailBatchStatusInfo2 Lote(string nombre, string sitio, string llave)
        {
            try
            {
                var c = Comercio(nombre, sitio, llave);
                var abiertos = movimientos.Where(x => x.Comercio == c && !x.Cerrado && !x.Anulado && (x.Tipo == VENTA || x.Tipo == DEVOLUCION)).ToList();
                abiertos.ForEach(x => x.Cerrado = true);
                var neto = abiertos.Sum(x => x.Tipo == VENTA ? x.Importe : -x.Importe);
                return new RetailBatchStatusInfo2 { BatchStatus = "SUCCESS", TransactionCount = abiertos.Count.ToString(), NetAmount = neto.ToString("F2", CultureInfo.InvariantCulture), ErrorMessage = "" };
            }
            catch (Rechazo r) { return new RetailBatchStatusInfo2 { BatchStatus = r.Estado, ErrorMessage = r.Message }; }
        }

        static T Llena<T>(T r, Movimiento m) where T : RetailTransactionStatusInfo2
        {
            r.ApprovalStatus = "APPROVED"; r.AuthCode = m.Autorizacion; r.ReferenceID = m.Referencia; r.OrderNumber = m.Orden;
            r.Amount = m.Importe.ToString("F2", CultureInfo.InvariantCulture); r.CardType = Tipo(m.Tarjeta.Numero);
            r.CardNumber = new string('*', m.Tarjeta.Numero.Length - 4) + m.Tarjeta.Numero.Substring(m.Tarjeta.Numero.Length - 4);
            r.ErrorMessage = "";
            return r;
        }

        static RetailTransactionStatusInfo2 Tx(Func<Movimiento> trabajo)
        {
            try { return Llena(new RetailTransactionStatusInfo2(), trabajo()); }
            catch (Rechazo r) { return new RetailTransactionStatusInfo2 { ApprovalStatus = r.Estado, ErrorMessage = r.Message }; }
        }

        static RetailLevel2TransactionStatusInfo2 L2(string importe, string impuesto, string cliente, string pedido, Func<Movimiento> trabajo)
        {
            try
            {
                if (Importe(impuesto, true) > Importe(importe)) throw new Rechazo("FAILED", "Tax amount exceeds the amount");
                var r = Llena(new RetailLevel2TransactionStatusInfo2(), trabajo());
                r.CustomerCode = cliente; r.PurchaseOrderNumber = pedido; r.TaxAmount = impuesto;
                return r;
            }
            catch (Rechazo r) { return new RetailLevel2TransactionStatusInfo2 { ApprovalStatus = r.Estado, ErrorMessage = r.Message }; }
        }

        RetailEBTStatusInfo1 Ebt(Func<Movimiento> trabajo)
        {
            try
            {
                var m = trabajo();
                var s = ebt[m.Tarjeta.Numero];
                return new RetailEBTStatusInfo1
                {
                    ApprovalStatus = "APPROVED", AuthCode = m.Autorizacion, ReferenceID = m.Referencia, OrderNumber = m.Orden,
                    Amount = m.Importe.ToString("F2", CultureInfo.InvariantCulture), CardNumber = "************" + m.Tarjeta.Numero.Substring(m.Tarjeta.Numero.Length - 4),
                    FoodStampBalance = s[0].ToString("F2", CultureInfo.InvariantCulture), CashBenefitBalance = s[1].ToString("F2", CultureInfo.InvariantCulture), ErrorMessage = ""
                };
            }
            catch (Rechazo r) { return new RetailEBTStatusInfo1 { ApprovalStatus = r.Estado, ErrorMessage = r.Message }; }
        }

        public static void Main(string[] args)
        {
            var host = new ServiceHost(new Pasarela(AppDomain.CurrentDomain.BaseDirectory), new Uri(args[0]));
            host.AddServiceEndpoint(typeof(Pasarela), new BasicHttpBinding(), "");
            host.Open();
            Console.WriteLine("Pasarela de tarjetas en " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        // The operations of the client, each handing its parameters to the work above.
        [XmlSerializerFormat, OperationContract(Action = NS + "/ApplyTip")]
        public RetailTransactionStatusInfo2 ApplyTip(string strName, string strSiteId, string strKey, string strOriginalReferenceID, string strTipAmount)
        { return Tx(() => Propina(Comercio(strName, strSiteId, strKey), strOriginalReferenceID, strTipAmount)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueBatch")]
        public RetailBatchStatusInfo2 IssueBatch(string strName, string strSiteId, string strKey)
        { return Lote(strName, strSiteId, strKey); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueDebitSale")]
        public RetailTransactionStatusInfo2 IssueDebitSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum)
        { return Tx(() => Debito(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, Deslizada(strTrackData), strPINBlock, strSurchargeDetail, strCashbackInfo, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedDebitSaleMagTek10")]
        public RetailTransactionStatusInfo2 IssueEncryptedDebitSaleMagTek10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum)
        { return Tx(() => Debito(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, Cifrada(strEncTrack1 + strEncTrack2, strKSN), strPINBlock, strSurchargeDetail, strCashbackInfo, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedDebitSaleMagTek20")]
        public RetailTransactionStatusInfo2 IssueEncryptedDebitSaleMagTek20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strPINBlock, string strKeySerialNumber, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum)
        { return Tx(() => Debito(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, Cifrada(strMaskTrack2, strDeviceSN), strPINBlock, strSurchargeDetail, strCashbackInfo, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedDebitSaleMagensa10")]
        public RetailTransactionStatusInfo2 IssueEncryptedDebitSaleMagensa10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum)
        { return Tx(() => Debito(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, Cifrada(strEncTrack1 + strEncTrack2, strKSN), strPINBlock, strSurchargeDetail, strCashbackInfo, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedDebitSaleMagensa20")]
        public RetailTransactionStatusInfo2 IssueEncryptedDebitSaleMagensa20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strPINBlock, string strKeySerialNumber, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates, string strRegisterNum)
        { return Tx(() => Debito(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, Cifrada(strMaskTrack2, strDeviceSN), strPINBlock, strSurchargeDetail, strCashbackInfo, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedLevel2SaleIdTech")]
        public RetailLevel2TransactionStatusInfo2 IssueEncryptedLevel2SaleIdTech(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return L2(strAmount, strTaxAmount, strCustomerCode, strPurchaseOrderNumber, () => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Cifrada(strEncTrack, strKSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedLevel2SaleMagTek10")]
        public RetailLevel2TransactionStatusInfo2 IssueEncryptedLevel2SaleMagTek10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return L2(strAmount, strTaxAmount, strCustomerCode, strPurchaseOrderNumber, () => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Cifrada(strEncTrack1 + strEncTrack2, strKSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedLevel2SaleMagTek20")]
        public RetailLevel2TransactionStatusInfo2 IssueEncryptedLevel2SaleMagTek20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return L2(strAmount, strTaxAmount, strCustomerCode, strPurchaseOrderNumber, () => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Cifrada(strMaskTrack2, strDeviceSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedLevel2SaleMagensa10")]
        public RetailLevel2TransactionStatusInfo2 IssueEncryptedLevel2SaleMagensa10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return L2(strAmount, strTaxAmount, strCustomerCode, strPurchaseOrderNumber, () => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Cifrada(strEncTrack1 + strEncTrack2, strKSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedLevel2SaleMagensa20")]
        public RetailLevel2TransactionStatusInfo2 IssueEncryptedLevel2SaleMagensa20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return L2(strAmount, strTaxAmount, strCustomerCode, strPurchaseOrderNumber, () => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Cifrada(strMaskTrack2, strDeviceSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedPreAuthIdTech")]
        public RetailTransactionStatusInfo2 IssueEncryptedPreAuthIdTech(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), PREAUT, strOrderNumber, strAmount, Cifrada(strEncTrack, strKSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedPreAuthMagTek10")]
        public RetailTransactionStatusInfo2 IssueEncryptedPreAuthMagTek10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), PREAUT, strOrderNumber, strAmount, Cifrada(strEncTrack1 + strEncTrack2, strKSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedPreAuthMagTek20")]
        public RetailTransactionStatusInfo2 IssueEncryptedPreAuthMagTek20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), PREAUT, strOrderNumber, strAmount, Cifrada(strMaskTrack2, strDeviceSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedPreAuthMagensa10")]
        public RetailTransactionStatusInfo2 IssueEncryptedPreAuthMagensa10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), PREAUT, strOrderNumber, strAmount, Cifrada(strEncTrack1 + strEncTrack2, strKSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedPreAuthMagensa20")]
        public RetailTransactionStatusInfo2 IssueEncryptedPreAuthMagensa20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), PREAUT, strOrderNumber, strAmount, Cifrada(strMaskTrack2, strDeviceSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedSaleIdTech")]
        public RetailTransactionStatusInfo2 IssueEncryptedSaleIdTech(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack, string strDeviceSN, string strKSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Cifrada(strEncTrack, strKSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedSaleMagTek10")]
        public RetailTransactionStatusInfo2 IssueEncryptedSaleMagTek10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Cifrada(strEncTrack1 + strEncTrack2, strKSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedSaleMagTek20")]
        public RetailTransactionStatusInfo2 IssueEncryptedSaleMagTek20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Cifrada(strMaskTrack2, strDeviceSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedSaleMagensa10")]
        public RetailTransactionStatusInfo2 IssueEncryptedSaleMagensa10(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strEncTrack1, string strEncTrack2, string strEncTrack3, string strKSN, string strMPData, string strMPStatus, string strCardHolder, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Cifrada(strEncTrack1 + strEncTrack2, strKSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueEncryptedSaleMagensa20")]
        public RetailTransactionStatusInfo2 IssueEncryptedSaleMagensa20(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strMaskTrack1, string strMaskTrack2, string strMaskTrack3, string strDeviceSN, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Cifrada(strMaskTrack2, strDeviceSN), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueKeyedEBTBalanceCheck")]
        public RetailEBTStatusInfo1 IssueKeyedEBTBalanceCheck(string strName, string strSiteId, string strKey, string strOrderNumber, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strBasisType)
        { return Ebt(() => Consulta(Comercio(strName, strSiteId, strKey), Tecleada(strPAN, strExpDate), strPINBlock)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueKeyedEBTCashBenefitSale")]
        public RetailEBTStatusInfo1 IssueKeyedEBTCashBenefitSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates)
        { return Ebt(() => Beneficio(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, strCashbackInfo, Tecleada(strPAN, strExpDate), strPINBlock, 1, -1, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueKeyedEBTFoodStampRefund")]
        public RetailEBTStatusInfo1 IssueKeyedEBTFoodStampRefund(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail)
        { return Ebt(() => Beneficio(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, "", Tecleada(strPAN, strExpDate), strPINBlock, 0, 1, null)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueKeyedEBTFoodStampSale")]
        public RetailEBTStatusInfo1 IssueKeyedEBTFoodStampSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strPINBlock, string strKeySerialNumber, string strCardHolder, string strSurchargeDetail, string strAllowDuplicates)
        { return Ebt(() => Beneficio(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, "", Tecleada(strPAN, strExpDate), strPINBlock, 0, -1, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueKeyedForce")]
        public RetailTransactionStatusInfo2 IssueKeyedForce(string strName, string strSiteId, string strKey, string strOrderNumber, string strAuthCode, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strRegisterNum, string strTransactionId)
        { return Tx(() => Forzada(Comercio(strName, strSiteId, strKey), strOrderNumber, strAuthCode, strAmount, Tecleada(strPAN, strExpDate))); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueKeyedLevel2Sale")]
        public RetailLevel2TransactionStatusInfo2 IssueKeyedLevel2Sale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId)
        { return L2(strAmount, strTaxAmount, strCustomerCode, strPurchaseOrderNumber, () => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Tecleada(strPAN, strExpDate), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueKeyedPreAuth")]
        public RetailTransactionStatusInfo2 IssueKeyedPreAuth(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), PREAUT, strOrderNumber, strAmount, Tecleada(strPAN, strExpDate), strAllowDuplicates)); }
        /// <summary>
        /// The AVS street, AVS zip and card-code arguments are ignored here. A real card gateway
        /// passes them on for address and card-code checks.
        /// </summary>
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueKeyedSale")]
        public RetailTransactionStatusInfo2 IssueKeyedSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strPAN, string strExpDate, string strCardHolder, string strAVSStreetAddress, string strAVSZipCode, string strCVCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Tecleada(strPAN, strExpDate), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssuePostAuth")]
        public RetailTransactionStatusInfo2 IssuePostAuth(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId)
        { return Tx(() => PostAut(Comercio(strName, strSiteId, strKey), strOrderNumber, strOriginalReferenceID, strAmount, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssuePreAuthVoid")]
        public RetailTransactionStatusInfo2 IssuePreAuthVoid(string strName, string strSiteId, string strKey, string strOriginalReferenceID, string strOriginalAmount, string strRegisterNum, string strTransactionId)
        { return Tx(() => Libera(Comercio(strName, strSiteId, strKey), strOriginalReferenceID, strOriginalAmount)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueRefundByReference")]
        public RetailTransactionStatusInfo2 IssueRefundByReference(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strOverrideAmount, string strCardHolder, string strRegisterNum, string strTransactionId)
        { return Tx(() => Devuelve(Comercio(strName, strSiteId, strKey), strOrderNumber, strOriginalReferenceID, strOverrideAmount)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueRepeatSale")]
        public RetailTransactionStatusInfo2 IssueRepeatSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strOriginalReferenceID, string strOverrideAmount, string strCardHolder, string strExpDate, string strAVSStreetAddress, string strAVSZipCode, string strAllowDuplicates, string strRegisterNum, string strTransactionId)
        { return Tx(() => Repite(Comercio(strName, strSiteId, strKey), strOrderNumber, strOriginalReferenceID, strOverrideAmount, strExpDate, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueSwipedEBTBalanceCheck")]
        public RetailEBTStatusInfo1 IssueSwipedEBTBalanceCheck(string strName, string strSiteId, string strKey, string strOrderNumber, string strTrackData, string strPINBlock, string strKeySerialNumber, string strBasisType)
        { return Ebt(() => Consulta(Comercio(strName, strSiteId, strKey), Deslizada(strTrackData), strPINBlock)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueSwipedEBTCashBenefitSale")]
        public RetailEBTStatusInfo1 IssueSwipedEBTCashBenefitSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail, string strCashbackInfo, string strAllowDuplicates)
        { return Ebt(() => Beneficio(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, strCashbackInfo, Deslizada(strTrackData), strPINBlock, 1, -1, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueSwipedEBTFoodStampRefund")]
        public RetailEBTStatusInfo1 IssueSwipedEBTFoodStampRefund(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail)
        { return Ebt(() => Beneficio(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, "", Deslizada(strTrackData), strPINBlock, 0, 1, null)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueSwipedEBTFoodStampSale")]
        public RetailEBTStatusInfo1 IssueSwipedEBTFoodStampSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strPINBlock, string strKeySerialNumber, string strOverrideCardHolder, string strSurchargeDetail, string strAllowDuplicates)
        { return Ebt(() => Beneficio(Comercio(strName, strSiteId, strKey), strOrderNumber, strAmount, "", Deslizada(strTrackData), strPINBlock, 0, -1, strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueSwipedLevel2Sale")]
        public RetailLevel2TransactionStatusInfo2 IssueSwipedLevel2Sale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strCustomerCode, string strPurchaseOrderNumber, string strTaxAmount, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return L2(strAmount, strTaxAmount, strCustomerCode, strPurchaseOrderNumber, () => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Deslizada(strTrackData), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueSwipedPreAuth")]
        public RetailTransactionStatusInfo2 IssueSwipedPreAuth(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), PREAUT, strOrderNumber, strAmount, Deslizada(strTrackData), strAllowDuplicates)); }
        [XmlSerializerFormat, OperationContract(Action = NS + "/IssueSwipedSale")]
        public RetailTransactionStatusInfo2 IssueSwipedSale(string strName, string strSiteId, string strKey, string strOrderNumber, string strAmount, string strTrackData, string strAllowDuplicates, string strRegisterNum, string strTransactionId, string strEntryMode)
        { return Tx(() => Venta(Comercio(strName, strSiteId, strKey), VENTA, strOrderNumber, strAmount, Deslizada(strTrackData), strAllowDuplicates)); }
    }
}
