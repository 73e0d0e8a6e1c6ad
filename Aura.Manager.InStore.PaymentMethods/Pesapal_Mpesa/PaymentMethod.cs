/*
 * Handles the Pesapal M-PESA payment method and defines the request and response shapes that are
 * posted to and read from Pesapal. Step 1 needs a Cellnumber field: it records and links a new
 * step, then queues a background item that posts the sale with that phone number and records the
 * result, while the call returns the status at once. Unlike the card flow, response code "33"
 * leaves the payment Pending instead of failing it. A status query on a Pending payment asks
 * Pesapal again with the stored cell number and applies the same outcome rules before the base
 * query runs, and Pending is remapped to Failed.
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
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Aura.Manager.Instore.PaymentMethods.Pesapal_Mpesa;

public class Manager : BasePaymentMethod
{
    /// <summary>
    /// Queue that takes the initial Pesapal call, so step 1 returns before the gateway answers.
    /// </summary>
    private readonly IBackgroundTaskQueue<PaymentsContext, PaymentsContext> backgroundTaskQueue;
    public Manager(ILogger logger, Aura.Manager.InStore.SettingsDb.SettingsContext settingsDb, PaymentsContext paymentsDb, PaymentLongPollManager paymentLongPollManager, IBackgroundTaskQueue<PaymentsContext, PaymentsContext> backgroundTaskQueue, IHttpContextAccessor http)
        : base(logger, settingsDb, paymentsDb, paymentLongPollManager, http)
    {
        this.backgroundTaskQueue = backgroundTaskQueue;
    }

    public override IntegrationInterface.Payments.PaymentMethod Method => IntegrationInterface.Payments.PaymentMethod.PesaPal_MPESA;

    /// <summary>
    /// Accepts only steps 1 and 2; step 2 just reports whatever status the background item or a
    /// later status query has left.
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
        // The new step links back to the capture step and uses entry 2 of the configured workflow
        // as its method step.
        var newStep = new PaymentTransactionStep()
        {
            PaymentTransactionId = payment.Id,
            PreviousPaymentTransactionStepId = currentStep.Id,
            PaymentMethodStepId = configuration.WorkflowSteps[2].Id
        };
        // Saved first so that newStep.Id holds its stored key before the payment points to it.
        await paymentsDb.PaymentTransactionSteps.AddAsync(newStep);
        await paymentsDb.SaveChangesAsync();

        payment.CurrentPaymentTransactionStepId = newStep.Id;
        await paymentsDb.SaveChangesAsync();

        // Checked only after the new step is saved and linked, so a missing Cellnumber still
        // leaves that step and ends the payment through the failure event, whose result is
        // returned with nothing queued; the key match is case-sensitive.
        if (!request.Fields.Any(x => x.Key == "Cellnumber"))
        {
            return await RecordUnsuccessfulPaymentEventAsync(payment, null, null, null, "Cellnumber not provided", true);
        }

        // Captured by the work item below; the background code never rereads it from the stored
        // input fields, unlike the status query.
        string cellNumber = request.Fields["Cellnumber"];
        // Resolved on the request path, so a missing BaseUrl fails with 400 before any work is
        // queued.
        var basePath = await GetSettingAsync("BaseUrl", payment.VirtualDeviceId) ?? throw new ApiException(HttpStatusCode.BadRequest, "BaseUrl not configured");

        this.backgroundTaskQueue.QueueBackgroundWorkItem(async (db, rodb, logger, scope, _cancel) =>
        {
            // Runs later on the queue's context, so the transaction is reloaded by id; if it is
            // not found, nothing is sent.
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
                // The method field keeps its default "mpesa" here, while the status query sends
                // "mpesa_till"; the phone goes into customerdetails, which the card body does not
                // set.
                var body = new Request
                {
                    reference = transaction.PaymentTransactionReference!,
                    timestamp = DateTime.Now,
                    paymentdetails = new Paymentdetails
                    {
                        amount = transaction.AmountRequested.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        taxamount = "0"
                    },
                    customerdetails = new Customerdetails
                    {
                        phone = cellNumber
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

                // With no response, a failure event is recorded and the item ends before the final
                // SaveChangesAsync.
                if (response is null) // some failure in the request
                {
                    logger.LogError("Error performing request to Pesapal for payment with reference {paymentReference} at store id {storeId}", transaction.PaymentTransactionReference, storeId);
                    await method.RecordUnsuccessfulPaymentEventAsync(transaction, null, null, null, "Error communicating with Pesapal: No response to request", true);
                    return;
                }

                var currentStep = await db.PaymentTransactionSteps.FindAsync(transaction.CurrentPaymentTransactionStepId);
                currentStep!.OutputData = JsonSerializer.Serialize(response);
                // Only authcode is kept as the gateway reference, with no fallback to other
                // response fields.
                transaction.PaymentMethodTransactionReference = response.authcode;
                // "00" is success. The status and the cleared current step are saved with the
                // success event, and then waiting long-pollers are released.
                if (response.responsecode == "00") // payment successful
                {
                    logger.LogInformation("Received response from Pesapal for payment id {paymentId} with reference {paymentReference} at store {storeId} for {amount}. {@paymentResponse}", transaction.Id, transaction.PaymentTransactionReference, transaction.StoreId, transaction.AmountRequested, response);
                    decimal amountReceived = transaction.AmountRequested;
                    transaction.PaymentStatusId = (int)PaymentStatus.Completed;
                    transaction.CurrentPaymentTransactionStepId = null;
                    await method.RecordSuccessfulPaymentEventAsync(transaction, amountReceived, null, transaction.PaymentMethodTransactionReference, response.customername, JsonSerializer.Serialize(response));
                    this.paymentLongPollManager.SetResult(transaction.Id, PaymentStatus.Completed);
                }
                else if (response.responsecode == "33") // request pending
                {
                    // "33" only marks the payment Pending, which the save below stores; no event
                    // is recorded and long-pollers are not released, so the outcome waits for a
                    // later status query.
                    transaction.PaymentStatusId = (int)PaymentStatus.Pending;
                }
                else 
                {
                    // Any other code copies the raw response into ExtraData and records a failure
                    // with the customer name and Pesapal's description.
                    logger.LogError("Received response from Pesapal for payment id {paymentId} with reference {paymentReference} at store {storeId} for {amount}. {@paymentResponse}", transaction.Id, transaction.PaymentTransactionReference, transaction.StoreId, transaction.AmountRequested, response);
                    transaction.ExtraData = currentStep.OutputData;
                    await method.RecordUnsuccessfulPaymentEventAsync(transaction, transaction.PaymentMethodTransactionReference, response.customername, JsonSerializer.Serialize(response), response.responsedesc, true);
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
        // Returned before the work item runs, so it shows the state just saved, not Pesapal's
        // answer.
        return await GetPaymentStepStatusAsync(payment);
    }

    /// <summary>
    /// Calls Pesapal only when the stored status is Pending, which the shown code sets after a "33"
    /// answer; every other status goes straight to the base query. The call runs inline on the
    /// request's own context, not on the queue.
    /// </summary>
    protected override async Task<PaymentStepStatus> OnQueryPaymentStatusAsync(PaymentTransaction payment, PaymentTransactionStep currentStep, WorkflowStep workflowStep, int? timeout, string storeId)
    {
        //if the payment status is pending, we need to query the payment status from the payment gateway
        if (payment.PaymentStatusId == (int)PaymentStatus.Pending)
        {
            var configuration = await settingsDb.GetPaymentConfigurationAsync(Method);
            // The phone number is not stored on the payment, so it is recovered from the value
            // saved for the Cellnumber input field of the step-1 capture step; if no such value is
            // found, phone is sent as null.
            var captureStep = configuration.WorkflowSteps.FirstOrDefault(x => x.Key == 1).Value;
            var cellField = captureStep.InputFields.FirstOrDefault(x => x.FieldName == "Cellnumber");
            var paymentStep = await paymentsDb.PaymentTransactionSteps.FirstOrDefaultAsync(x => x.PaymentTransactionId == payment.Id && x.PaymentMethodStepId == captureStep.Id);
            var cellNumber = (await paymentsDb.PaymentTransactionStepInputFields.FirstOrDefaultAsync(x => x.PaymentTransactionStepId == paymentStep!.Id && x.PaymentMethodStepInputFieldId == cellField!.Id))?.Value;
            // Same body as the initial sale except that method is "mpesa_till".
            var body = new Request
            {
                method = "mpesa_till",
                reference = payment.PaymentTransactionReference!,
                timestamp = DateTime.Now,
                paymentdetails = new Paymentdetails
                {
                    amount = payment.AmountRequested.ToString(System.Globalization.CultureInfo.InvariantCulture),
                    taxamount = "0"
                },
                customerdetails = new Customerdetails
                {
                    phone = cellNumber
                },
                posdetails = new Posdetails
                {
                    details = new Details
                    {
                        siteid = storeId,
                        sequenceno = payment.Id.ToString(),
                        @operator = payment.LoginName
                    }
                }
            };

            logger.LogInformation("Sending MPESA TILL request to Pesapal for payment id {paymentId} with reference {paymentReference} at store {storeId} for {amount}. {@paymentRequest}", payment.Id, payment.PaymentTransactionReference, payment.StoreId, payment.AmountRequested, body);
            // Here a missing BaseUrl surfaces as a 400 from the status query itself.
            var client = new WebApiClient(await GetSettingAsync("BaseUrl", payment.VirtualDeviceId) ?? throw new ApiException(HttpStatusCode.BadRequest, "BaseUrl not configured"), logger, http);
            var response = await client.PostAsync<Request, Response>(null, body, null, null, true, true, null, null, null, true);

            // A null response is only logged: the payment stays Pending, nothing is saved, and the
            // base query still runs.
            if (response is null) // some failure in the request
            {
                logger.LogError("Error performing MPESA TILL request to Pesapal for payment with reference {paymentReference} at store id {storeId}", payment.PaymentTransactionReference, storeId);
            }
            else
            {
                // From here the branches mirror the background item, but they act on the
                // request-tracked payment and this instance's own Record...Async methods, with the
                // changes saved by the SaveChangesAsync below.
                var currentStepOutput = await paymentsDb.PaymentTransactionSteps.FindAsync(payment.CurrentPaymentTransactionStepId);
                currentStepOutput!.OutputData = JsonSerializer.Serialize(response);
                payment.PaymentMethodTransactionReference = response.authcode;
                if (response.responsecode == "00") // payment successful
                {
                    logger.LogInformation("Received response from Pesapal for payment id {paymentId} with reference {paymentReference} at store {storeId} for {amount}. {@paymentResponse}", payment.Id, payment.PaymentTransactionReference, payment.StoreId, payment.AmountRequested, response);
                    decimal amountReceived = payment.AmountRequested;
                    payment.PaymentStatusId = (int)PaymentStatus.Completed;
                    payment.CurrentPaymentTransactionStepId = null;
                    await RecordSuccessfulPaymentEventAsync(payment, amountReceived, null, payment.PaymentMethodTransactionReference, response.customername, JsonSerializer.Serialize(response));
                    this.paymentLongPollManager.SetResult(payment.Id, PaymentStatus.Completed);
                }
                else if (response.responsecode == "33") // request pending
                {
                    // "33" again leaves the payment Pending, so the next status query asks Pesapal
                    // once more.
                    payment.PaymentStatusId = (int)PaymentStatus.Pending;
                }
                else
                {
                    logger.LogError("Received response from Pesapal for payment id {paymentId} with reference {paymentReference} at store {storeId} for {amount}. {@paymentResponse}", payment.Id, payment.PaymentTransactionReference, payment.StoreId, payment.AmountRequested, response);
                    payment.ExtraData = currentStepOutput.OutputData;
                    await RecordUnsuccessfulPaymentEventAsync(payment, payment.PaymentMethodTransactionReference, response.customername, JsonSerializer.Serialize(response), response.responsedesc, true);
                }
                await paymentsDb.SaveChangesAsync();
            }
        }

        // Always called, so the base logic sees any status just set, for example Completed after a
        // "00" answer.
        return await base.OnQueryPaymentStatusAsync(payment, currentStep, workflowStep, timeout, storeId);
    }

    /// <summary>
    /// Pending is returned as Failed; every other status goes through the base mapping.
    /// </summary>
    protected override PaymentStatus RemapPaymentStatus(PaymentStatus paymentStatus)
    {
        if (paymentStatus == PaymentStatus.Pending)
        {
            return PaymentStatus.Failed;
        }
        return base.RemapPaymentStatus(paymentStatus);
    }
}

/// <summary>
/// Body of each Pesapal M-PESA request. txntype is fixed to "sale", and method defaults to "mpesa",
/// which the status query replaces with "mpesa_till".
/// </summary>
public class Request
{
    public string txntype => "sale";
    public DateTime timestamp { get; set; }
    public string reference { get; set; }
    public Customerdetails customerdetails { get; set; }
    public Paymentdetails paymentdetails { get; set; }
    public Posdetails posdetails { get; set; }
    public string method { get; set; } = "mpesa";
}

public class Customerdetails
{
    public string phone { get; set; }
}

/// <summary>
/// Amount and tax amount are strings: callers fill amount with the invariant-culture decimal and
/// taxamount with "0", while currency is a fixed value.
/// </summary>
public class Paymentdetails
{
    public string currency => "KES";
    public string amount { get; set; }
    public string taxamount { get; set; }
}

/// <summary>
/// name is a fixed value sent with every request.
/// </summary>
public class Posdetails
{
    public string name => "QUARANO";
    public Details details { get; set; }
}

public class Details
{
    public string cardpresent => "1";
    public string sequenceno { get; set; }
    public string @operator { get; set; }
    public string siteid { get; set; }
}

/// <summary>
/// responsecode decides the outcome ("00" success, "33" pending, anything else failure). authcode
/// becomes the gateway reference, and customername and responsedesc go into the recorded events.
/// </summary>
public class Response
{
    public string authcode {get;set;}
    public string customername {get;set;}
    public string responsecode {get;set;}
    public string responsedesc {get;set;}
    public string responsemsg {get;set;}
}
