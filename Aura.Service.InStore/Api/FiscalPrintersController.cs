/*
 * Two HTTP routes under FiscalPrinters pass the store id and request body unchanged to
 * FiscalPrinterManager and answer 200 with its response. Exceptions from the manager propagate out
 * of the actions, such as its ApiException when no partner is configured.
 */
using System.Threading.Tasks;
using Aura.Common.WebService;
using Aura.Service.InStore.Managers;
using IntegrationInterface.FiscalPrinter;
using Microsoft.AspNetCore.Mvc;

namespace Aura.Service.InStore.Api
{
    /// <summary>
    /// The POS's way to the fiscal printer: an invoice, then its credit note by the same invoice
    /// number.
    /// </summary>
    [Route("[controller]")]
    [ApiController]
    public class FiscalPrintersController : AuthenticatedController
    {
        FiscalPrinterManager fiscalPrinterManager;

        public FiscalPrintersController(FiscalPrinterManager manager)
        {
            fiscalPrinterManager = manager;
        }

        [HttpPost("invoices/{storeId}")]
        public async Task<ActionResult> CreateInvoiceOnFiscalPrinter(
          string storeId,
          CreateInvoiceOnFiscalPrinterRequest request)
        {
            CreateInvoiceOnFiscalPrinterResponse response = await fiscalPrinterManager.CreateInvoiceOnFiscalPrinterAsync(storeId, request);
            return Ok(response);
        }

        /// <summary>
        /// Same path as the create route; only the HTTP verb tells the two apart.
        /// </summary>
        [HttpPut("invoices/{storeId}")]
        public async Task<ActionResult> UpdateInvoiceOnFiscalPrinter(
          string storeId,
          UpdateInvoiceOnFiscalPrinterRequest request)
        {
            UpdateInvoiceOnFiscalPrinterResponse response = await fiscalPrinterManager.UpdateInvoiceOnFiscalPrinterAsync(storeId, request);
            return Ok(response);
        }
    }
}
