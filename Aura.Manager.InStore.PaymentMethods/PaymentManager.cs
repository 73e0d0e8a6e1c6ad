// Ignore Spelling: Aura Adyen Ged MPesa deviceprovider

namespace Aura.Manager.Instore.PaymentMethods;

using AuraCloudInterface;
using AuraCloudInterface.Payments;
using Aura.Common;
using InStore.PaymentMethods;
using Aura.Manager.InStore.SettingsDb;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Aura.Manager.InStore.PaymentMethods.PaymentsDb;
using IntegrationInterface.Payments;
using System.Net;
using System.Text.Json;

using Microsoft.AspNetCore.Http;

/// <summary>
/// Runs the in-store payment lifecycle over two EF Core contexts: one holds settings and configured
/// payment methods, the other holds payment transactions and their steps. RefreshSettingsAsync
/// copies the store's payment configuration from the cloud API into the settings context. The other
/// public methods find a transaction by store and request reference, check its status and sometimes
/// its configured workflow, then hand the work to a BasePaymentMethod built by the factory.
/// Creation must come first, because it writes the transaction row that step, query, cancel,
/// reverse and invoice calls later look up. Without a refreshed configuration, creation and step
/// handling reject the method as Unauthorized.
/// </summary>
public class PaymentManager
{
    private ILogger<PaymentManager> logger;
    private SettingsContext settingsDb;
    private PaymentsContext paymentsDb;
    private IServiceScopeFactory scopeFactory;
    /// <summary>
    /// Maps a PaymentMethod value to a BasePaymentMethod. It can yield null, which is why the
    /// refresh loop checks the result.
    /// </summary>
    private PaymentMethodFactory paymentMethodFactory;
    /// <summary>
    /// Passed on to WebApiClient and to every payment method the factory creates, so both work
    /// within the current HTTP request.
    /// </summary>
    protected IHttpContextAccessor http;
    private IConfiguration config;

    public PaymentManager(
        ILogger<PaymentManager> logger,
        SettingsContext settingsDb,
        PaymentsContext paymentsDb,
        IServiceScopeFactory scopeFactory,
        PaymentMethodFactory paymentMethodFactory,
        IHttpContextAccessor http,
        IConfiguration config)
    {
        this.logger = logger;
        this.settingsDb = settingsDb;
        this.paymentsDb = paymentsDb;
        this.scopeFactory = scopeFactory;
        this.paymentMethodFactory = paymentMethodFactory;
        this.http = http;
        this.config = config;
    }

    public async Task RefreshSettingsAsync()
    {
        // These three reads sit outside the try block, so a failure reading them reaches the
        // caller instead of being logged.
        var brandId = await this.settingsDb.GetSettingAsync("PrimaryBrandId");
        var storeId = await this.settingsDb.GetSettingAsync("PrimaryStoreId");
        var token = await this.settingsDb.GetSettingAsync("Token");

        try
        {
            // The base address comes from the "BaseUrl" configuration key. The token read from
            // settings authenticates the GET below.
            WebApiClient client = new WebApiClient(this.config["BaseUrl"], this.logger, this.http);
            GetInStoreConfigurationResponse response = await client.GetAsync<GetInStoreConfigurationResponse>(
                $"payments/brands/{brandId}/stores/{storeId}/instore/configuration",
                token);

            // Cleanup payment methods that are no longer resent
            foreach (PaymentSetting setting in this.settingsDb.PaymentSettings)
            {
                // A stored setting survives only if its Id, cast to PaymentMethod, is still a key
                // in the fetched configuration. A method dropped upstream is therefore deleted
                // locally once SaveChangesAsync runs.
                if (!response.PaymentMethodConfiguration.Keys.Contains((PaymentMethod)setting.Id))
                    this.settingsDb.PaymentSettings.Remove(setting);
            }

            // Insert new payment methods
            foreach (var methodConfig in response.PaymentMethodConfiguration)
            {
                // Every method in the response is written or updated, whether it is new or already
                // stored, before its implementation is initialized.
                await this.settingsDb.UpdatePaymentConfigurationData(methodConfig.Key, methodConfig.Value);
                var method = this.paymentMethodFactory.CreatePaymentMethod(methodConfig.Key, this.http);
                // When the factory yields null, the configuration is still stored but nothing is
                // initialized for it.
                if (method != null)
                {
                    await method.InitializeAsync();
                }
            }
            // Sync changes to database
            await this.settingsDb.SaveChangesAsync();
            // The refresh time is stored as a local-time string, and only after the changes above
            // have been saved.
            await this.settingsDb.UpdateSettingAsync(
                "LastPaymentSettingRefresh",
                DateTime.Now.ToString());
        }
        catch (Exception e)
        {
            // Errors are logged and not rethrown, so callers cannot tell from the returned task
            // that a refresh failed.
            this.logger.LogError(e, "Error refreshing payment config at store id {storeId}", storeId);
        }
    }

