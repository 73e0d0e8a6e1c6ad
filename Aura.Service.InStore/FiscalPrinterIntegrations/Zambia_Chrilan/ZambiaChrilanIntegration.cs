/*
 * Sends invoices and their refunds to an external fiscal service over HTTP and records each
 * outcome on the local invoice or credit note. The create path builds an InvoiceRouteRequest from
 * the basket, stores it on the invoice and saves before posting, then stores the reply and marks
 * the invoice Error, Rejected or Accepted. On acceptance it records the reply's fields and returns
 * reference fields plus a QR code image for the slip. The update path depends on the JSON stored
 * by the create path: it deserializes the request and reply, turns the request into a refund of
 * the original receipt, and repeats the post, store and status steps for the credit note.
 */
using System.Text.Json;
using Aura.Common;
using Aura.Manager.InStore.SettingsDb;
using Aura.Service.InStore.FiscalPrinterDb;
using IntegrationInterface.FiscalPrinter;

namespace Aura.Service.InStore.FiscalPrinterIntegrations.Zambia_Chrilan;

public class ZambiaChrilanIntegration(
    ILogger logger,
    SettingsContext settingsDb,
    FiscalPrinterContext fiscalPrinterDb,
    IHttpContextAccessor http
    )
    : BaseFiscalPrinterIntegration(logger, settingsDb, fiscalPrinterDb, http)
{
    public override FiscalPrinterIntegrationPartner IntegrationPartner => FiscalPrinterIntegrationPartner.Zambia_Chrilan;

    #region Private and Protected Methods 

    /// <summary>
    /// MustPrintSlip is true on every return; failures carry only an error_status reference field,
    /// while success adds the receipt fields and a QR code.
    /// </summary>
    protected override async Task<CreateInvoiceOnFiscalPrinterResponse> OnCreateInvoiceOnFiscalPrinterAsync
        (Invoice invoice, CreateInvoiceOnFiscalPrinterRequest request)
    {
        // The rate is fixed at 1 and goes into every request, including refunds rebuilt from the
        // stored JSON.
        var rate = 1;
        var apiKey = await settingsDb.GetFiscalPrinterSettingAsync("ApiKey");
        var baseUrl = await settingsDb.GetFiscalPrinterSettingAsync("BaseUrl");
        var qrCodeBlockSizeStr = await settingsDb.GetFiscalPrinterSettingAsync("QrCodeBlockSize");
        // When a QR setting is missing, the block size falls back to 7 and the border to 6 blocks;
        // a non-numeric value makes Convert.ToInt32 throw before anything is sent.
        var qrCodeBlockSize = Convert.ToInt32(qrCodeBlockSizeStr ?? "7");
        var qrCodeBorderBlockCountStr = await settingsDb.GetFiscalPrinterSettingAsync("QrCodeBorderBlockCount");
        var qrCodeBorderBlockCount = Convert.ToInt32(qrCodeBorderBlockCountStr ?? "6");

        // A delivery charge above 0.02 is sent as its own line; smaller charges are left off. The
        // line is added to the request's own basket list, so the caller's basket gains it too.
        if (request.Basket.DeliveryChargeIncludingTaxes > 0.02M)
        {
            request.Basket.LineItems.Add(new LineItem
            {
                PluCode = DeliveryChargePlu,
                Description = "DELIVERY CHARGE",
                Quantity = 1,
                TotalIncludingTaxes = request.Basket.DeliveryChargeIncludingTaxes,
                TotalExcludingTaxes = request.Basket.DeliveryChargeExcludingTaxes
            });
        }

        var client = new WebApiClient(baseUrl, logger);

        // User falls back to AUTOMATED and tpin to an empty string. Amounts are rounded to 4
        // decimals away from zero, and qty and newQty carry the same quantity. discountPercent is
        // the discount as a share of the pre-discount total: Discount 10 with TotalIncludingTaxes
        // 90 gives 10 * 100 / 100 = 10. A null or zero discount gives 0. Only lines with
        // DeliveryChargePlu are typed serviceItem.
        var providerRequest = new InvoiceRouteRequest
        {
            rate = rate,
            user = request.EmployeeCode ?? "AUTOMATED",
            auditNumber = invoice.Id.ToString(),
            tpin = request.CustomerTaxPIN ?? "",
            note = "Invoice",
            localid = invoice.InvoiceNumber.ToString(),
            lines = FlattenedBasket(request.Basket).Select(x => new Line
            {
                plu = x.PluCode,
                description = x.Description,
                lineTotal = Math.Round(x.TotalIncludingTaxes, 4, MidpointRounding.AwayFromZero),
                qty = Math.Round(x.Quantity, 4, MidpointRounding.AwayFromZero),
                newQty = Math.Round(x.Quantity, 4, MidpointRounding.AwayFromZero),
                discountPercent = Math.Round(x.Discount > 0 ? (x.Discount.Value * 100) / (x.Discount.Value + x.TotalIncludingTaxes) : 0,  4, MidpointRounding.AwayFromZero),
                type = x.PluCode == DeliveryChargePlu ? "serviceItem" : "singleItem"
            }).ToArray(),
            autoCreate = true
        };
        // The request is stored and saved before the post, so the exact payload is kept even if
        // the post fails or throws. OnUpdateInvoiceOnFiscalPrinterAsync rebuilds the refund from
        // this JSON.
        invoice.ProviderRequest = JsonSerializer.Serialize(providerRequest);

        // Save changes to the database
        await fiscalPrinterDb.SaveChangesAsync();

        // The key is sent in an Api-Key header; refunds use the same route and are told apart only
        // by the refund fields.
        var response = await client.PostAsync<InvoiceRouteRequest, InvoiceRouteResponse>
        (
            "smartinv/invoice/create",
            providerRequest,
            null,
            additionalHeaders: new Dictionary<string, string> { { "Api-Key", apiKey } }
        );

        // A null reply is recorded as Error with no provider id, and ProviderResponse is
        // left unset.
        if (response == null)
        {
            await UpdateInvoiceStatusAsync(invoice, FiscalPrinterInvoiceStatus.Error, null, "No response to request");
            return new CreateInvoiceOnFiscalPrinterResponse
            {
                MustPrintSlip = true,
                ReferenceFields =
                [
                    new()
                    {
                        Label = "error_status",
                        Value = "No response to request"
                    }
                ]
            };
        }

        // The reply is stored before the status checks, so rejected replies are kept as well. The
        // refund path later reads rcptNo and sdcId back from this JSON.
        invoice.ProviderResponse = JsonSerializer.Serialize(response);

        // Save changes to the database
        await fiscalPrinterDb.SaveChangesAsync();

        // Only a processed reply with code 000 counts as accepted. The message falls back to one
        // built from the code when the reply has no response body or no message.
        if (!response.processed || response.code != "000")
        {
            var errorMessage = response.response?.message ?? "Request failed with response code " + response.code;
            // response.response can be null on rejection, so the provider id is read with a
            // null-conditional.
            await UpdateInvoiceStatusAsync(invoice, FiscalPrinterInvoiceStatus.Rejected, response.response?.id, errorMessage);
            return new CreateInvoiceOnFiscalPrinterResponse
            {
                MustPrintSlip = true,
                ReferenceFields =
                [
                    new()
                    {
                        Label = "error_status",
                        Value = errorMessage
                    }
                ]
            };
        }

        // Success reads response.response without a null check. Its rcptSign goes into the
        // argument that carries the provider id on rejection.
        await UpdateInvoiceStatusAsync(invoice, FiscalPrinterInvoiceStatus.Accepted, response.response.rcptSign);

        // Each call passes a storage key, taken from nameof so it matches the reply's property,
        // the value, and the label shown on the slip.
        var referenceFields = new List<ReferenceField>();
        await AddResponseDataAsync(invoice.Id, "Type", "Invoice", referenceFields, "Type");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.rcptNo), response.response.rcptNo.ToString(), referenceFields, "Receipt Number");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.intrlData), response.response.intrlData, referenceFields, "Internal Data");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.rcptSign), response.response.rcptSign, referenceFields, "Receipt Signature");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.vsdcRcptPbctDate), response.response.vsdcRcptPbctDate, referenceFields, "VSDC Date");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.sdcId), response.response.sdcId, referenceFields, "SDC ID");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.mrcNo), response.response.mrcNo, referenceFields, "MRC No");
        // The QR URL is recorded without a list or label; it reaches the slip through the QR code
        // entry below.
        await AddResponseDataAsync(invoice.Id, nameof(response.response.qrCodeUrl), response.response.qrCodeUrl, null, null);
        await AddResponseDataAsync(invoice.Id, nameof(response.response.taxData), response.response.taxData, referenceFields, "Tax Data");

        // The image is drawn from the reply's URL at the configured sizes; its bytes are
        // Base64-encoded into Value, with the URL itself as Text.
        var qrCodeImage = Common.QrCode.QrCode.Create(response.response.qrCodeUrl, qrCodeBlockSize, qrCodeBorderBlockCount);

        return new CreateInvoiceOnFiscalPrinterResponse
        {
            MustPrintSlip = true,
            QrCodes =
            [
                new()
                {
                    Label = "QR Code",
                    Text = response.response.qrCodeUrl,
                    Value = Convert.ToBase64String(qrCodeImage.ToArray())
                }
            ],
            ReferenceFields = referenceFields
        };
    }

    /// <summary>
    /// Needs invoice.ProviderRequest and ProviderResponse to hold the JSON stored at creation,
    /// because deserializing a null string throws. MustPrintSlip is true on every return, as in the
    /// create path.
    /// </summary>
    protected override async Task<UpdateInvoiceOnFiscalPrinterResponse> OnUpdateInvoiceOnFiscalPrinterAsync
        (CreditNote creditNote, Invoice invoice, UpdateInvoiceOnFiscalPrinterRequest request)
    {
        var apiKey = await settingsDb.GetFiscalPrinterSettingAsync("ApiKey");
        var baseUrl = await settingsDb.GetFiscalPrinterSettingAsync("BaseUrl");
        var taxPayerPin = await settingsDb.GetFiscalPrinterSettingAsync("TaxpayerPIN");
        var qrCodeBlockSizeStr = await settingsDb.GetFiscalPrinterSettingAsync("QrCodeBlockSize");
        var qrCodeBlockSize = Convert.ToInt32(qrCodeBlockSizeStr ?? "7");
        var qrCodeBorderBlockCountStr = await settingsDb.GetFiscalPrinterSettingAsync("QrCodeBorderBlockCount");
        var qrCodeBorderBlockCount = Convert.ToInt32(qrCodeBorderBlockCountStr ?? "6");

        var client = new WebApiClient(baseUrl, logger);

        var providerRequest = JsonSerializer.Deserialize<InvoiceRouteRequest>(invoice.ProviderRequest);
        var invoiceResponse = JsonSerializer.Deserialize<InvoiceRouteResponse>(invoice.ProviderResponse);
        // The cr- prefixes keep the refund's ids apart from the invoice's: credit note 42 against
        // local id 1001 gives auditNumber cr-42 and localid cr-1001. All other fields, lines
        // included, are sent as they were stored.
        providerRequest.auditNumber = "cr-" + creditNote.Id;
        providerRequest.localid = "cr-" + providerRequest.localid;
        providerRequest.refund = true;
        // rcptNo is turned into text and parsed. If it is missing or not an int, refundNumber
        // keeps whatever the stored request held.
        if (int.TryParse(invoiceResponse.response.rcptNo?.ToString(), out var refundNumber))
        {
            providerRequest.refundNumber = refundNumber;
        }
        // The refund points at the original receipt through that receipt's sdcId.
        providerRequest.refundReceiptSDC = invoiceResponse.response.sdcId;
        // The refund reason code is the same for every credit note; request.VoidReason changes
        // only the note text, and a default note is used when it is null.
        providerRequest.refundResCode = "06";
        providerRequest.note = request.VoidReason ?? "Customer cancelled order";
        // The refund payload is stored on the credit note and saved before posting, as in the
        // create path.
        creditNote.ProviderRequest = JsonSerializer.Serialize(providerRequest);

        // Save changes to the database
        await fiscalPrinterDb.SaveChangesAsync();

        var response = await client.PostAsync<InvoiceRouteRequest, InvoiceRouteResponse>
        (
            "smartinv/invoice/create",
            providerRequest,
            null,
            additionalHeaders: new Dictionary<string, string> { { "Api-Key", apiKey } }
        );

        // A null reply marks the credit note Error with no provider id and leaves its
        // ProviderResponse unset.
        if (response == null)
        {
            await UpdateCreditNoteStatusAsync(creditNote, FiscalPrinterInvoiceStatus.Error, null, "No response to request");
            return new UpdateInvoiceOnFiscalPrinterResponse
            {
                MustPrintSlip = true,
                ReferenceFields =
                [
                    new()
                    {
                        Label = "error_status",
                        Value = "No response to request"
                    }
                ]
            };
        }

        // The reply is stored before the checks, so rejected refunds keep their reply too.
        creditNote.ProviderResponse = JsonSerializer.Serialize(response);

        // Save changes to the database
        await fiscalPrinterDb.SaveChangesAsync();

        // Same acceptance rule as invoices: processed with code 000; otherwise the credit note is
        // marked Rejected with the reply's message or the code.
        if (!response.processed || response.code != "000")
        {
            var errorMessage = response.response?.message ?? "Request failed with response code " + response.code;
            await UpdateCreditNoteStatusAsync(creditNote, FiscalPrinterInvoiceStatus.Rejected, response.response?.id, errorMessage);
            return new UpdateInvoiceOnFiscalPrinterResponse
            {
                MustPrintSlip = true,
                ReferenceFields =
                [
                    new()
                    {
                        Label = "error_status",
                        Value = errorMessage
                    }
                ]
            };
        }

        // Acceptance and its rcptSign are recorded on the credit note; the invoice's own status is
        // not updated here.
        await UpdateCreditNoteStatusAsync(creditNote, FiscalPrinterInvoiceStatus.Accepted, response.response.rcptSign);

        var referenceFields = new List<ReferenceField>();
        // The refund's reply fields are recorded under the invoice's id, with Type set to Credit
        // Note.
        await AddResponseDataAsync(invoice.Id, "Type", "Credit Note", referenceFields, "Type");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.rcptNo), response.response.rcptNo.ToString(), referenceFields, "Receipt Number");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.intrlData), response.response.intrlData, referenceFields, "Internal Data");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.rcptSign), response.response.rcptSign, referenceFields, "Receipt Signature");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.vsdcRcptPbctDate), response.response.vsdcRcptPbctDate, referenceFields, "VSDC Date");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.sdcId), response.response.sdcId, referenceFields, "SDC ID");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.mrcNo), response.response.mrcNo, referenceFields, "MRC No");
        await AddResponseDataAsync(invoice.Id, nameof(response.response.qrCodeUrl), response.response.qrCodeUrl, null, null);
        await AddResponseDataAsync(invoice.Id, nameof(response.response.taxData), response.response.taxData, referenceFields, "Tax Data");

        // Built from the refund reply's URL with the same configured sizes as the invoice code.
        var qrCodeImage = Common.QrCode.QrCode.Create(response.response.qrCodeUrl, qrCodeBlockSize, qrCodeBorderBlockCount);

        return new UpdateInvoiceOnFiscalPrinterResponse
        {
            MustPrintSlip = true,
            QrCodes =
            [
                new()
                {
                    Label = "QR Code",
                    Text = response.response.qrCodeUrl,
                    Value = Convert.ToBase64String(qrCodeImage.ToArray())
                }
            ],
            ReferenceFields = referenceFields
        };
    }

    #endregion Private and Protected Methods 

    #region Private Constants

    /// <summary>
    /// Marks the added delivery line. The same value is checked when building lines to give that
    /// line the serviceItem type.
    /// </summary>
    private static readonly string DeliveryChargePlu = "88CF7D64-0DAA-4EA7-A272-3AC7BDB85E54";
    
    #endregion
}
