/*
 * Sends a sale or a credit note to a remote fiscal web service over HTTP and turns the reply into
 * what the till prints. Both paths read the BaseUrl and QR sizing settings, build an OrderRequest
 * from the flattened basket, and store and save the serialized request before posting. They then
 * store the serialized reply and choose an outcome: no reply marks the record Error, a reply whose
 * status code is not 1 marks it Rejected, and otherwise the first data entry's receipt fields
 * become reference fields and its QR URL becomes a base64 image. Every outcome asks for a slip to
 * be printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Aura.Common;
using Aura.Service.InStore.FiscalPrinterDb;
using Invoice = Aura.Service.InStore.FiscalPrinterDb.Invoice;
using Aura.Common.QrCode;
using Aura.Manager.InStore.SettingsDb;
using IntegrationInterface.FiscalPrinter;
using QrCode = IntegrationInterface.FiscalPrinter.QrCode;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Aura.Service.InStore.FiscalPrinterIntegrations.Zambia_ZenriMex {
  public class ZambiaZenriMexIntegration:BaseFiscalPrinterIntegration {
    public ZambiaZenriMexIntegration(
      ILogger logger,
      SettingsContext settingsDb,
      FiscalPrinterContext fiscalPrinterDb,
      IHttpContextAccessor http
    )
      : base(logger, settingsDb, fiscalPrinterDb, http) {
    }

    public override FiscalPrinterIntegrationPartner IntegrationPartner {
      get {
        return FiscalPrinterIntegrationPartner.Zambia_ZenriMex;
      }
    }

    protected override async Task<CreateInvoiceOnFiscalPrinterResponse> OnCreateInvoiceOnFiscalPrinterAsync(Invoice invoice, CreateInvoiceOnFiscalPrinterRequest request) {

      // A missing setting falls back to a default, so with no QrCodeBlockSize stored, null becomes
      // "7" and then 7. A stored value that is not a whole number makes Convert.ToInt32 throw a
      // FormatException.
      var baseUrl = await settingsDb.GetFiscalPrinterSettingAsync("BaseUrl");
      var qrCodeBlockSizeStr = await settingsDb.GetFiscalPrinterSettingAsync("QrCodeBlockSize");
      var blockSize = Convert.ToInt32(qrCodeBlockSizeStr ?? "7" );
      var qrCodeBorderBlockCountStr = await settingsDb.GetFiscalPrinterSettingAsync("QrCodeBorderBlockCount");
      var borderBlockCount = Convert.ToInt32(qrCodeBorderBlockCountStr ?? "6");

      // Post invoice
      var webApiClient = new WebApiClient(baseUrl, logger);
      // The invoice number is sent when present; otherwise the invoice Id in string form stands in
      // for it.
      var invoiceRequest = new OrderRequest {
        auraInvoiceNo = invoice.InvoiceNumber ?? invoice.Id.ToString(),
        custTpin = request.CustomerTaxPIN,
        customerName = request.CustomerName,
        salesDt = invoice.SubmittedAt,
        itemLists = FlattenedBasket(request.Basket).Select(x => new Itemlist {
          itemCode = x.PluCode,
          name = x.Description,
          qty = x.Quantity,
          price = x.Quantity == decimal.Zero ? decimal.Zero : x.TotalIncludingTaxes / x.Quantity,
          totalPriceExcludingTaxes = x.TotalExcludingTaxes,
          totalPriceIncludingTaxes = x.TotalIncludingTaxes,
        }).ToArray()
      };
      // The request is saved before the post, so it stays on record even if the call throws or
      // never returns.
      invoice.ProviderRequest = JsonSerializer.Serialize(invoiceRequest);
      await fiscalPrinterDb.SaveChangesAsync();
      var response = await webApiClient.PostAsync<OrderRequest, OrderResponse>("api/ZRAInvoice/onlineordering", invoiceRequest, null);

      if (response == null) {
        // Error marks a request that got no usable reply. Rejected, further down, marks one the
        // service answered but rejected. A slip is still printed in both cases, carrying the error
        // text.
        await UpdateInvoiceStatusAsync(invoice, FiscalPrinterInvoiceStatus.Error, null, "No response to request");
        return new CreateInvoiceOnFiscalPrinterResponse {
          MustPrintSlip = true,
          ReferenceFields = new[] {
              new ReferenceField {
                Label = "error_status",
                Value = "No response to request"}
            }
        };
      }
      // The reply is stored and saved before its status is checked, so rejected replies are kept
      // as well.
      invoice.ProviderResponse = JsonSerializer.Serialize(response);
      await fiscalPrinterDb.SaveChangesAsync();

      // A missing response object also fails this check, because a null statusCode is not equal to
      // 1. Such replies are marked Rejected rather than Error.
      if (response.response?.statusCode != 1) {
        // The error text falls back in steps. The service's message is used first. If there is no
        // message but there is a status code, say 5, the text is "Request failed with status code
        // 5". With no response object at all, the top-level ok flag is shown instead.
        var error = response.response?.message ?? "Request failed with status code " + (response.response?.statusCode.ToString() ?? $"ok={response.ok}");
        await UpdateInvoiceStatusAsync(invoice, FiscalPrinterInvoiceStatus.Rejected, invoice.Id.ToString(), error);
        return new CreateInvoiceOnFiscalPrinterResponse {
          MustPrintSlip = true,
          ReferenceFields = new[] {
            new ReferenceField {
              Label = "error_status",
              Value = error
            }
          }
        };
      }

      // Success takes everything from the first entry of data, and its receipt signature is
      // recorded with the Accepted status.
      await UpdateInvoiceStatusAsync(invoice, FiscalPrinterInvoiceStatus.Accepted, response.response.data[0].rcptSign, null);
      var referenceFields = new List<ReferenceField>();
      // Calls that pass the list and a label add printable fields in this order. Type, fixed here
      // as "Invoice", tells this slip apart from the credit note path.
      await AddResponseDataAsync(invoice.Id, "Type", "Invoice", referenceFields,"Type");
      await AddResponseDataAsync(invoice.Id, "rcptNo", response.response.data[0].rcptNo.ToString(), referenceFields,"Receipt Number");
      await AddResponseDataAsync(invoice.Id, "intrlData", response.response.data[0].intrlData, referenceFields,"Internal Data");
      await AddResponseDataAsync(invoice.Id, "rcptSign", response.response.data[0].rcptSign, referenceFields,"Receipt Signature");
      await AddResponseDataAsync(invoice.Id, "vsdcRcptPbctDate", response.response.data[0].vsdcRcptPbctDate, referenceFields,"VSDC Date");
      await AddResponseDataAsync(invoice.Id, "sdcId", response.response.data[0].sdcId, referenceFields,"SDC ID");
      await AddResponseDataAsync(invoice.Id, "mrcNo", response.response.data[0].mrcNo, referenceFields,"MRC No");
      // Unlike the calls above, this one passes no list or label. The URL reaches the slip only
      // through the QR code built next.
      await AddResponseDataAsync(invoice.Id, "qrCodeUrl", response.response.data[0].qrCodeUrl);
      // The block size and border count read from settings control how large the rendered QR image
      // is and how wide its margin is.
      var qrCodeImage = Aura.Common.QrCode.QrCode.Create(response.response.data[0].qrCodeUrl, blockSize, borderBlockCount);

      return new CreateInvoiceOnFiscalPrinterResponse {
        MustPrintSlip = true,
        QrCodes = new[] {
          new QrCode {
            Label = "QR Code",
            Text = response.response.data[0].qrCodeUrl,
            Value = Convert.ToBase64String(qrCodeImage.ToArray())
          }
        },
        ReferenceFields = referenceFields
      };
    }

    //Credit note
    protected override async Task<UpdateInvoiceOnFiscalPrinterResponse> OnUpdateInvoiceOnFiscalPrinterAsync(CreditNote creditNote, Invoice invoice, UpdateInvoiceOnFiscalPrinterRequest request) {

      // Settings are read again on every call, with the same defaults as the invoice path, so a
      // changed setting takes effect on the next credit note.
      var baseUrl = await settingsDb.GetFiscalPrinterSettingAsync("BaseUrl");
      var qrCodeBlockSizeStr = await settingsDb.GetFiscalPrinterSettingAsync("QrCodeBlockSize");
      var blockSize = Convert.ToInt32(qrCodeBlockSizeStr ?? "7");
      var qrCodeBorderBlockCountStr = await settingsDb.GetFiscalPrinterSettingAsync("QrCodeBorderBlockCount");
      var borderBlockCount = Convert.ToInt32(qrCodeBorderBlockCountStr ?? "6");

      // Post credit note
      var webApiClient = new WebApiClient(baseUrl, logger);
      // The credit note copies the original invoice's number, falling back to its Id, and its
      // submission time. Only the basket and customer details come from this request.
      var creditNoteRequest = new OrderRequest {
        auraInvoiceNo = invoice.InvoiceNumber ?? invoice.Id.ToString(),
        custTpin = request.CustomerTaxPIN,
        customerName = request.CustomerName,
        salesDt = invoice.SubmittedAt,
        itemLists = FlattenedBasket(request.Basket).Select(x => new Itemlist {
          itemCode = x.PluCode,
          name = x.Description,
          qty = x.Quantity,
          price = x.Quantity == decimal.Zero ? decimal.Zero : x.TotalIncludingTaxes / x.Quantity,
          totalPriceExcludingTaxes = x.TotalExcludingTaxes,
          totalPriceIncludingTaxes = x.TotalIncludingTaxes,
        }).ToArray()
      };
      // The request and reply are stored on the credit note record, not on the invoice.
      creditNote.ProviderRequest = JsonSerializer.Serialize(creditNoteRequest);
      await fiscalPrinterDb.SaveChangesAsync();
      // Same body type as the invoice post, but sent to the credit note endpoint.
      var response = await webApiClient.PostAsync<OrderRequest, OrderResponse>("api/ZRAInvoiceCreditNote/ordercreditnote", creditNoteRequest, null);

      if (response == null) {
        await UpdateCreditNoteStatusAsync(creditNote, FiscalPrinterInvoiceStatus.Error, null, "No response to request");
        return new UpdateInvoiceOnFiscalPrinterResponse {
          MustPrintSlip = true,
          ReferenceFields = new[] {
              new ReferenceField {
                Label = "error_status",
                Value = "No response to request"}
            }
        };
      }

      creditNote.ProviderResponse = JsonSerializer.Serialize(response);
      await fiscalPrinterDb.SaveChangesAsync();

      // This uses the same rule as the invoice path: anything but status code 1, including a
      // missing response object, is treated as Rejected.
      if (response.response?.statusCode != 1) {
        var error = response.response?.message ?? "Request failed with status code " + (response.response?.statusCode.ToString() ?? $"ok={response.ok}");
        await UpdateCreditNoteStatusAsync(creditNote, FiscalPrinterInvoiceStatus.Rejected, invoice.Id.ToString(), error);
        return new UpdateInvoiceOnFiscalPrinterResponse {
          MustPrintSlip = true,
          ReferenceFields = new[] {
            new ReferenceField {
              Label = "error_status",
              Value = error
            }
          }
        };
      }

      await UpdateCreditNoteStatusAsync(creditNote, FiscalPrinterInvoiceStatus.Accepted, response.response.data[0].rcptSign, null);
      var referenceFields = new List<ReferenceField>();
      // Response data is keyed by the original invoice's Id, and the Type value "Credit Note"
      // marks these entries as belonging to the refund.
      await AddResponseDataAsync(invoice.Id, "Type", "Credit Note", referenceFields, "Type");
      await AddResponseDataAsync(invoice.Id, "rcptNo", response.response.data[0].rcptNo.ToString(), referenceFields, "Receipt Number");
      await AddResponseDataAsync(invoice.Id, "intrlData", response.response.data[0].intrlData, referenceFields, "Internal Data");
      await AddResponseDataAsync(invoice.Id, "rcptSign", response.response.data[0].rcptSign, referenceFields, "Receipt Signature");
      await AddResponseDataAsync(invoice.Id, "vsdcRcptPbctDate", response.response.data[0].vsdcRcptPbctDate, referenceFields, "VSDC Date");
      await AddResponseDataAsync(invoice.Id, "sdcId", response.response.data[0].sdcId, referenceFields, "SDC ID");
      await AddResponseDataAsync(invoice.Id, "mrcNo", response.response.data[0].mrcNo, referenceFields, "MRC No");
      await AddResponseDataAsync(invoice.Id, "qrCodeUrl", response.response.data[0].qrCodeUrl);
      var qrCodeImage = Aura.Common.QrCode.QrCode.Create(response.response.data[0].qrCodeUrl, blockSize, borderBlockCount);

      return new UpdateInvoiceOnFiscalPrinterResponse {
        MustPrintSlip = true,
        QrCodes = new[] {
          new QrCode {
            Label = "QR Code",
            Text = response.response.data[0].qrCodeUrl,
            Value = Convert.ToBase64String(qrCodeImage.ToArray())
          }
        },
        ReferenceFields = referenceFields
      };
    }
  }
}