    /// <summary>
    /// Makes a value match literally inside a LIKE pattern that uses backslash as the escape
    /// character. Backslash is doubled first so the escapes added afterwards are not escaped again.
    /// For example, "a_b%" becomes "a\_b\%". '[' is escaped because providers such as SQL Server
    /// treat brackets as character classes.
    /// </summary>
    private static string EscapeLikePattern(string value)
    {
        return value
            .Replace("\\", "\\\\")
            .Replace("%", "\\%")
            .Replace("_", "\\_")
            .Replace("[", "\\[");
    }

    /// <summary>
    /// Compares StoreId through LIKE with an escaped pattern, so wildcard characters in storeId
    /// match only themselves. Ordering by descending Id means that when several rows share the
    /// reference, the one with the highest Id is returned; null is returned when none match.
    /// </summary>
    protected Task<PaymentTransaction?> FindPaymentByRequestReferenceAsync(string storeId, string requestReference)
    {
        var storePattern = EscapeLikePattern(storeId);
        return this.paymentsDb.PaymentTransactions
            .OrderByDescending(x => x.Id)
            .FirstOrDefaultAsync(x =>
                EF.Functions.Like(x.StoreId, storePattern, "\\")
                && x.RequestReference == requestReference);
    }

    public async Task<PaymentStepStatus?> AddPaymentStepAsync(
        AuthenticatedUser user,
        string storeId,
        string requestReference,
        int stepNumber,
        AddPaymentStepRequest request)
    {
        logger.LogDebug(
            "Adding payment step {stepNumber} to payment with request reference {requestReference} for store id {storeId}. Step data is {@request}",
            stepNumber,
            requestReference,
            storeId,
            request);

        // An unknown reference gives 404 before any configuration or status is checked.
        PaymentTransaction? payment = await this.FindPaymentByRequestReferenceAsync(storeId, requestReference);
        if (payment == null)
            throw new ApiException(HttpStatusCode.NotFound);

        // Fetch the configured method so we can find the step that they are requesting to execute 
        var methodConfiguration = await this.settingsDb.GetPaymentConfigurationAsync((PaymentMethod)payment.PaymentMethodId);
        // A method missing from refreshed settings is reported as 401, the same answer
        // CreatePaymentTransactionAsync gives.
        if (methodConfiguration == null)
            throw new ApiException(HttpStatusCode.Unauthorized, $"Payment method {(PaymentMethod)payment.PaymentMethodId} is not available");

        // Create the correct payment method
        BasePaymentMethod paymentMethod = this.paymentMethodFactory.CreatePaymentMethod((PaymentMethod)payment.PaymentMethodId, this.http);

        // The step is chosen from the workflow configured for the payment's method, looked up by
        // the caller's step number rather than by the transaction's current step.
        var step = methodConfiguration.WorkflowSteps[stepNumber];

        // Bit of a hack but if this is just a query request then skip adding the step and return the
        // result of the query instead
        if (step.Operation == WorkflowStepOperation.QueryStatusOnline)
        {
            // A query step skips the completed-status check below. It returns the live status with
            // a fixed timeout of 100 instead of executing anything.
            return await this.QueryPaymentStatusAsync(user, storeId, requestReference, stepNumber, 100);
        }

        // Check that the payment we are matching is not already completed
        if ((PaymentStatus?)payment.PaymentStatusId == PaymentStatus.Completed)
            throw new ApiException(HttpStatusCode.Conflict, "The specified payment is already marked as completed");

        // All non-query steps, and the way the step's effects are recorded against the payment Id,
        // are left to the method implementation.
        return await paymentMethod.HandlePaymentStepAsync(storeId, payment.Id, step, request);
    }

