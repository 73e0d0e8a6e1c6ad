/*
 * Exposes in-store payment operations over HTTP by passing each request to the PaymentManager
 * injected through the constructor. Every transaction action forwards the base controller's
 * AuthenticatedUser, plus the store id and reference from the route, so the manager always knows
 * who is acting. Results come back as 200 with the manager's response body, except cancel, which
 * returns the manager's own status code.
 */
using System.Net;
using System.Threading.Tasks;
using Aura.Common.WebService;
using Aura.Manager.Instore.PaymentMethods;
using AuraCloudInterface.Payments;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Aura.Service.InStore.Api
{
    [Route("[controller]")]
    [ApiController]
    public class PaymentsController : AuthenticatedController
    {
        /// <summary>
        /// Set once in the constructor and shared by every action; the controller keeps no other
        /// state.
        /// </summary>
        PaymentManager paymentManager;

        public PaymentsController(PaymentManager manager)
        {
            paymentManager = manager;
        }

        [HttpPost("[action]")]
        public async Task<ActionResult> RefreshSettings()
        {
            // Responds 200 with no body only after the manager's refresh completes.
            await paymentManager.RefreshSettingsAsync();

            return Ok();
        }

        [HttpPost("transactions/{storeId}/{requestReference}")]
        public async Task<ActionResult> CreatePaymentTransaction(
          string storeId,
          string requestReference, 
          CreatePaymentTransactionRequest request)
        {
            CreatePaymentTransactionResponse response = await paymentManager.CreatePaymentTransactionAsync(AuthenticatedUser, storeId, requestReference, request);

            return Ok(response);
        }

        [HttpDelete("transactions/{storeId}/{requestReference}")]
        public async Task<ActionResult> CancelPaymentTransaction(
          string storeId,
          string requestReference)
        {
            // The manager picks the status code, and it is returned unchanged with no body.
            HttpStatusCode statusCode = await paymentManager.CancelPaymentTransactionAsync(AuthenticatedUser, storeId, requestReference);

            return StatusCode((int)statusCode);
        }

        [HttpPost("transactions/{storeId}/reverse/{requestReference}")]
        public async Task<ActionResult> ReversePaymentTransaction(
          string storeId,
          string requestReference,
          ReversePaymentTransactionRequest request)
        {
            ReversePaymentTransactionResponse response = await paymentManager.ReversePaymentTransactionAsync(AuthenticatedUser, storeId, requestReference, request);
            return Ok(response);
        }

        /// <summary>
        /// stepNumber has no route constraint, so a non-numeric segment fails model binding and
        /// [ApiController] answers 400 before this method runs.
        /// </summary>
        [HttpPost("transactions/{storeId}/payment/{requestReference}/step/{stepNumber}")]
        public async Task<ActionResult> AddPaymentStep(
          string storeId,
          string requestReference,
          int stepNumber,
          AddPaymentStepRequest request)
        {
            PaymentStepStatus paymentStepStatus = await paymentManager.AddPaymentStepAsync(AuthenticatedUser, storeId, requestReference, stepNumber, request);
            return Ok(paymentStepStatus);
        }

        /// <summary>
        /// The second template matches the literal segment "null", which leaves currentStep with no
        /// route value so it binds as null unless the query supplies it. timeout appears in neither
        /// template and always comes from the query string.
        /// </summary>
        [HttpGet("transactions/{storeId}/payment/{requestReference}/{currentStep}")]
        [HttpGet("transactions/{storeId}/payment/{requestReference}/null")]
        public async Task<ActionResult> QueryPaymentStatus(
          string storeId,
          string requestReference,
          int? currentStep,
          int? timeout)
        {
            PaymentStepStatus paymentStepStatus = await paymentManager.QueryPaymentStatusAsync(AuthenticatedUser, storeId, requestReference, currentStep, timeout);
            return Ok(paymentStepStatus);
        }

        /// <summary>
        /// Unlike the transaction routes, this one is keyed by invoice number rather than request
        /// reference.
        /// </summary>
        [HttpPost("transactions/{storeId}/invoice/{invoiceNumber}/finalize")]
        public async Task<ActionResult> FinalizeInvoice(
          string storeId,
          string invoiceNumber, 
          FinalizeInvoiceRequest request)
        {
            FinalizeInvoiceResponse response = await paymentManager.FinalizeInvoiceAsync(AuthenticatedUser, storeId, invoiceNumber, request);
            return Ok(response);
        }
    }
}
