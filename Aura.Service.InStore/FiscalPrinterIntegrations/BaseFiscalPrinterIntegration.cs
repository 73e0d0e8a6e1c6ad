/*
 * Records fiscal-printer invoices and credit notes in the local database and hands them to a
 * partner-specific subclass for submission. Each public entry point first saves a Pending row with
 * the serialized request and SyncRequired set. It then calls the abstract hook, and saves again so
 * that rows the subclass staged through AddResponseDataAsync are persisted. Before the invoice
 * hook runs, the basket is adjusted: a missing delivery charge is inferred from the difference
 * between the basket total and the line-item totals. Helpers flatten nested line items
 * depth-first, with each parent placed before its children.
 */
using System.Text.Json;

using Aura.Common.Extensions;

using IntegrationInterface.FiscalPrinter;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Aura.Service.InStore.FiscalPrinterIntegrations;

public abstract class BaseFiscalPrinterIntegration
{
    /// <summary>
    /// Shared with subclasses. The two contexts are the settings store and the invoice/credit-note
    /// store that every save in this class targets.
    /// </summary>
    protected ILogger logger;
    protected Aura.Manager.InStore.SettingsDb.SettingsContext settingsDb;
    protected FiscalPrinterDb.FiscalPrinterContext fiscalPrinterDb;
    protected Microsoft.AspNetCore.Http.IHttpContextAccessor http;

    public BaseFiscalPrinterIntegration(ILogger logger, Aura.Manager.InStore.SettingsDb.SettingsContext settingsDb, Aura.Service.InStore.FiscalPrinterDb.FiscalPrinterContext fiscalPrinterDb, Microsoft.AspNetCore.Http.IHttpContextAccessor http)
    {
        this.logger = logger;
        this.settingsDb = settingsDb;
        this.fiscalPrinterDb = fiscalPrinterDb;
        this.http = http;
    }

    /// <summary>
    /// Identifies which partner a concrete subclass talks to.
    /// </summary>
    public abstract FiscalPrinterIntegrationPartner IntegrationPartner { get; }

    /// <summary>
    /// Receives the already-saved invoice, so invoice.Id is set, along with the adjusted request;
    /// anything staged on fiscalPrinterDb is saved by the caller afterwards.
    /// </summary>
    protected abstract Task<CreateInvoiceOnFiscalPrinterResponse> OnCreateInvoiceOnFiscalPrinterAsync(FiscalPrinterDb.Invoice invoice, CreateInvoiceOnFiscalPrinterRequest request);

    public async Task<CreateInvoiceOnFiscalPrinterResponse> CreateInvoiceOnFiscalPrinterAsync(string storeId, CreateInvoiceOnFiscalPrinterRequest request)
    {
        FiscalPrinterDb.Invoice invoice = new()
        {
            SubmittedAt = DateTime.UtcNow,
            LastUpdatedAt = DateTime.UtcNow,
            FiscalPrinterInvoiceStatus = (int)FiscalPrinterInvoiceStatus.Pending,
            StoreId = storeId,
            InvoiceNumber = request.InvoiceNumber,
            RequestData = JsonSerializer.Serialize(request),
            SyncRequired = true
        };

        // Saved before the partner call so the row exists, and has an Id, even if the subclass
        // throws.
        await fiscalPrinterDb.Invoices.AddAsync(invoice);
        await fiscalPrinterDb.SaveChangesAsync();

        var items = GetLineItems(request.Basket.LineItems);

        // When no delivery charge is given, it is inferred; e.g. a total of 105.00 with items
        // summing to 100.00 gives 5.00.
        var deliveryCharge = request.Basket.DeliveryChargeIncludingTaxes;
        if (deliveryCharge == 0) {
            deliveryCharge = request.Basket.TotalIncludingTaxes - items.Sum(x => x.TotalIncludingTaxes);
        }
        


        // Differences of 0.02 or less are treated as rounding and not written back to the request.
        if (deliveryCharge > 0.02M)
        {
            request.Basket.DeliveryChargeIncludingTaxes = deliveryCharge;
        }

        // Includes discounts on nested children, so any discount anywhere blocks the
        // negative-remainder case below.
        var totalDiscount = request.Basket.Discount.GetValueOrDefault() + GetDiscountsForLineItems(request.Basket.LineItems);
        // A negative remainder (items exceeding the total) with no discounts is expressed as a
        // basket discount, e.g. -3.00 becomes Discount 3.00.
        if (totalDiscount == 0 && deliveryCharge < 0M)
        {
            request.Basket.Discount = -deliveryCharge;
        }


        CreateInvoiceOnFiscalPrinterResponse response = await OnCreateInvoiceOnFiscalPrinterAsync(invoice, request);
        await fiscalPrinterDb.SaveChangesAsync();
        return response;
    }

    /// <summary>
    /// Recursively sums Discount over the item tree, counting a null discount as 0 and a null list
    /// as 0.
    /// </summary>
    private decimal GetDiscountsForLineItems(IEnumerable<LineItem>? lineItems)
    {
        if (lineItems is null) return 0;
        decimal total = 0;
        foreach (var item in lineItems)
        {
            total += item.Discount.GetValueOrDefault() + GetDiscountsForLineItems(item.Children);
        }
        return total;
    }