    public async Task<HttpStatusCode> CancelPaymentTransactionAsync(
        AuthenticatedUser user,
        string storeId,
        string requestReference)
    {
        logger.LogDebug("Received request to cancel payment with request reference {requestReference} for store id {storeId}", requestReference, storeId);

        PaymentTransaction? payment = await this.FindPaymentByRequestReferenceAsync(storeId, requestReference);
        if (payment == null)
        {
            logger.LogWarning("Payment with reference {requestReference} for store id {storeId} was not found.", requestReference, storeId);
            throw new ApiException(HttpStatusCode.NotFound);
        }

        // Only Completed is refused below; every other status, including failed or already
        // cancelled, is passed on to the method's CancelPaymentAsync.
        PaymentStatus status = (PaymentStatus)payment.PaymentStatusId;

        // Edge case where the payment has been marked as completed but the response times out
        if (status == PaymentStatus.Completed)
        {
            logger.LogInformation(
                "Payment id {paymentId} with request reference {requestReference} and transaction reference {paymentTransactionReference} at store id {storeId} was completed and has now been marked as cancelled. Reversing the payment",
                payment.Id,
                requestReference,
                payment.PaymentTransactionReference,
                storeId);
            // We cannot cancel a payment that was already completed so return the right type of error
            // With this status the calling service will then attempt to trigger a reversal of the transaction
            // instead
            throw new ApiException(HttpStatusCode.BadRequest, "The payment has already been completed and cannot be cancelled");
        }

        logger.LogInformation(
            "Marking payment id {paymentId} with request reference {requestReference} and transaction reference {paymentTransactionReference} at storeId {storeId} as cancelled from current status {currentStatus}",
            payment.Id,
            requestReference,
            payment.PaymentTransactionReference,
            storeId,
            status);

        // Create the correct payment method
        BasePaymentMethod paymentMethod = this.paymentMethodFactory.CreatePaymentMethod((PaymentMethod)payment.PaymentMethodId, this.http);
        // No local status change happens here. Whatever cancellation means is done inside the
        // payment method, and 200 is returned once it finishes without throwing.
        await paymentMethod.CancelPaymentAsync(payment);

        return HttpStatusCode.OK;
    }

