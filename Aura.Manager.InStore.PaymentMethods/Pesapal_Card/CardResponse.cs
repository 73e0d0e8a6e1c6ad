/*
 * Defines the request and response shapes for a card sale. Request nests Paymentdetails and
 * Posdetails, and Posdetails nests Details. The transaction type, method, currency, POS name and
 * card-present flag are getter-only constants, so callers set only the timestamp, reference,
 * amounts and the detail fields.
 */
using System;

namespace Aura.Manager.Instore.PaymentMethods.Pesapal_Card
{
    public class Request
    {
        public string txntype { get { return "sale"; } }
        public string method { get { return "card"; } }
        public DateTime timestamp { get; set; }
        public string reference { get; set; }
        public Paymentdetails paymentdetails { get; set; }
        public Posdetails posdetails { get; set; }

    }
    public class Paymentdetails
    {
        public string currency { get { return "KES"; } }
        /// <summary>
        /// Amounts are strings, so their formatting is up to the caller.
        /// </summary>
        public string amount { get; set; }
        public string taxamount { get; set; }
    }

    public class Posdetails
    {
        public string name { get { return "QUARANO"; } }
        public Details details { get; set; }
    }
    public class Details
    {
        public string cardpresent { get { return "1"; } }
        public string sequenceno { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword operator serve as the property name.
        /// </summary>
        public string @operator
        {
            get; set;
        }
        public string siteid
        {
            get; set;
        }
    }
    /// <summary>
    /// Every field is a plain string kept exactly as set, with no parsing or checks.
    /// </summary>
    public class Response
    {

        public string entrymode { get; set; }
        public string responsecode { get; set; }
        public string responsemsg { get; set; }
        public string responsedesc { get; set; }
        public string merchantid { get; set; }
        public string terminalid { get; set; }
        public string printdata { get; set; }
        public string authcode { get; set; }
        public string RRN { get; set; }
        public string PAN { get; set; }
        public string txntoken { get; set; }
        public string expirydate { get; set; }
    }
}
