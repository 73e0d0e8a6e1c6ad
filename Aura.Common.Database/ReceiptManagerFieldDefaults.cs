/*
 * Builds the default ordered field layouts used to print receipts, one list of Field entries per
 * receipt type. GetFields is the entry point: it switches on ReceiptTypes and passes the
 * includeAvailable flag to a per-type builder, and it returns an empty list for any type it does
 * not map. Each builder numbers its fields with a local counter that starts at zero, so entries
 * receive 1, 2, 3 and so on in list order. When includeAvailable is true, the builders that
 * support it append a group of optional fields whose numbers continue after the defaults. The only
 * state that outlives a call is the three static style arrays, so builders can be called in any
 * order and each call returns a new list of new Field objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IntegrationInterface.Receipts;
using Microsoft.Extensions.Configuration;
using Microsoft.EntityFrameworkCore;

namespace Aura.Common.Database;

public static partial class ReceiptManagerFieldDefaults
{
    /// <summary>
    /// Holds the single Large style. Like the two arrays below, it is created once when the class
    /// is first used, and that same array instance is assigned to every field given this style.
    /// </summary>
    private static readonly IEnumerable<ReceiptPrintStyles> LargeOnlyStyle = new[] { ReceiptPrintStyles.Large };
    /// <summary>
    /// Bold emphasis used for totals, order notes, amount-due lines and the payment slip headings.
    /// One shared instance serves every field in every list that refers to it, so no per-field copy
    /// is made.
    /// </summary>
    private static readonly IEnumerable<ReceiptPrintStyles> BoldOnlyStyle = new[] { ReceiptPrintStyles.Bold };
    /// <summary>
    /// Holds Bold followed by Large and is used for the most prominent lines, such as StoreName,
    /// BrandName, OrderNumber and the failover slip notice. Fields that need only one of the two
    /// styles use the arrays above instead.
    /// </summary>
    private static readonly IEnumerable<ReceiptPrintStyles> BoldAndLargeStyle = new[]
    {
        ReceiptPrintStyles.Bold, ReceiptPrintStyles.Large
    };
    /// <summary>
    /// Returns the layout for a receipt type. With includeAvailable left false, the result holds
    /// only the fields selected by default. With true, it also holds the optional fields that a
    /// builder offers beyond the defaults. Every call builds a fresh collection, so a caller that
    /// changes the result does not affect later calls.
    /// </summary>
    public static IEnumerable<Field> GetFields(ReceiptTypes receiptType, bool includeAvailable = false)
    {
        // The switch expression maps twelve receipt types to their builders and passes the flag
        // through unchanged. Any other value, including an integer cast to ReceiptTypes that
        // matches no named member, falls to the discard arm and gets an empty List rather than an
        // exception. For example, ReceiptTypes.Void with includeAvailable true goes to
        // GetVoidFields(true) and yields 72 fields numbered 1 to 72.
        return receiptType switch
        {
            ReceiptTypes.Invoice => GetInvoiceFields(includeAvailable),
            ReceiptTypes.Kitchen => GetKitchenFields(includeAvailable),
            ReceiptTypes.SST => GetSSTFields(includeAvailable),
            ReceiptTypes.SSTSalesReport => GetSSTSalesReportFields(includeAvailable),
            ReceiptTypes.PaymentTransactionJunctionCustomerApproved => GetPaymentTransactionJunctionCustomerApprovedFields(includeAvailable),
            ReceiptTypes.PaymentTransactionJunctionCustomerDeclined => GetPaymentTransactionJunctionCustomerDeclinedFields(includeAvailable),
            ReceiptTypes.Void => GetVoidFields(includeAvailable),
            ReceiptTypes.Packing => GetPackingFields(includeAvailable),
            ReceiptTypes.PaymentTransactionJunctionMerchantApproved => GetPaymentTransactionJunctionMerchantApprovedFields(includeAvailable),
            ReceiptTypes.PaymentTransactionJunctionMerchantDeclined => GetPaymentTransactionJunctionMerchantDeclinedFields(includeAvailable),
            ReceiptTypes.PaymentEftCorpCustomer => GetPaymentEftCorpCustomerFields(includeAvailable),
            ReceiptTypes.PaymentEftCorpMerchant => GetPaymentEftCorpMerchantFields(includeAvailable),
            _ => new List<Field>()
        };
    }
    /// <summary>
    /// Lays out the tax invoice from top to bottom: a QR code and barcode slot, the store identity,
    /// a "TAX INVOICE" banner, date, time, invoice and cashier, order number, the customer block,
    /// sales channel, notes and line items, totals and tax, payments with tendered, change,
    /// gratuity and amount due, and a closing message, ending with a failover notice. The defaults
    /// are numbered 1 to 57, and includeAvailable adds 12 more numbered 58 to 69.
    /// </summary>
    public static IEnumerable<Field> GetInvoiceFields(bool includeAvailable = false)
    {
        // Each entry is created with ++counter, so the first Field receives 1, not 0. A collection
        // initializer evaluates its elements in source order, so each number equals the entry's
        // position in the list plus one. Moving an entry therefore renumbers it and every entry
        // between its old and new place.
        var counter = 0;

        // Cashier, InvoiceType, OrderNumber, TotalTendered and Change all carry ConditionalUpon
        // "NotTable", and entries 23 to 32 form the customer block tied to "CustomerName".
        // InvoiceStatus appears at both 11 and 22, so a name can occur twice in one list and only
        // the number tells the two entries apart. For "Date,Time" the Name and Prefix each hold
        // two comma-separated parts in the same order.
        var result = new List<Field>
        {
            new Field(++counter)
            {
                // Entry 1 is a centred QrCode-type field at the very top. It is followed by two
                // Empty entries, the second of which carries the Barcode style instead of a name.
                Name = "Quarano Website", Type = ReceiptFieldTypes.QrCode, Alignment = ReceiptFieldAlignments.Center
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
            {
                Type = ReceiptFieldTypes.Empty,
                Styles = new [] { ReceiptPrintStyles.Barcode }
            },

            new Field(++counter) { Name = "StoreName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
            new Field(++counter) { Name = "BrandName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
            new Field(++counter) { Name = "BusinessName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
            new Field(++counter) { Name = "LegalEntity", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "Address", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "Phone", Alignment = ReceiptFieldAlignments.Center, Prefix = "Phone : " },
            new Field(++counter) { Name = "VatNumber", Alignment = ReceiptFieldAlignments.Center, Prefix = "VAT # :  " },
            new Field(++counter) { Name = "InvoiceStatus", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            
            new Field(++counter)
            {
                Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle,
                Prefix = "TAX INVOICE"
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },

            new Field(++counter)
            {
                Name = "Date,Time", Type = ReceiptFieldTypes.DateTime, Alignment = ReceiptFieldAlignments.Right,
                Prefix = "Date : ,Time : "
            },
            new Field(++counter) { Name = "InvoiceNumber", Prefix = "Invoice # : " },
            new Field(++counter) { Name = "Cashier", Prefix = "Cashier : ", ConditionalUpon = "NotTable" },

            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
            {
                Name = "InvoiceType", Alignment = ReceiptFieldAlignments.Center,
                ConditionalUpon = "NotTable", Styles = BoldOnlyStyle
            },
            new Field(++counter)
            {
                Name = "OrderNumber", Alignment = ReceiptFieldAlignments.Center, Prefix = "Order # : ",
                ConditionalUpon = "NotTable", Styles = BoldAndLargeStyle
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            
            new Field(++counter) { Name = "InvoiceStatus", Alignment = ReceiptFieldAlignments.Center },

            new Field(++counter)
                { Type = ReceiptFieldTypes.Label, Alignment = ReceiptFieldAlignments.Center, Prefix = "Customer", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerName", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerPhone", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerAddress", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerAddress1", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerAddress2", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerAddress3", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerNotes", Styles = BoldOnlyStyle, Prefix = "Customer Note: ", ConditionalUpon = "CustomerName" },
            
            new Field(++counter) { Type = ReceiptFieldTypes.Empty, ConditionalUpon = "CustomerName" },
            
            new Field(++counter) { Type = ReceiptFieldTypes.Label, Prefix = "Order" },
            new Field(++counter)
            {
                Name = "SalesChannel,SalesChannelRef", Type = ReceiptFieldTypes.DateTime,
                Alignment = ReceiptFieldAlignments.Right,
                Prefix = "Sales Channel: ,Ref: "
            },
            new Field(++counter) { Name = "SitDownStatus" },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "Notes", Type = ReceiptFieldTypes.Repeater, Prefix = "Order Note: ", Styles = BoldOnlyStyle },
            new Field(++counter)
            {
                Name = "LineItems", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Right
            },
            new Field(++counter)
                { Name = "DeliveryCharge", Alignment = ReceiptFieldAlignments.Right, Prefix = "Delivery Charge:" },
            new Field(++counter)
                { Name = "TotalInclVat", Alignment = ReceiptFieldAlignments.Right, Prefix = "Total Including VAT:", Styles = BoldOnlyStyle },
            new Field(++counter)
                { Name = "TotalExVat", Alignment = ReceiptFieldAlignments.Right, Prefix = "Total Excluding VAT:" },
            new Field(++counter)
                { Name = "TaxAmounts", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Right },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Type = ReceiptFieldTypes.Label, Prefix = "Payments", ConditionalUpon = "Payments" },
            new Field(++counter)
            {
                Name = "Payments", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Right
            },
            new Field(++counter) { Name = "________", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Absolute },
            new Field(++counter)
            {
                Name = "TotalTendered", Alignment = ReceiptFieldAlignments.Right, Prefix = "Total Tendered: ",
                ConditionalUpon = "NotTable"
            },
            new Field(++counter)
            {
                Name = "Change", Alignment = ReceiptFieldAlignments.Right, Prefix = "Change: ",
                ConditionalUpon = "NotTable"
            },
            new Field(++counter) { Name = "Gratuity", Alignment = ReceiptFieldAlignments.Right, Prefix = "+ Gratuity: " },
            new Field(++counter)
            {
                Name = "OutstandingPayment", Alignment = ReceiptFieldAlignments.Right, Prefix = "Amount Due: ",
                Styles = BoldOnlyStyle
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Label },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "Thank you for your business!", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Type = ReceiptFieldTypes.Label },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "FailedFromTill", Prefix = "Failover slip from till: ", Alignment = ReceiptFieldAlignments.Center, ConditionalUpon = "FailedFromTill", Styles = BoldAndLargeStyle },
        };

        // Available but not selected by default
        if (includeAvailable)
        {
            // The optional invoice fields are appended after the defaults. Counter has reached 57,
            // so Table becomes 58, Total 59 and so on, up to FiscalResponse at 69, the only
            // EscPosMessage-type entry here. The array initializer runs before AddRange, so the
            // numbers follow the array's order. The five AdditionalField entries take 62 to 66.
            result.AddRange(new Field[]
            {
                new Field(++counter) { Name = "Table", Alignment = ReceiptFieldAlignments.Center, Prefix = "Table: ", Styles = BoldAndLargeStyle },
                new Field(++counter) { Name = "Total", Alignment = ReceiptFieldAlignments.Right, Prefix = "Net Inv Amt", Styles = BoldOnlyStyle },
                new Field(++counter)
                    { Name = "InvoiceNumber,DateTime", Type = ReceiptFieldTypes.DateTime, Alignment = ReceiptFieldAlignments.Right, Prefix = "Inv # : " },
                new Field(++counter) { Name = "PrinterFailoverText", Alignment = ReceiptFieldAlignments.Center },
                new Field(++counter) { Name = "AdditionalField01" },
                new Field(++counter) { Name = "AdditionalField02" },
                new Field(++counter) { Name = "AdditionalField03" },
                new Field(++counter) { Name = "AdditionalField04" },
                new Field(++counter) { Name = "AdditionalField05" },
                new Field(++counter) { Name = "LoungeReference", Prefix = "Lounge Ref : " },
                new Field(++counter) { Name = "ForeignCurrencyTotalInclVat", Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle },
                new Field(++counter) { Name = "FiscalResponse", Type = ReceiptFieldTypes.EscPosMessage }
            });
        }

        // The List is returned through its IEnumerable interface: 57 entries when includeAvailable
        // is false and 69 when it is true.
        return result;
    }

    /// <summary>
    /// Lays out the receipt whose banner entry reads "Self Service Terminal". Compared with the
    /// invoice, it has no QR code, cashier or customer block. It prints the five AdditionalField
    /// entries centred near the top and labels tendered money "Total Paid". The defaults are
    /// numbered 1 to 51, and includeAvailable adds 52 to 61.
    /// </summary>
    public static IEnumerable<Field> GetSSTFields(bool includeAvailable = false)
    {
        // Uses the same pre-increment numbering as the invoice builder, so the first entry is 1
        // and each number matches list position plus one.
        var counter = 0;
        // The first three entries (Field, Label, Empty) carry no Name. AdditionalField02 sits at
        // 13, ahead of AdditionalField01 at 14, because numbers follow list position, not the
        // suffix in the name. Both PrinterFailoverText (49) and FailedFromTill (51) are tied to
        // ConditionalUpon "FailedFromTill" and share the "Failover slip from till: " prefix. The
        // entries that print them differ only in style and in their Name.
        var result = new List<Field>
        {
            new Field(++counter) { Type = ReceiptFieldTypes.Field },
            new Field(++counter) { Type = ReceiptFieldTypes.Label },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "BrandName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
            new Field(++counter) { Name = "StoreName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
            new Field(++counter)
                { Name = "LegalEntity", Alignment = ReceiptFieldAlignments.Center, Prefix = "Legal Entity : " },
            new Field(++counter) { Name = "Address", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "Phone", Alignment = ReceiptFieldAlignments.Center, Prefix = "Phone : " },
            new Field(++counter) { Name = "VatNumber", Alignment = ReceiptFieldAlignments.Center, Prefix = "VAT # : " },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle, Prefix = "TAX INVOICE" },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "AdditionalField02", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "AdditionalField01", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "AdditionalField03", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "AdditionalField04", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "AdditionalField05", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "DateTime", Type = ReceiptFieldTypes.DateTime, Alignment = ReceiptFieldAlignments.Right, Prefix = "Date : " },
            new Field(++counter) { Name = "InvoiceNumber", Prefix = "Invoice # : " },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
            {
                Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center,
                Prefix = "Self Service Terminal"
            },
            new Field(++counter)
            {
                Name = "OrderNumber", Alignment = ReceiptFieldAlignments.Center, Prefix = "Order # : ",
                Styles = BoldAndLargeStyle
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "InvoiceStatus", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Type = ReceiptFieldTypes.Label, Alignment = ReceiptFieldAlignments.Center, Prefix = "Order" },
            new Field(++counter)
            {
                Name = "SalesChannel,SalesChannelRef", Type = ReceiptFieldTypes.DateTime,
                Alignment = ReceiptFieldAlignments.Right, Prefix = "Sales Channel: ,Ref: "
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "Notes", Type = ReceiptFieldTypes.Repeater, Prefix = "Notes", Styles = BoldAndLargeStyle },
            new Field(++counter)
            {
                Name = "LineItems", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Right
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "TotalInclVat", Alignment = ReceiptFieldAlignments.Right, Prefix = "Total including VAT:" },
            new Field(++counter)
                { Name = "TotalExVat", Alignment = ReceiptFieldAlignments.Right, Prefix = "Total excluding VAT:" },
            new Field(++counter)
                { Name = "TaxAmounts", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Right },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Type = ReceiptFieldTypes.Label, Alignment = ReceiptFieldAlignments.Center, Prefix = "Payments" },
            new Field(++counter)
                { Name = "Payments", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "________", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Absolute },
            new Field(++counter)
            {
                Name = "TotalTendered", Alignment = ReceiptFieldAlignments.Right, Prefix = "Total Paid: ",
                ConditionalUpon = "NotTable"
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
            {
                Name = "OutstandingPayment", Alignment = ReceiptFieldAlignments.Right, Prefix = "Amount due : ",
                Styles = BoldOnlyStyle
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Label },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "Thank you for your business!", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Type = ReceiptFieldTypes.Label },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "PrinterFailoverText", Alignment = ReceiptFieldAlignments.Center, Prefix = "Failover slip from till: ", ConditionalUpon = "FailedFromTill", Styles = BoldOnlyStyle },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "FailedFromTill", Prefix = "Failover slip from till: ", ConditionalUpon = "FailedFromTill" }
        };

        // Available but not selected by default
        if (includeAvailable)
        {
            // The optional SST fields continue from 51: BusinessName is 52 and
            // ForeignCurrencyTotalInclVat is 61. This "TAX INVOICE" entry puts its wording in
            // Name, while default entry 11 carries the same words in Prefix with no Name.
            // InvoiceType keeps the "NotTable" condition it has on the invoice.
            result.AddRange(new Field[]
            {
                new Field(++counter) { Name = "BusinessName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
                new Field(++counter) { Name = "TAX INVOICE", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center },
                new Field(++counter) { Name = "InvoiceType", Alignment = ReceiptFieldAlignments.Center, ConditionalUpon = "NotTable" },
                new Field(++counter) { Name = "RemoteOrderNumber", Alignment = ReceiptFieldAlignments.Left, Prefix = "Remote Order # : " },
                new Field(++counter) { Name = "StationLabel", Alignment = ReceiptFieldAlignments.Left, Prefix = "Station : " },
                new Field(++counter) { Name = "EatIn", Alignment = ReceiptFieldAlignments.Left, Prefix = "Eat In : " },
                new Field(++counter) { Name = "Total", Alignment = ReceiptFieldAlignments.Right, Prefix = "Total: " },
                new Field(++counter) { Name = "VatIncluded", Alignment = ReceiptFieldAlignments.Right, Prefix = "VAT Included: " },
                new Field(++counter) { Name = "LoungeReference", Prefix = "Lounge Ref : " },
                new Field(++counter) { Name = "ForeignCurrencyTotalInclVat", Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle },
            });
        }

        // Returns 51 entries by default, or 61 when the optional group was added.
        return result;
    }

    /// <summary>
    /// Lays out a daily-style report: two fixed bold, large titles, a left-aligned date, then line
    /// items repeated between Label entries, followed by a right-aligned total and trailing blank
    /// entries. It has 12 defaults numbered 1 to 12, and includeAvailable adds BrandName,
    /// LegalEntity and the failover and lounge fields as 13 to 17.
    /// </summary>
    public static IEnumerable<Field> GetSSTSalesReportFields(bool includeAvailable = false)
    {
        // Starts numbering at zero so that the "QUARANO" title entry receives 1 and the final
        // Empty entry receives 12.
        var counter = 0;
        // The fixed titles put their wording in Name with Type Field, while Date and Total name
        // data items and carry a Prefix. The three Label entries at 6, 8 and 10 have neither Name
        // nor Prefix, and they frame the LineItems repeater and the total.
        var result = new List<Field>
        {
            new Field(++counter)
                { Name = "QUARANO", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
            new Field(++counter)
            {
                Name = "SST SALES REPORT", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center,
                Styles = BoldAndLargeStyle
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "Date", Alignment = ReceiptFieldAlignments.Left, Prefix = "Date : " },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Type = ReceiptFieldTypes.Label },
            new Field(++counter)
            {
                Name = "LineItems", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Right
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Label },
            new Field(++counter) { Name = "Total", Alignment = ReceiptFieldAlignments.Right, Prefix = "Total: " },
            new Field(++counter) { Type = ReceiptFieldTypes.Label },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
        };

        // Available but not selected by default
        if (includeAvailable)
        {
            // Appended after the twelve defaults, so BrandName is 13 and LoungeReference is 17.
            // FailedFromTill keeps the same ConditionalUpon and prefix it has in the other
            // layouts.
            result.AddRange(new Field[]
            {
                new Field(++counter) { Name = "BrandName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
                new Field(++counter) { Name = "LegalEntity", Prefix = "Legal Entity: " },
                new Field(++counter) { Name = "PrinterFailoverText", Alignment = ReceiptFieldAlignments.Center },
                new Field(++counter) { Name = "FailedFromTill", Prefix = "Failover slip from till: ", ConditionalUpon = "FailedFromTill" },
                new Field(++counter) { Name = "LoungeReference", Prefix = "Lounge Ref : " },
            });
        }

        // Returns the 12 defaults, or 17 entries when the optional group was added.
        return result;
    }
    /// <summary>
    /// Lays out the customer copy of an approved TransactionJunction card payment slip: a header,
    /// "Customer copy" and "Approved  00" headings, store details, repeated header metadata, the
    /// UTI, optional receipt data, the total and cash amount, an optional signature block, and a
    /// closing line. The defaults are numbered 1 to 19, and includeAvailable adds five more,
    /// numbered 20 to 24.
    /// </summary>
    public static IEnumerable<Field> GetPaymentTransactionJunctionCustomerApprovedFields(bool includeAvailable = false)
    {
        // Numbering starts at zero, so the first TransactionJunctionTransactionHeader entry is 1
        // and "Please keep this for your records" is 19.
        var counter = 0;
        // TransactionJunctionTransactionHeader appears twice: at 1 as an Absolute, bold line and
        // at 6 as a Repeater with Meta alignment. The receipt data at 10 sits between two Label
        // entries (9 and 11) tied to "TransactionJunctionReceiptData". The signature block at 15
        // to 18 (two Empty entries, an underline and "Signature") shares the
        // "TransactionJunctionSignatureRequired" key, so the four move together under one
        // condition.
        var result = new List<Field>
        {
            new Field(++counter) { Name = "TransactionJunctionTransactionHeader", Alignment = ReceiptFieldAlignments.Absolute, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "Customer copy", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "Approved  00", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "StoreName", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "StoreAddress", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "TransactionJunctionTransactionHeader", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Meta },
            new Field(++counter) { Name = "UTI:", Type = ReceiptFieldTypes.Field},
            new Field(++counter) { Name = "TransactionJunctionUTI", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "_", Type = ReceiptFieldTypes.Label, ConditionalUpon = "TransactionJunctionReceiptData"},
            new Field(++counter) { Name = "TransactionJunctionReceiptData", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "_", Type = ReceiptFieldTypes.Label, ConditionalUpon = "TransactionJunctionReceiptData"},
            new Field(++counter) { Name = "_", Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "TransactionJunctionTotal", Prefix = "Total:", Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "TransactionJunctionCashAmount", Prefix = "Cash amount:", Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "_", Type = ReceiptFieldTypes.Empty, ConditionalUpon ="TransactionJunctionSignatureRequired"},
            new Field(++counter) { Name = "_", Type = ReceiptFieldTypes.Empty, ConditionalUpon ="TransactionJunctionSignatureRequired" },
            new Field(++counter) { Name = "_________________________________", Type = ReceiptFieldTypes.Field,  ConditionalUpon ="TransactionJunctionSignatureRequired"},
            new Field(++counter) { Name = "Signature", Type = ReceiptFieldTypes.Field,  ConditionalUpon ="TransactionJunctionSignatureRequired"},
            new Field(++counter) { Name = "Please keep this for your records", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center}
        };
        // The optional group is added only when requested, and its numbering continues from 19.
        if (includeAvailable)
        {
            // BrandName becomes 20, TransactionJunctionTransactionType 21, LegalEntity 22,
            // PrinterFailoverText 23 and FailedFromTill 24. The merchant approved builder appends
            // the same five entries in the same order.
            result.AddRange(new Field[]
            {
                new Field(++counter) { Name = "BrandName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
                new Field(++counter) { Name = "TransactionJunctionTransactionType", Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle },
                new Field(++counter) { Name = "LegalEntity", Prefix = "Legal Entity: " },
                new Field(++counter) { Name = "PrinterFailoverText", Alignment = ReceiptFieldAlignments.Center },
                new Field(++counter) { Name = "FailedFromTill", Prefix = "Failover slip from till: ", ConditionalUpon = "FailedFromTill" },
            });
        }
        // Returns 19 entries, or 24 with the optional group.
        return result;
    }
    /// <summary>
    /// Lays out the customer copy of a declined TransactionJunction payment. It is shorter than the
    /// approved slip: there is no store block, receipt data or signature, and the total is printed
    /// under a "Declined Amount:" prefix. The defaults are numbered 1 to 8, and includeAvailable
    /// adds 9 to 14.
    /// </summary>
    public static IEnumerable<Field> GetPaymentTransactionJunctionCustomerDeclinedFields(bool includeAvailable = false)
    {
        // Same numbering scheme: the ConcatenatedLabel entry receives 1 and the closing line
        // receives 8.
        var counter = 0;
        // Entry 1 is the only ConcatenatedLabel-type entry in these layouts. It combines the
        // "UTI:" name with the "Transaction Declined " prefix as a centred, bold heading. "UTI:"
        // then appears again at 5 as a plain Field, and "Customer copy" appears at 2 and again at
        // 6.
        var result = new List<Field>()
        {
            new Field(++counter) { Name = "UTI:", Type = ReceiptFieldTypes.ConcatenatedLabel, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle, Prefix = "Transaction Declined " },
            new Field(++counter) { Name = "Customer copy", Type =ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "_", Type =ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "TransactionJunctionTransactionHeader", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Meta },
            new Field(++counter) { Name = "UTI:", Type = ReceiptFieldTypes.Field},
            new Field(++counter) { Name = "Customer copy", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "TransactionJunctionTotal", Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle, Prefix = "Declined Amount:" },
            new Field(++counter) { Name = "Please keep this for your records", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center}
        };
        // The optional group is appended only on request, continuing after entry 8.
        if (includeAvailable)
        {
            // TransactionJunctionUTI becomes 10, and TransactionJunctionResponseCode, at 11,
            // reuses the "Transaction Declined " prefix from entry 1 with the same centred, bold
            // styling. The merchant declined builder appends an identical group of six.
            result.AddRange(new Field[]
            {
                new Field(++counter) { Name = "BrandName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
                new Field(++counter) { Name = "TransactionJunctionUTI", Alignment = ReceiptFieldAlignments.Center },
                new Field(++counter)
                {
                    Name = "TransactionJunctionResponseCode", Prefix = "Transaction Declined ", Alignment = ReceiptFieldAlignments.Center,
                    Styles = BoldOnlyStyle
                },
                new Field(++counter) { Name = "LegalEntity", Prefix = "Legal Entity: " },
                new Field(++counter) { Name = "PrinterFailoverText", Alignment = ReceiptFieldAlignments.Center },
                new Field(++counter) { Name = "FailedFromTill", Prefix = "Failover slip from till: ", ConditionalUpon = "FailedFromTill" },
            });
        }
        // Returns 8 entries, or 14 with the optional group.
        return result;
    }

    /// <summary>
    /// Lays out a voided-sale slip. It reuses much of the invoice header, customer block and order
    /// lines, and it prints "VOIDED SALE" twice, the second time bold and large between asterisks.
    /// It ends with a "Void Information" section (status, reason, description) and three blank
    /// lines for a customer name, phone number and signature. It has 57 defaults numbered 1 to 57,
    /// and includeAvailable adds 58 to 72.
    /// </summary>
    public static IEnumerable<Field> GetVoidFields(bool includeAvailable = false)
    {
        // Pre-increment numbering again, starting from zero, so the two leading Empty entries
        // receive 1 and 2.
        var counter = 0;
        // Unlike the invoice, the default void layout has no payments, tendered, change, gratuity
        // or amount-due lines; those appear only in the optional group. The customer block (20 to
        // 27) is tied to "CustomerName", but the Empty entry after it at 28 has no condition. The
        // handwriting lines put their whole text, underscores included, in Prefix with Type Field.
        var result = new List<Field>
        {
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "BrandName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
            new Field(++counter)
                { Name = "StoreName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
            new Field(++counter)
                { Name = "LegalEntity", Prefix = "Legal Entity: ", Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "Address", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter)
                { Name = "Phone", Alignment = ReceiptFieldAlignments.Center, Prefix = "Phone:" },
            new Field(++counter)
                { Name = "VatNumber", Alignment = ReceiptFieldAlignments.Center, Prefix = "VAT#: " },
            new Field(++counter)
                { Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Prefix = "VOIDED SALE" },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "Date,Time", Type = ReceiptFieldTypes.DateTime, Alignment = ReceiptFieldAlignments.Right, Prefix = "Date : ,Time : " },
            new Field(++counter) { Name = "InvoiceNumber", Prefix = "Invoice #: " },
            new Field(++counter) { Name = "Cashier", Prefix = "Cashier: ", ConditionalUpon = "NotTable" },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "InvoiceType", Alignment = ReceiptFieldAlignments.Center, ConditionalUpon = "NotTable", Styles = BoldOnlyStyle },
            new Field(++counter)
            {
                Name = "OrderNumber", Alignment = ReceiptFieldAlignments.Center, ConditionalUpon = "NotTable",
                Styles = BoldAndLargeStyle, Prefix = "Order #:  "
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle, Prefix = "*** VOIDED SALE ***" },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },

            new Field(++counter)
                { Type = ReceiptFieldTypes.Label, Alignment = ReceiptFieldAlignments.Center, ConditionalUpon = "CustomerName", Prefix = "Customer" },
            new Field(++counter) { Name = "CustomerName", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerPhone", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerAddress", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerAddress1", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerAddress2", ConditionalUpon = "CustomerName" },
            new Field(++counter) { Name = "CustomerAddress3", ConditionalUpon = "CustomerName" },
            new Field(++counter)
                { Name = "CustomerNotes", ConditionalUpon = "CustomerName", Styles = BoldOnlyStyle, Prefix = "Customer Note:  " },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },

            new Field(++counter) { Type = ReceiptFieldTypes.Label, Styles = BoldOnlyStyle, Prefix = "Order " },
            new Field(++counter)
            {
                Name = "SalesChannel,SalesChannelRef", Type = ReceiptFieldTypes.DateTime,
                Alignment = ReceiptFieldAlignments.Right,
                Prefix = "Sales Channel: ,Ref: "
            },
            new Field(++counter) { Name = "SitDownStatus" },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "Notes", Type = ReceiptFieldTypes.Repeater, Styles = BoldOnlyStyle, Prefix = "Order Note: " },
            new Field(++counter)
            {
                Name = "LineItems", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Right
            },
            new Field(++counter) { Type = ReceiptFieldTypes.Label },
            new Field(++counter)
                { Name = "DeliveryCharge", Alignment = ReceiptFieldAlignments.Right, Prefix = "Delivery Charge:" },
            new Field(++counter)
                { Name = "TotalInclVat", Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle, Prefix = "Total Including VAT:" },
            new Field(++counter)
                { Name = "TotalExVat", Alignment = ReceiptFieldAlignments.Right, Prefix = "Total Excluding VAT:" },
            new Field(++counter)
                { Name = "TaxAmounts", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Right },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Type = ReceiptFieldTypes.Label },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter)
                { Name = "Thank you for your business!", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
                new Field(++counter) { Type = ReceiptFieldTypes.Label, Prefix = "Void Information" },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
                new Field(++counter) { Name = "VoidStatus", Prefix = "Void Status:" },
                new Field(++counter) { Name = "VoidReason", Prefix = "Void Reason: " },
                new Field(++counter) { Name = "VoidNote", Prefix = "Void Description:" },
                new Field(++counter) { Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
                new Field(++counter) { Type = ReceiptFieldTypes.Field, Prefix = "Customer Name: ________________________" },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
                new Field(++counter) { Type = ReceiptFieldTypes.Field, Prefix = "Customer Phone Number: ________________" },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
                new Field(++counter) { Type = ReceiptFieldTypes.Field, Prefix = "Signature: ____________________________" },
            new Field(++counter) { Type = ReceiptFieldTypes.Empty },
        };

        // Available but not selected by default
        if (includeAvailable)
        {
            // The fifteen optional void fields are numbered 58 to 72, from BusinessName to
            // ForeignCurrencyTotalInclVat. Total gets its own new Bold array rather than the
            // shared BoldOnlyStyle instance, with the same content. OutstandingPayment here is
            // bold and large, while on the invoice it is bold only.
            result.AddRange(new Field[]
            {
                new Field(++counter) { Name = "BusinessName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
                new Field(++counter) { Name = "DateTime", Alignment = ReceiptFieldAlignments.Right, Prefix = "TAX INVOICE " },
                new Field(++counter) { Name = "Table", Alignment = ReceiptFieldAlignments.Center, Prefix = "Table: ", Styles = BoldAndLargeStyle },
                new Field(++counter) { Name = "Total", Alignment = ReceiptFieldAlignments.Right, Prefix = "Net Inv Amt", Styles = new []{ ReceiptPrintStyles.Bold} },
                new Field(++counter) { Name = "Payments", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Right },
                new Field(++counter) { Name = "________", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Absolute },
                new Field(++counter)
                {
                    Name = "TotalTendered", Alignment = ReceiptFieldAlignments.Right, Prefix = "Total Paid: ", ConditionalUpon = "NotTable"
                },
                new Field(++counter) { Name = "Change", Alignment = ReceiptFieldAlignments.Right, Prefix = "Change: ", ConditionalUpon = "NotTable" },
                new Field(++counter)
                {
                    Name = "OutstandingPayment", Alignment = ReceiptFieldAlignments.Right, Prefix = "Amount due: ", Styles = BoldAndLargeStyle
                },
                new Field(++counter) { Name = "Gratuity", Alignment = ReceiptFieldAlignments.Right, Prefix = "Gratuity:" },
                new Field(++counter) { Name = "InvoiceNumber,DateTime", Type = ReceiptFieldTypes.DateTime, Alignment = ReceiptFieldAlignments.Right, Prefix = "Inv # : " },
                new Field(++counter) { Name = "PrinterFailoverText", Alignment = ReceiptFieldAlignments.Center },
                new Field(++counter) { Name = "FailedFromTill", Prefix = "Failover slip from till: ", ConditionalUpon = "FailedFromTill" },
                new Field(++counter) { Name = "LoungeReference", Prefix = "Lounge Ref : " },
                new Field(++counter) { Name = "ForeignCurrencyTotalInclVat", Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle },
            });
        }

        // Returns 57 entries, or 72 with the optional group.
        return result;
    }
    /// <summary>
    /// Produces the merchant copy of an approved TransactionJunction slip. It matches the customer
    /// approved layout entry for entry, with the same numbers 1 to 19, except that entry 2 reads
    /// "Merchant copy". A change to one of the two layouts keeps their numbering in step only if it
    /// is made to both.
    /// </summary>
    public static IEnumerable<Field> GetPaymentTransactionJunctionMerchantApprovedFields(bool includeAvailable = false)
    {
        // Starts from zero so that positions and numbers line up with the customer approved
        // layout.
        var counter = 0;
        // The header pair at 1 and 6, the receipt-data frame at 9 to 11 and the signature block at
        // 15 to 18 use the same names, types and conditions as the customer copy.
        var result = new List<Field>
        {
            new Field(++counter) { Name = "TransactionJunctionTransactionHeader", Alignment = ReceiptFieldAlignments.Absolute, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "Merchant copy", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "Approved  00", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "StoreName", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "StoreAddress", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "TransactionJunctionTransactionHeader", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Meta },
            new Field(++counter) { Name = "UTI:", Type = ReceiptFieldTypes.Field},
            new Field(++counter) { Name = "TransactionJunctionUTI", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "_", Type = ReceiptFieldTypes.Label, ConditionalUpon = "TransactionJunctionReceiptData"},
            new Field(++counter) { Name = "TransactionJunctionReceiptData", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "_", Type = ReceiptFieldTypes.Label, ConditionalUpon = "TransactionJunctionReceiptData"},
            new Field(++counter) { Name = "_", Type = ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "TransactionJunctionTotal", Prefix = "Total:", Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "TransactionJunctionCashAmount", Prefix = "Cash amount:", Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "_", Type = ReceiptFieldTypes.Empty, ConditionalUpon ="TransactionJunctionSignatureRequired"},
            new Field(++counter) { Name = "_", Type = ReceiptFieldTypes.Empty, ConditionalUpon ="TransactionJunctionSignatureRequired" },
            new Field(++counter) { Name = "_________________________________", Type = ReceiptFieldTypes.Field,  ConditionalUpon ="TransactionJunctionSignatureRequired"},
            new Field(++counter) { Name = "Signature", Type = ReceiptFieldTypes.Field,  ConditionalUpon ="TransactionJunctionSignatureRequired"},
            new Field(++counter) { Name = "Please keep this for your records", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center}
        };
        // The optional group is appended only when the caller asks for it, continuing after 19.
        if (includeAvailable)
        {
            // Adds the same five entries, numbered 20 to 24, in the same order as the customer
            // approved builder.
            result.AddRange(new Field[]
            {
                new Field(++counter) { Name = "BrandName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
                new Field(++counter)
                    { Name = "TransactionJunctionTransactionType", Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle },
                new Field(++counter) { Name = "LegalEntity", Prefix = "Legal Entity: " },
                new Field(++counter) { Name = "PrinterFailoverText", Alignment = ReceiptFieldAlignments.Center },
                new Field(++counter) { Name = "FailedFromTill", Prefix = "Failover slip from till: ", ConditionalUpon = "FailedFromTill" },
            });
        }
        // Returns 19 entries, or 24 with the optional group.
        return result;
    }
    /// <summary>
    /// Produces the merchant copy of a declined TransactionJunction slip. It has the same eight
    /// defaults and six optional fields as the customer declined layout, except that entry 2 reads
    /// "Merchant copy".
    /// </summary>
    public static IEnumerable<Field> GetPaymentTransactionJunctionMerchantDeclinedFields(bool includeAvailable = false)
    {
        // Numbering from zero gives 1 to 8 for the defaults, matching the customer declined layout
        // position for position.
        var counter = 0;
        // Entry 1 is again the ConcatenatedLabel heading that combines "UTI:" with "Transaction
        // Declined ", and entry 7 prints the total under "Declined Amount:".
        var result = new List<Field>()
        {
            new Field(++counter) { Name = "UTI:", Type = ReceiptFieldTypes.ConcatenatedLabel, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle, Prefix = "Transaction Declined " },
            new Field(++counter) { Name = "Merchant copy", Type =ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle},
            new Field(++counter) { Name = "_", Type =ReceiptFieldTypes.Empty },
            new Field(++counter) { Name = "TransactionJunctionTransactionHeader", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Meta },
            new Field(++counter) { Name = "UTI:", Type = ReceiptFieldTypes.Field},
            new Field(++counter) { Name = "Customer copy", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "TransactionJunctionTotal", Alignment = ReceiptFieldAlignments.Right, Styles = BoldOnlyStyle, Prefix = "Declined Amount:" },
            new Field(++counter) { Name = "Please keep this for your records", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center}
        };
        // The optional group follows the eight defaults only on request.
        if (includeAvailable)
        {
            // Appends BrandName, TransactionJunctionUTI, TransactionJunctionResponseCode,
            // LegalEntity, PrinterFailoverText and FailedFromTill as 9 to 14, in the same order as
            // the customer declined builder.
            result.AddRange(new Field[]
            {
                new Field(++counter) { Name = "BrandName", Alignment = ReceiptFieldAlignments.Center, Styles = BoldAndLargeStyle },
                new Field(++counter) { Name = "TransactionJunctionUTI", Alignment = ReceiptFieldAlignments.Center },
                new Field(++counter)
                {
                    Name = "TransactionJunctionResponseCode", Prefix = "Transaction Declined ", Alignment = ReceiptFieldAlignments.Center,
                    Styles = BoldOnlyStyle
                },
                new Field(++counter) { Name = "LegalEntity", Prefix = "Legal Entity: " },
                new Field(++counter) { Name = "PrinterFailoverText", Alignment = ReceiptFieldAlignments.Center },
                new Field(++counter) { Name = "FailedFromTill", Prefix = "Failover slip from till: ", ConditionalUpon = "FailedFromTill" },
            });
        }
        // Returns 8 entries, or 14 with the optional group.
        return result;
    }

    /// <summary>
    /// Builds the EftCorp merchant slip. It is private, so callers outside the class reach it
    /// through GetFields with ReceiptTypes.PaymentEftCorpMerchant. It returns four entries numbered
    /// 1 to 4.
    /// </summary>
    private static IEnumerable<Field> GetPaymentEftCorpMerchantFields(bool includeAvailable)
    {
        // The counter starts at zero, so the "EFT MERCHANT COPY" heading is 1 and the trailing
        // Empty entry is 4.
        var counter = 0;
        // The list is returned directly rather than through a result variable. It has a centred,
        // bold heading, a centred StoreName, the EftCorpTransactionData repeater with Meta
        // alignment, and a closing Empty entry.
        return new List<Field>()
        {
            new Field(++counter) { Name = "EFT MERCHANT COPY", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "StoreName", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "EftCorpTransactionData", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Meta},
            new Field(++counter) { Name = "_", Type =ReceiptFieldTypes.Empty },
        };
    }

    /// <summary>
    /// Builds the EftCorp customer slip, reached through GetFields with
    /// ReceiptTypes.PaymentEftCorpCustomer. It has the same four-entry shape as the merchant slip,
    /// except that its heading reads "EFT CUSTOMER COPY".
    /// </summary>
    private static IEnumerable<Field> GetPaymentEftCorpCustomerFields(bool includeAvailable)
    {
        // Numbering again runs 1 to 4, so the two EftCorp layouts share positions and numbers
        // entry for entry.
        var counter = 0;
        // The heading is 1, StoreName 2, the EftCorpTransactionData repeater with Meta alignment
        // 3, and the final Empty entry 4.
        return new List<Field>()
        {
            new Field(++counter) { Name = "EFT CUSTOMER COPY", Type = ReceiptFieldTypes.Field, Alignment = ReceiptFieldAlignments.Center, Styles = BoldOnlyStyle },
            new Field(++counter) { Name = "StoreName", Alignment = ReceiptFieldAlignments.Center },
            new Field(++counter) { Name = "EftCorpTransactionData", Type = ReceiptFieldTypes.Repeater, Alignment = ReceiptFieldAlignments.Meta},
            new Field(++counter) { Name = "_", Type =ReceiptFieldTypes.Empty },
        };
    }
}