    public async Task<CreatePaymentTransactionResponse> CreatePaymentTransactionAsync(
        AuthenticatedUser user,
        string storeId,
        string requestReference,
        CreatePaymentTransactionRequest request)
    {
        // The request reference acts as an idempotency key per store: a second create with the
        // same reference gets 409, and the message names the existing transaction reference.
        PaymentTransaction? existingPayment = await this.FindPaymentByRequestReferenceAsync(storeId, requestReference);
        if (existingPayment != null)
            throw new ApiException(
                HttpStatusCode.Conflict,
                $"A payment with request reference `{requestReference}` already exists at store {storeId} with payment id {existingPayment.PaymentTransactionReference}");

        var methodConfiguration = await this.settingsDb.GetPaymentConfigurationAsync(request.PaymentMethod);
        if (methodConfiguration == null)
            throw new ApiException(
                HttpStatusCode.Unauthorized,
                $"Payment method {request.PaymentMethod} is not available");
        // The first workflow step is taken from key 1 of the configured steps. Its StepNumber
        // becomes the NextStep in the initial response.
        var step = methodConfiguration.WorkflowSteps[1];
        if (string.IsNullOrWhiteSpace(request.OrderNumber))
        {
            // A blank order number is replaced with a new GUID, so every stored transaction has
            // one. The change is also written back into the request, which is serialized into
            // ExtraData below.
            request.OrderNumber = Guid.NewGuid().ToString();
            this.logger.LogInformation(
                "Received empty order number for payment request {requestReference} at store id {storeId}. Generating random order number {orderNumber} instead.",
                requestReference,
                storeId,
                request.OrderNumber);
        }

        // Create the correct payment method
        BasePaymentMethod method = this.paymentMethodFactory.CreatePaymentMethod(request.PaymentMethod, this.http);

        // The row starts as Requested with zero amount and SyncRequired set.
        // PaymentTransactionReference is a new GUID returned to the caller as PaymentId, separate
        // from the caller's RequestReference.
        var paymentTransaction = new PaymentTransaction
        {
            StartTimestamp = DateTime.UtcNow,
            LoginName = user.LoginName,
            StoreId = storeId,
            VirtualDeviceId = request.TillId,
            AmountRequested = decimal.Zero,
            LastUpdatedTimestamp = DateTime.UtcNow,
            PaymentTransactionReference = Guid.NewGuid().ToString(),
            PaymentMethodId = (int)request.PaymentMethod,
            PaymentStatusId = (int)PaymentStatus.Requested,
            ExtraData = JsonSerializer.Serialize(request),
            RequestReference = requestReference,
            OrderNumber = request.OrderNumber,
            DeviceSerial = request.Transaction?.DeviceId,
            LocalTransactionId = request.Transaction?.LocalId,
            DeviceInvoiceNumber = request.InvoiceNumber,
            SerializedBasket = JsonSerializer.Serialize(request.BasketItems),
            SyncRequired = true
        };
        try
        {
            await this.paymentsDb.AddAsync(paymentTransaction);
            // The three saves follow the key dependencies. The transaction must be saved to get
            // the Id the step row needs, and the step must be saved to get the Id the transaction
            // then points to as its current step.
            await this.paymentsDb.SaveChangesAsync();
            var firstStep = new PaymentTransactionStep
            {
                PaymentTransactionId = paymentTransaction.Id,
                PaymentMethodStepId = step.Id
            };
            await this.paymentsDb.AddAsync(firstStep);
            await this.paymentsDb.SaveChangesAsync();
            paymentTransaction.CurrentPaymentTransactionStepId = firstStep.Id;
            await this.paymentsDb.SaveChangesAsync();

            var response = new CreatePaymentTransactionResponse
            {
                PaymentId = paymentTransaction.PaymentTransactionReference,
                PaymentStepStatus = new PaymentStepStatus
                {
                    NextStep = step.StepNumber,
                    PaymentStatus = PaymentStatus.Requested
                }
            };

            // When the original request included a step, we execute that step (this can`t be a query request as we`ll just
            // use that directly)
            if (request.Steps?.Any() == true)
            {
                // Steps included in the create request run at once, starting from the lowest
                // supplied step number. Because Any() was true, the pair taken here is a real
                // entry.
                var stepNumber = request.Steps.OrderBy(x => x.Key).FirstOrDefault().Key;
                var stepRequest = request.Steps[stepNumber];
                PaymentStepStatus? stepStatus = response.PaymentStepStatus;
                // The chain stops on a null status, on no next step, on Failed, on a next step
                // equal to the current one (which would otherwise loop forever), or on a next step
                // the request did not supply. For example, with supplied steps 1 and 2, if step 1
                // answers NextStep 2 then step 2 runs; if step 2 answers NextStep 3, the loop ends
                // there.
                while (stepRequest != null)
                {
                    // Find the corresponding step in the method configuration
                    var methodStep = methodConfiguration.WorkflowSteps[stepNumber];
                    stepStatus = await method.HandlePaymentStepAsync(storeId, paymentTransaction.Id, methodStep, stepRequest);
                    if (stepStatus == null)
                        break;

                    // Return when we don't have any more steps or the step status has failed, signalling we can't continue
                    if (stepStatus.NextStep == null || stepStatus.PaymentStatus == PaymentStatus.Failed)
                        break;

                    // If a step is returned, try to find it and continue
                    if (stepStatus.NextStep == stepNumber)
                        break;
                    if (!request.Steps.ContainsKey(stepStatus.NextStep.Value))
                        break;

                    stepNumber = stepStatus.NextStep.Value;
                    stepRequest = request.Steps[stepNumber];
                }

                // The response carries the last status produced, which may be null if a step
                // returned null.
                response.PaymentStepStatus = stepStatus;
            }

            return response;
        }
        catch (Exception exception)
        {
            this.logger.LogError(
                exception,
                "Error creating payment for store id {storeId} with request reference {requestReference}. Request was: {@request}",
                storeId,
                requestReference,
                request);
            // The error is logged with the full request and rethrown, so the caller still sees the
            // original exception.
            throw;
        }
    }

