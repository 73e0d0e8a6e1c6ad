/*
 * One invoice hit from an invoice search, with ids and numbers, type, start date, sales channel,
 * people and telephone, money figures and status strings.
 */
using AuraCloudInterface.Constants;
using System;
using System.Collections.Generic;

namespace AuraCloudInterface.Invoices
{
    public class SearchInvoiceResult
    {
        /// <summary>
        /// The leading underscore is part of the property name, so serialisation that goes by name
        /// uses _id as written.
        /// </summary>
        public string _id { get; set; }
        public long InvoiceId { get; set; }
        public string InvoiceNumber { get; set; }
        public int? LegacyInvoiceNumber { get; set; }
        /// <summary>
        /// InvoiceNumber, OrderNumber and TillShift are strings here, unlike the numeric order
        /// numbers on the other invoice classes.
        /// </summary>
        public string OrderNumber { get; set; }
        public string TillShift { get; set; }
        public InvoiceType Type { get; set; }
        /// <summary>
        /// A long rather than a DateTime, unlike the timestamps on the other invoice classes.
        /// </summary>
        public long StartDate { get; set; }
        public int SalesChannelId { get; set; }
        public string Cashier { get; set; }
        public string Driver { get; set; }
        public string Customer { get; set; }
        public string Telephone { get; set; }
        public decimal DeliveryCharge { get; set; }
        public decimal PriceIncl { get; set; }
        public decimal Paid { get; set; }
        public IEnumerable<string>? Status { get; set; }
    }
}