    /// <summary>
    /// Pre-order flattening: each item is followed by its descendants, and a null list yields an
    /// empty list.
    /// </summary>
    protected List<LineItem> GetLineItems(IEnumerable<LineItem>? lineItems)
    {
        List<LineItem> items = [];
        foreach (var item in lineItems.OrEmptyIfNull())
        {
            items.Add(item);
            items.AddRange(GetLineItems(item.Children));
        }
        return items;
    }

    /// <summary>
    /// Stages a response-data row without saving; the public caller's final SaveChangesAsync
    /// persists it. Empty values are skipped entirely, and the value is mirrored into
    /// referenceFields only when both a collection and a label are supplied.
    /// </summary>
    protected async Task AddResponseDataAsync(int id, string field, string value, ICollection<ReferenceField>? referenceFields = null, string? referenceField = null)
    {
        if (!string.IsNullOrEmpty(value))
        {
            await fiscalPrinterDb.InvoiceResponseData.AddAsync(new FiscalPrinterDb.InvoiceResponseData() { InvoiceId = id, Field = field, Value = value });
            if (referenceFields is not null && !string.IsNullOrEmpty(referenceField))
            {
                referenceFields.Add(new() { Label = referenceField, Value = value });
            }
        }
    }

    protected abstract Task<UpdateInvoiceOnFiscalPrinterResponse> OnUpdateInvoiceOnFiscalPrinterAsync(FiscalPrinterDb.CreditNote creditNote, FiscalPrinterDb.Invoice invoice, UpdateInvoiceOnFiscalPrinterRequest request);

    public async Task<UpdateInvoiceOnFiscalPrinterResponse> UpdateInvoiceOnFiscalPrinterAsync(string storeId, UpdateInvoiceOnFiscalPrinterRequest request)
    {
        // When several invoices share a number, the one with the highest Id is used.
        FiscalPrinterDb.Invoice? invoice = await fiscalPrinterDb.Invoices.OrderByDescending(x => x.Id).FirstOrDefaultAsync(x => x.InvoiceNumber == request.InvoiceNumber);

        FiscalPrinterDb.CreditNote creditNote = new()
        {
            InvoiceId = invoice?.Id ?? 0,
            SubmittedAt = DateTime.UtcNow,
            LastUpdatedAt = DateTime.UtcNow,
            FiscalPrinterInvoiceStatus = (int)FiscalPrinterInvoiceStatus.Pending,
            StoreId = storeId,
            InvoiceNumber = request.InvoiceNumber,
            RequestData = JsonSerializer.Serialize(request),
            SyncRequired = true
        };
        await fiscalPrinterDb.CreditNotes.AddAsync(creditNote);

        if (invoice is null)
        {
            creditNote.ErrorMessage = $"Invoice number {request.InvoiceNumber} was not found";
            await fiscalPrinterDb.SaveChangesAsync();
            logger.LogError("Received update request at store id {storeId} for invoice number {invoiceNumber} which could not be found. {@request}", storeId, request.InvoiceNumber, request);
            // Returns an error reference field to the caller instead of throwing, and the hook is
            // not called.
            return new UpdateInvoiceOnFiscalPrinterResponse() { ReferenceFields = [new ReferenceField() { Label = "Error", Value = $"Unable to locate invoice {request.InvoiceNumber}" }] };
        }

        await fiscalPrinterDb.SaveChangesAsync();

        UpdateInvoiceOnFiscalPrinterResponse response = await OnUpdateInvoiceOnFiscalPrinterAsync(creditNote, invoice, request);
        await fiscalPrinterDb.SaveChangesAsync();
        return response;
    }

    /// <summary>
    /// Same pre-order flattening as GetLineItems, but built through FlattenItem; a null Children
    /// list counts as none.
    /// </summary>
    protected ICollection<LineItem> FlattenedBasket(Basket basket)
    {
        List<LineItem> items = [];
        foreach (var item in basket.LineItems)
        {
            items.AddRange(FlattenItem(item));
        }
        return items;
    }

    IEnumerable<LineItem> FlattenItem(LineItem item)
    {
        List<LineItem> items = [item];
        foreach (var child in item.Children.OrEmptyIfNull())
        {
            items.AddRange(FlattenItem(child));
        }
        return items;
    }

    /// <summary>
    /// Sets the status and overwrites ErrorMessage, so passing no error clears a previous one, then
    /// saves immediately.
    /// </summary>
    protected async Task UpdateInvoiceStatusAsync(FiscalPrinterDb.Invoice invoice, FiscalPrinterInvoiceStatus status, string fiscalPrinterReference, string? error = null)
    {
        invoice.FiscalPrinterInvoiceStatus = (int)status;
        invoice.ErrorMessage = error;
        await fiscalPrinterDb.SaveChangesAsync();
    }

    /// <summary>
    /// Credit-note counterpart of UpdateInvoiceStatusAsync with the same save-immediately
    /// behaviour.
    /// </summary>
    protected async Task UpdateCreditNoteStatusAsync(FiscalPrinterDb.CreditNote creditNote, FiscalPrinterInvoiceStatus status, string fiscalPrinterReference, string? error = null)
    {
        creditNote.FiscalPrinterInvoiceStatus = (int)status;
        creditNote.ErrorMessage = error;
        await fiscalPrinterDb.SaveChangesAsync();
    }
}