    public async Task<FinalizeInvoiceResponse?> FinalizeInvoiceAsync(
        AuthenticatedUser user,
        string storeId,
        string invoiceNumber,
        FinalizeInvoiceRequest request)
    {
        var storePattern = EscapeLikePattern(storeId);
        // Every transaction for the store carrying the device invoice number is included. If none
        // match, the response has an empty Payments list.
        var transactions = this.paymentsDb.PaymentTransactions.Where(x => EF.Functions.Like(x.StoreId, storePattern, "\\") && x.DeviceInvoiceNumber == invoiceNumber);
        var transactionList = new List<InvoicePayment>();
        foreach (var transaction in await transactions.ToListAsync())
        {
            // Only completed transactions that have not been settled either way are acted on: they
            // are settled when MustSettle is set, otherwise reversed. Then the payment method is
            // asked to mark them for sync.
            if (!transaction.IsSettled.HasValue && transaction.PaymentStatusId == (int)PaymentStatus.Completed)
            {
                var method = this.paymentMethodFactory.CreatePaymentMethod(
                    (IntegrationInterface.Payments.PaymentMethod)transaction.PaymentMethodId,
                    this.http);
                if (request.MustSettle)
                {
                    await method.FinalizeTransactionAsync(transaction);
                }
                else
                {
                    await method.ReversePaymentAsync(transaction);
                }

                await method.RequireSyncAsync(transaction);
            }

            // A non-blank InvoiceNumber in the request renumbers each matched transaction. The
            // change is saved one transaction at a time inside the loop.
            if (!string.IsNullOrWhiteSpace(request.InvoiceNumber))
            {
                transaction.DeviceInvoiceNumber = request.InvoiceNumber;
                await this.paymentsDb.SaveChangesAsync();
            }

            // AmountReceived is reported as zero when it has no value.
            transactionList.Add(new()
            {
                RequestReference = transaction.RequestReference,
                TransactionReference = transaction.PaymentTransactionReference,
                AmountRequested = transaction.AmountRequested,
                AmountReceived = transaction.AmountReceived.GetValueOrDefault(),
                PaymentMethod = (PaymentMethod)transaction.PaymentMethodId,
                Status = (PaymentStatus)transaction.PaymentStatusId,
                DiscountId = transaction.DiscountId,
                DiscountReceived = transaction.DiscountApplied,
            });
        }

        return new()
        {
            Payments = transactionList
        };
    }

    public async Task<PaymentStepStatus> QueryPaymentStatusAsync(
        AuthenticatedUser user,
        string storeId,
        string requestReference,
        int? currentStep,
        int? timeout)
    {
        PaymentTransaction? payment = await this.FindPaymentByRequestReferenceAsync(storeId, requestReference);
        if (payment == null)
            throw new ApiException(HttpStatusCode.NotFound);

        // Neither user nor currentStep is used here. The lookup and the timeout go straight to the
        // method's own status query.
        return await this.paymentMethodFactory.CreatePaymentMethod((PaymentMethod)payment.PaymentMethodId, this.http).QueryPaymentStatusAsync(storeId, payment, timeout);
    }

    public async Task<ReversePaymentTransactionResponse?> ReversePaymentTransactionAsync(
        AuthenticatedUser user,
        string storeId,
        string requestReference,
        ReversePaymentTransactionRequest request)
    {
        PaymentTransaction? payment = await this.FindPaymentByRequestReferenceAsync(storeId, requestReference);
        if (payment == null)
            throw new ApiException(HttpStatusCode.NotFound);

        var paymentStatus = (PaymentStatus)payment.PaymentStatusId;
        // Only a completed payment has anything to reverse; any other is answered with its status.
        if (paymentStatus == PaymentStatus.Completed)
        {
            // The status reported becomes Reversed once ReversePaymentAsync returns, without
            // reloading the transaction. Any other status is echoed back unchanged.
            await this.paymentMethodFactory.CreatePaymentMethod((PaymentMethod)payment.PaymentMethodId, this.http).ReversePaymentAsync(payment);
            paymentStatus = PaymentStatus.Reversed;
        }

        return new ReversePaymentTransactionResponse
        {
            PaymentStatus = paymentStatus,
            AmountRequested = payment.AmountRequested,
            ExternalTransactionReference = payment.PaymentMethodTransactionReference
        };
    }
}
