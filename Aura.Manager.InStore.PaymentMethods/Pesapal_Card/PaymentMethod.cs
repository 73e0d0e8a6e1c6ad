/*
 * Handles the Pesapal card payment method as a two-step workflow. Step 1 records a new transaction
 * step and links it as the payment's current step. It then queues a background work item that
 * posts the sale to Pesapal and records the outcome, while the call itself returns the payment's
 * status at once. Step 2 only reports the current status, so clients call it while they wait for
 * the background result. The work item reloads the transaction through its own context and builds
 * a fresh handler from its own scope before it records events or releases long-poll waiters.
 */
using System.Net;
using System.Text.Json;
using Aura.Common;
using Aura.Common.WebService.BackgroundTasks;
using Aura.Manager.InStore.PaymentMethods;
using Aura.Manager.InStore.PaymentMethods.PaymentsDb;
using AuraCloudInterface.Payments;
using IntegrationInterface.Payments;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Aura.Manager.Instore.PaymentMethods.Pesapal_Card;

public class Manager : BasePaymentMethod
{
    /// <summary>
    /// Queue that takes the Pesapal call, so step 1 returns before the gateway answers.
    /// </summary>
    private readonly IBackgroundTaskQueue<PaymentsContext, PaymentsContext> backgroundTaskQueue;
    public Manager(ILogger logger, Aura.Manager.InStore.SettingsDb.SettingsContext settingsDb, PaymentsContext paymentsDb, PaymentLongPollManager paymentLongPollManager, IBackgroundTaskQueue<PaymentsContext, PaymentsContext> backgroundTaskQueue, IHttpContextAccessor http)
        : base(logger, settingsDb, paymentsDb, paymentLongPollManager, http)
    {
        this.backgroundTaskQueue = backgroundTaskQueue;
    }

    public override IntegrationInterface.Payments.PaymentMethod Method => IntegrationInterface.Payments.PaymentMethod.PesaPal_Card;

    /// <summary>
    /// Any step number other than 1 or 2 is rejected with 400 before anything is read or written.
    /// </summary>
    protected override async Task<PaymentStepStatus> OnHandlePaymentStepAsync(PaymentTransaction payment, int currentStepNumber, PaymentTransactionStep currentStep, WorkflowStep workflowStep, AddPaymentStepRequest request, string storeId)
    {
        if (currentStepNumber != 1 && currentStepNumber != 2)
        {
            throw new ApiException(HttpStatusCode.BadRequest, "Unsupported step number");
        }

        if (currentStepNumber == 2)
        {
            return await GetPaymentStepStatusAsync(payment);
        }

        var configuration = await settingsDb.GetPaymentConfigurationAsync(Method);
        // The new step points back to the capture step and takes its method-step id from entry 2
        // of the configured workflow; it becomes the step that later step-2 calls see as current.
        var newStep = new PaymentTransactionStep()
        {
            PaymentTransactionId = payment.Id,
            PreviousPaymentTransactionStepId = currentStep.Id,
            PaymentMethodStepId = configuration.WorkflowSteps[2].Id
        };
        // Saved before linking so that newStep.Id holds its stored key; the second save then
        // records that id as the payment's current step.
        await paymentsDb.PaymentTransactionSteps.AddAsync(newStep);
        await paymentsDb.SaveChangesAsync();

        payment.CurrentPaymentTransactionStepId = newStep.Id;
        await paymentsDb.SaveChangesAsync();
        // Read on the request path, so a missing BaseUrl fails the call with 400 and nothing is
        // queued.
        var basePath = await GetSettingAsync("BaseUrl", payment.VirtualDeviceId) ?? throw new ApiException(HttpStatusCode.BadRequest, "BaseUrl not configured");

        this.backgroundTaskQueue.QueueBackgroundWorkItem(async (db, rodb, logger, scope, _cancel) =>
        {
            // Runs later on the queue's own context and scope, so it reloads the transaction by id
            // rather than using the request-tracked payment object; if the row is not found
            // nothing is sent.
            var client = new WebApiClient(basePath, logger, http);
            var transaction = await db.PaymentTransactions.FindAsync(payment.Id);
            if (transaction is null)
            {
                return;
            }
            // Handler built from the work item's scope, so its Record...Async calls use that
            // scope's services rather than this instance's request-scoped ones.
            var factory = scope.ServiceProvider.GetService(typeof(PaymentMethodFactory)) as PaymentMethodFactory;
            var scopedHttp = scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>();
            var method = factory!.CreatePaymentMethod(this.Method, scopedHttp);
            try{
                // The amount is formatted with the invariant culture, so 1234.5 is sent as
                // "1234.5" whatever the server culture is; the transaction id is sent as the
                // sequence number.
                var body = new Request
                {
                    reference = transaction.PaymentTransactionReference!,
                    timestamp = DateTime.Now,
                    paymentdetails = new Paymentdetails
                    {
                        amount = transaction.AmountRequested.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        taxamount = "0"
                    },
                    posdetails = new Posdetails
                    {
                        details = new Details
                        {
                            siteid = storeId,
                            sequenceno = transaction.Id.ToString(),
                            @operator = transaction.LoginName
                        }
                    }
                };
                logger.LogInformation("Sending request to Pesapal for payment id {paymentId} with reference {paymentReference} at store {storeId} for {amount}. {@paymentRequest}", transaction.Id, transaction.PaymentTransactionReference, transaction.StoreId, transaction.AmountRequested, body);
                var response = await client.PostAsync<Request, Response>(null, body, null, null, true, true, null, null, null, true);

                // With no response the item records a failure event and ends here, so the
                // db.SaveChangesAsync at the end is not reached on this path.
                if (response is null) // some failure in the request
                {
                    logger.LogError("Error performing request to Pesapal for payment with reference {paymentReference} at store id {storeId}", transaction.PaymentTransactionReference, storeId);
                    await method.RecordUnsuccessfulPaymentEventAsync(transaction, null, null, null, "Error communicating with Pesapal: No response to request", true);
                    return;
                }

                var currentStep = await db.PaymentTransactionSteps.FindAsync(transaction.CurrentPaymentTransactionStepId);
                currentStep!.OutputData = JsonSerializer.Serialize(response);
                // The gateway reference is the first non-null of txntoken, authcode and RRN.
                transaction.PaymentMethodTransactionReference = response.txntoken ?? response.authcode ?? response.RRN;
                // On "00" the status becomes Completed and the current step is cleared before the
                // success event, with the amount received taken as the amount requested; SetResult
                // then releases long-pollers waiting on this payment id.
                if (response.responsecode == "00") // payment successful
                {
                    logger.LogInformation("Received response from Pesapal for payment id {paymentId} with reference {paymentReference} at store {storeId} for {amount}. {@paymentResponse}", transaction.Id, transaction.PaymentTransactionReference, transaction.StoreId, transaction.AmountRequested, response);
                    decimal amountReceived = transaction.AmountRequested;
                    transaction.PaymentStatusId = (int)PaymentStatus.Completed;
                    transaction.CurrentPaymentTransactionStepId = null;
                    await method.RecordSuccessfulPaymentEventAsync(transaction, amountReceived, null, transaction.PaymentMethodTransactionReference, null, JsonSerializer.Serialize(response));
                    this.paymentLongPollManager.SetResult(transaction.Id, PaymentStatus.Completed);
                }
                else
                {
                    // Any other code copies the raw response into ExtraData and records a failure
                    // with Pesapal's response description.
                    logger.LogError("Received response from Pesapal for payment id {paymentId} with reference {paymentReference} at store {storeId} for {amount}. {@paymentResponse}", transaction.Id, transaction.PaymentTransactionReference, transaction.StoreId, transaction.AmountRequested, response);
                    transaction.ExtraData = currentStep.OutputData;
                    await method.RecordUnsuccessfulPaymentEventAsync(transaction, transaction.PaymentMethodTransactionReference, null, JsonSerializer.Serialize(response), response.responsedesc, true);
                }
                await db.SaveChangesAsync();
            }
            catch(Exception ex)
            {
                // Exceptions from building, sending or recording are logged and become a failure
                // event carrying the exception message.
                logger.LogError(ex, "Error performing request to Pesapal for payment with reference {paymentReference} at store id {storeId}", transaction.PaymentTransactionReference, storeId);
                await method.RecordUnsuccessfulPaymentEventAsync(transaction, null, null, ex.Message, "Error communicating with Pesapal", true);
            }
        });
        // Returned before the work item has run, so it reflects the state just saved, not
        // Pesapal's answer.
        return await GetPaymentStepStatusAsync(payment);
    }
}
