/*
 * Base class for payment methods that records the progress of in-store payment transactions and
 * reports their status. A payment moves through workflow steps: HandlePaymentStepAsync checks each
 * request against the step saved on the payment and the configured workflow, stores its input, and
 * then calls the subclass through OnHandlePaymentStepAsync. Subclasses report provider outcomes
 * through the Record*PaymentEventAsync methods, which add up the amounts received and move the
 * payment to completed or failed. Each path that changes state saves through paymentsDb and calls
 * RequireSync with the payment's id. Cancel, reverse, complete and fail also post a result to the
 * long-poll manager, which wakes the waits made in OnQueryPaymentStatusAsync.
 */
using AuraCloudInterface.Payments;
using Aura.Common;
using IntegrationInterface.Payments;
using Aura.Manager.InStore.PaymentMethods;
using Aura.Manager.InStore.PaymentMethods.PaymentsDb;
using Aura.Manager.InStore.SettingsDb;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Net;
using System.Text.Json;
using Aura.Common.Extensions;
using System.Globalization;
using System.Data;

namespace Aura.Manager.Instore.PaymentMethods
{
    /// <summary>
    /// Base for sub systems responsible for accepting and tracking payments
    /// </summary>
    public abstract class BasePaymentMethod
    {
        protected ILogger logger;

        /// <summary>
        /// Source of the primary store id and of the per-method payment configuration (workflow
        /// steps and settings for each till, store and brand).
        /// </summary>
        protected SettingsContext settingsDb;

        /// <summary>
        /// Shared EF Core context. Every change made here is written by the next SaveChangesAsync,
        /// including rows added earlier in the same call.
        /// </summary>
        protected PaymentsContext paymentsDb;

        /// <summary>
        /// Long-poll results are keyed by payment id. The methods here set them when a payment
        /// reaches a terminal state, and clear them once a poll has received one.
        /// </summary>
        protected PaymentLongPollManager paymentLongPollManager;

        protected IHttpContextAccessor http;

        /// <summary>
        /// Set only by InitializeAsync. The methods in this class take storeId as a parameter,
        /// which hides this field inside them.
        /// </summary>
        protected string storeId;

        /// <summary>
        /// Decides which payment configuration every settings lookup in this class loads.
        /// </summary>
        public abstract PaymentMethod Method { get; }

        /// <summary>
        /// Handle the implementation for the next payment step able to be performed this needs to be performed by the implementation
        /// </summary>
        /// <param name="currentStepNumber">The step number being executed</param>
        /// <param name="currentStep">The current payment step in the database </param>
        /// <param name="workflowStep">The step information from the payment workflow configuration </param>
        /// <param name="request">The request object from the current step execution </param>
        protected abstract Task<PaymentStepStatus> OnHandlePaymentStepAsync(PaymentTransaction payment, int currentStepNumber, PaymentTransactionStep currentStep, WorkflowStep workflowStep, AddPaymentStepRequest request, string storeId);

        /// <summary>
        /// Handle initialization of the instance from the settings database
        /// </summary>
        public virtual async Task InitializeAsync()
        {
            // The value is read from the "PrimaryStoreId" setting. The `!` only silences the
            // nullable warning and adds no check at run time.
            storeId = await settingsDb.GetSettingAsync("PrimaryStoreId")!;
        }

        public BasePaymentMethod(ILogger logger, SettingsContext settingsDb, PaymentsContext paymentsDb, PaymentLongPollManager paymentLongPollManager, IHttpContextAccessor http)
        {
            this.logger = logger;
            this.settingsDb = settingsDb;
            this.paymentsDb = paymentsDb;
            this.paymentLongPollManager = paymentLongPollManager;
            this.http = http;
        }

        /// <summary>
        /// Each of the three overloads takes the payment id from its argument and passes it to the
        /// payments context together with this method's logger.
        /// </summary>
        public async Task RequireSyncAsync(int paymentId)
        {
            await paymentsDb.RequireSync(paymentId, logger);
        }

        public async Task RequireSyncAsync(PaymentTransaction payment)
        {
            await paymentsDb.RequireSync(payment.Id, logger);
        }

        public async Task RequireSyncAsync(PaymentTransactionEvent @event)
        {
            await paymentsDb.RequireSync(@event.PaymentTransactionId, logger);
        }

        /// <summary>
        /// Marks the payment settled and completed and clears its current step. Unlike
        /// CompletePaymentAsync, it leaves LastUpdatedTimestamp as it is and posts no long-poll
        /// result.
        /// </summary>
        public async Task FinalizeTransactionAsync(PaymentTransaction transaction)
        {
            transaction.IsSettled = true;
            transaction.PaymentStatusId = (int)PaymentStatus.Completed;
            transaction.CurrentPaymentTransactionStepId = null;
            await paymentsDb.SaveChangesAsync();
            await RequireSyncAsync(transaction);
        }

        /// <summary>
        /// Marks the payment cancelled, ends its current step and wakes any long poll on it.
        /// </summary>
        public virtual async Task CancelPaymentAsync(PaymentTransaction payment)
        {
            payment.PaymentStatusId = (int)PaymentStatus.Cancelled;
            payment.CurrentPaymentTransactionStepId = null;
            payment.LastUpdatedTimestamp = DateTime.UtcNow;
            await paymentsDb.SaveChangesAsync();
            paymentLongPollManager.SetResult(payment.Id, PaymentStatus.Cancelled);
            await RequireSyncAsync(payment);
        }

        /// <summary>
        /// Marks the payment reversed and not settled, and wakes any long poll on it.
        /// </summary>
        public virtual async Task ReversePaymentAsync(PaymentTransaction payment)
        {
            // A reversed payment is also marked as not settled, which undoes the IsSettled flag
            // that FinalizeTransactionAsync sets.
            payment.IsSettled = false;
            payment.PaymentStatusId = (int)PaymentStatus.Reversed;
            payment.CurrentPaymentTransactionStepId = null;
            payment.LastUpdatedTimestamp = DateTime.UtcNow;
            await paymentsDb.SaveChangesAsync();
            paymentLongPollManager.SetResult(payment.Id, PaymentStatus.Reversed);
            await RequireSyncAsync(payment);
        }

        /// <summary>
        /// Builds the status returned to callers from the database copy of the payment. NextStep is
        /// the configured step number of the step currently saved on the payment. It is null when
        /// no step is current, for example after complete, fail or cancel cleared it, or when the
        /// step id matches no configured workflow step.
        /// </summary>
        public async Task<PaymentStepStatus> GetPaymentStepStatusAsync(PaymentTransaction payment)
        {
            // The reload replaces the tracked payment's values with the saved row, so any change
            // not yet saved is dropped from the result.
            await paymentsDb.Entry(payment).ReloadAsync();
            int? nextStep = null;
            if (payment.CurrentPaymentTransactionStepId != null)
            {
                var currentPaymentTransactionStep = await paymentsDb.PaymentTransactionSteps.FindAsync(payment.CurrentPaymentTransactionStepId);
                if (currentPaymentTransactionStep != null)
                {
                    var paymentConfiguration = await settingsDb.GetPaymentConfigurationAsync(Method);
                    nextStep =
                        paymentConfiguration.WorkflowSteps.Values.FirstOrDefault(x => x.Id == currentPaymentTransactionStep.PaymentMethodStepId)
                        ?.StepNumber;
                }
            }
            PaymentStepStatus status = new()
            {
                PaymentStatus = RemapPaymentStatus((PaymentStatus)payment.PaymentStatusId),
                AmountRequested = payment.AmountRequested,
                AmountReceived = payment.AmountReceived,
                FailureReason = payment.FailureReason,
                DiscountReceived = payment.DiscountApplied,
                GratuityIncludedInAmountReceived = payment.GratuityIncludedInAmountReceived,
                NextStep = nextStep,
                Events = (await paymentsDb.PaymentTransactionEvents.Where(x => x.PaymentTransactionId == payment.Id).Select(x => new PaymentEvent
                {
                    EventId = (ulong)x.Id,
                    PayerDetails = x.PayerDetails,
                    AmountReceived = x.AmountReceived ?? 0,
                    GratuityIncludedInAmountReceived = x.GratuityIncludedInAmountReceived ?? 0,
                    PaymentMethodTransactionReference = x.PaymentMethodTransactionReference,
                    FailureReason = x.FailureReason
                }).ToListAsync()).AsReadOnly()
            };
            // The receipt hook runs after the status is built, so subclasses can read the amounts
            // and events it already holds.
            status.ReceiptData = await AddReceiptData(payment, status);
            return status;
        }

        protected virtual Task<IEnumerable<ReceiptData>> AddReceiptData(PaymentTransaction payment, PaymentStepStatus status)
        {
            return Task.FromResult(Array.Empty<ReceiptData>().AsEnumerable());
        }

        /// <summary>
        /// Hook that lets a subclass report a different status than the stored one. The default
        /// returns the status unchanged.
        /// </summary>
        protected virtual PaymentStatus RemapPaymentStatus(PaymentStatus paymentStatus)
        {
            return paymentStatus;
        }

        /// <summary>
        /// Looks up a setting from the most specific level down: till (only when tillId is given),
        /// then store, then brand, otherwise null. Example: if "X" is set for the store and the
        /// brand but not for till 3, GetSettingAsync("X", 3) returns the store value.
        /// </summary>
        protected async Task<String> GetSettingAsync(String setting, int? tillId = null)
        {
            InStorePaymentConfiguration paymentSettings = await settingsDb.GetPaymentConfigurationAsync(Method);
            if (tillId.HasValue)
            {
                if (paymentSettings.TillConfiguration.ContainsKey((int)tillId))
                {
                    var tillConfiguration = paymentSettings.TillConfiguration[(int)tillId];
                    if (tillConfiguration.ContainsKey(setting))
                    {
                        return tillConfiguration[setting];
                    }
                }
            }
            if (paymentSettings.StoreConfiguration.ContainsKey(setting))
            {
                return paymentSettings.StoreConfiguration[setting];
            }
            if (paymentSettings.BrandConfiguration.ContainsKey(setting))
            {
                return paymentSettings.BrandConfiguration[setting];
            }
            return null;
        }

        /// <summary>
        /// Checks run in this order: the payment exists in the store, it is not in a terminal
        /// state, and the request is for the payment's current step. Only then is the input
        /// recorded and the step's outcome saved. Required fields are checked after that save, and
        /// the subclass step handler runs last.
        /// </summary>
        public async Task<PaymentStepStatus> HandlePaymentStepAsync(string storeId, int paymentId, WorkflowStep workflowStep, AddPaymentStepRequest request)
        {
            var payment = await paymentsDb.PaymentTransactions.FindAsync(paymentId);
            // A missing payment makes the left side null, which differs from the upper-cased store
            // id, so an unknown id also gets 404. Store ids are compared without regard to case.
            if (payment?.StoreId.ToUpper() != storeId.ToUpper())
            {
                throw new ApiException(HttpStatusCode.NotFound, "Payment not found");
            }
            if (payment.PaymentStatusId is ((int)PaymentStatus.Completed) or ((int)PaymentStatus.Cancelled) or ((int)PaymentStatus.Failed) or ((int)PaymentStatus.Reversed))
            {
                throw new ApiException(HttpStatusCode.BadRequest, $"Payment {payment.PaymentTransactionReference} is currently in state {(PaymentStatus)payment.PaymentStatusId} and cannot be modified");
            }
            InStorePaymentConfiguration paymentSettings = await settingsDb.GetPaymentConfigurationAsync(Method);
            PaymentTransactionStep? currentStep = await paymentsDb.PaymentTransactionSteps.FindAsync(payment.CurrentPaymentTransactionStepId);
            // The step configuration is matched through the id of the saved step. If the
            // configuration no longer contains that step, the response is a 500 and not a client
            // error.
            WorkflowStep currentPaymentMethodStep = paymentSettings.WorkflowSteps.Values.FirstOrDefault(x => x.Id == currentStep!.PaymentMethodStepId) ?? throw new ApiException(HttpStatusCode.InternalServerError, "Unknown payment step");
            if (currentPaymentMethodStep.StepNumber != workflowStep.StepNumber)
            {
                throw new ApiException(HttpStatusCode.BadRequest, $"Payment {payment.PaymentTransactionReference} is currently in step {currentPaymentMethodStep.StepNumber} but received a request for step {workflowStep.StepNumber}");
            }
            // The whole request is saved as JSON on the step, in addition to the rows for
            // individual fields.
            currentStep.InputData = JsonSerializer.Serialize(request);
            foreach (var field in request.Fields)
            {
                // Field names are matched without regard to case. Request fields with no matching
                // workflow field are kept only in InputData.
                var workflowField = workflowStep.InputFields.FirstOrDefault(x => x.FieldName.ToUpper() == field.Key.ToUpper());
                if (workflowField != null)
                {
                    await paymentsDb.AddAsync(new PaymentTransactionStepInputField()
                    {
                        PaymentTransactionStepId = currentStep.Id,
                        PaymentMethodStepInputFieldId = workflowField.Id,
                        Value = field.Value
                    });
                    if (workflowField.InputFieldType.In(InputFieldType.PaymentAmount, InputFieldType.UnpromptedOutstandingAmount))
                    {
                        // The amount is parsed with the invariant culture, so "12.50" reads as
                        // 12.50 whatever the server locale. Zero or a negative amount fails the
                        // payment at once. FailPaymentAsync's save also writes the input rows and
                        // the InputData added so far.
                        payment.AmountRequested = Convert.ToDecimal(field.Value, CultureInfo.InvariantCulture);
                        if (payment.AmountRequested <= 0M)
                        {
                            return await FailPaymentAsync(payment, $"Invalid amount of {payment.AmountRequested} received");
                        }
                    }
                }
            }
            currentStep.FailureReason = request.FailureReason;
            // A null or empty FailureReason counts as success.
            currentStep.CompletedSuccessfully = string.IsNullOrEmpty(request.FailureReason);
            payment.LastUpdatedTimestamp = DateTime.UtcNow;
            if (!currentStep.CompletedSuccessfully)
            {
                payment.PaymentStatusId = (int)PaymentStatus.Failed;
            }
            else if (payment.PaymentStatusId == (int)PaymentStatus.Created)
            {
                // The first successful step moves a newly created payment to Pending. Later steps
                // leave the status unchanged.
                payment.PaymentStatusId = (int)PaymentStatus.Pending;
            }
            // The step outcome is saved before the failure handling below runs, so the step's own
            // failure reason is kept even when the payment fails.
            await paymentsDb.SaveChangesAsync();
            await RequireSyncAsync(payment);
            if (!currentStep.CompletedSuccessfully)
            {
                return await FailPaymentAsync(payment, request.FailureReason);
            }
            // A required field is missing when no request key matches its name, ignoring case.
            // This is checked only after the step has been saved as successful.
            var missingField = workflowStep.InputFields.FirstOrDefault(x => x.IsRequired && !request.Fields.Keys.Any(f => f.ToUpper() == x.FieldName.ToUpper()));
            if (missingField != null)
            {
                return await FailPaymentAsync(payment, "The required field " + missingField.FieldName + " was not provided");
            }
            // The step number from the database is passed on. The check above has shown it equals
            // workflowStep.StepNumber.
            return await OnHandlePaymentStepAsync(payment, currentPaymentMethodStep.StepNumber, currentStep, workflowStep, request, storeId);
        }

        /// <summary>
        /// A payment with no current step, such as one that is already completed, failed or
        /// cancelled, gets its status at once without waiting. Otherwise the subclass poll hook
        /// receives the configured step, which is null if the configuration has no entry for it.
        /// </summary>
        public async Task<PaymentStepStatus> QueryPaymentStatusAsync(String storeId, PaymentTransaction? payment, int? timeout)
        {
            if (payment == null)
            {
                throw new ApiException(HttpStatusCode.NotFound);
            }
            var currentStep = await paymentsDb.PaymentTransactionSteps.FindAsync(payment.CurrentPaymentTransactionStepId);
            if (currentStep == null)
            {
                return await GetPaymentStepStatusAsync(payment);
            }
            var paymentConfiguration = await settingsDb.GetPaymentConfigurationAsync(Method);
            var workflowStep = paymentConfiguration.WorkflowSteps.Values.FirstOrDefault(x => x.Id == currentStep.PaymentMethodStepId);
            return await OnQueryPaymentStatusAsync(payment, currentStep, workflowStep, timeout, storeId);
        }

        /// <summary>
        /// Poll the status of the payment for the long poll process
        /// </summary>
        protected virtual async Task<PaymentStepStatus> OnQueryPaymentStatusAsync(PaymentTransaction payment, PaymentTransactionStep currentStep, WorkflowStep workflowStep, int? timeout, string storeId)
        {
            // The switch has only a default branch, so every status goes through the long poll
            // unless a subclass overrides this method.
            switch ((PaymentStatus)payment.PaymentStatusId)
            {
                default:
                    {
                        // When no timeout is given, 15000 is passed to Poll.
                        var pollResult = await paymentLongPollManager.Poll(payment.Id, timeout ?? 15000);
                        if (pollResult.ResultAvailable)
                        {
                            // The result is cleared once it has been received.
                            paymentLongPollManager.ClearResult(payment.Id);
                        }
                        break;
                    }
            }
            // The reload picks up changes that other requests saved while this one was waiting.
            await paymentsDb.Entry(payment).ReloadAsync();
            return await GetPaymentStepStatusAsync(payment);
        }

        /// <summary>
        /// Marked payment event as complete
        /// </summary>
        /// <param name="payment"></param>
        private async Task<PaymentStepStatus> CompletePaymentAsync(PaymentTransaction payment)
        {
            // Completion does not set IsSettled. That flag is set only by
            // FinalizeTransactionAsync.
            payment.PaymentStatusId = (int)PaymentStatus.Completed;
            payment.CurrentPaymentTransactionStepId = null;
            payment.LastUpdatedTimestamp = DateTime.UtcNow;
            await paymentsDb.SaveChangesAsync();
            paymentLongPollManager.SetResult(payment.Id, PaymentStatus.Completed);
            payment.CurrentPaymentTransactionStepId = null;
            // The status is built before the sync call, so the caller receives the result that the
            // reload in GetPaymentStepStatusAsync reads back.
            var status = await GetPaymentStepStatusAsync(payment);
            await RequireSyncAsync(payment);
            return status;
        }

        /// <summary>
        /// Mark the payment event as failed 
        /// </summary>
        /// <param name="payment"></param>
        /// <param name="failureReason"></param>
        private async Task<PaymentStepStatus> FailPaymentAsync(PaymentTransaction payment, string failureReason)
        {
            payment.PaymentStatusId = (int)PaymentStatus.Failed;
            payment.CurrentPaymentTransactionStepId = null;
            // A failed payment reports zero received, whatever earlier events added up to.
            payment.AmountReceived = 0;
            payment.FailureReason = failureReason;
            payment.LastUpdatedTimestamp = DateTime.UtcNow;
            await paymentsDb.SaveChangesAsync();
            paymentLongPollManager.SetResult(payment.Id, PaymentStatus.Failed);
            payment.CurrentPaymentTransactionStepId = null;
            var status = await GetPaymentStepStatusAsync(payment);
            await RequireSyncAsync(payment);
            return status;
        }

        /// <summary>
        /// Adds a successful event to the payment's running total and completes the payment once
        /// the total reaches the amount requested. Example: with 20 requested and nothing received,
        /// an event of 12 leaves the payment open with 12. A second event of 8 brings the total to
        /// 20, and 20 &gt;= 20 completes it.
        /// </summary>
        internal virtual async Task<PaymentStepStatus> RecordSuccessfulPaymentEventAsync(PaymentTransaction payment, decimal? amountReceived, decimal? gratuityIncludedInAmountReceived, string externalReference, string payerDetails, string extraData)
        {
            if (!string.IsNullOrEmpty(externalReference))
            {
                // An event counts as a duplicate if it has the same provider reference on the same
                // payment within the last 24 hours. An empty reference skips this check, so every
                // event without a reference is recorded.
                var threshold = DateTime.UtcNow.AddDays(-1);
                var existingEvent = await paymentsDb.PaymentTransactionEvents.FirstOrDefaultAsync(x => x.PaymentTransactionId == payment.Id && x.PaymentMethodTransactionReference == externalReference && x.Timestamp > threshold);
                if (existingEvent != null)
                {
                    logger.LogWarning(
                        "Received payment event with pre-existing reference {externalReference} for payment id {paymentId} with extra data {extraData} at store id {storeId}. The event will be ignored as it is assumed to be a duplicate.",
                        externalReference, payment.Id, extraData, payment.StoreId);
                    return await GetPaymentStepStatusAsync(payment);
                }
            }
            PaymentTransactionEvent paymentEvent = new()
            {
                PaymentTransactionId = payment.Id,
                Timestamp = DateTime.UtcNow,
                AmountReceived = amountReceived,
                GratuityIncludedInAmountReceived = gratuityIncludedInAmountReceived,
                PaymentMethodTransactionReference = externalReference,
                PayerDetails = payerDetails,
                ExtraData = extraData
            };
            await paymentsDb.PaymentTransactionEvents.AddAsync(paymentEvent);
            payment.AmountReceived = payment.AmountReceived == null ? amountReceived : (payment.AmountReceived + amountReceived);
            // Gratuity is added only when it is positive. A null or zero gratuity leaves the
            // stored total unchanged.
            if (gratuityIncludedInAmountReceived is > 0)
            {
                payment.GratuityIncludedInAmountReceived = payment.GratuityIncludedInAmountReceived == null ? gratuityIncludedInAmountReceived : (payment.GratuityIncludedInAmountReceived + gratuityIncludedInAmountReceived);
            }
            payment.LastUpdatedTimestamp = DateTime.UtcNow;
            await paymentsDb.SaveChangesAsync();
            await RequireSyncAsync(payment);
            // While AmountReceived is null the comparison is false, so the payment stays open.
            if (payment.AmountReceived >= payment.AmountRequested)
            {
                return await CompletePaymentAsync(payment);
            }

            return await GetPaymentStepStatusAsync(payment);
        }

        /// <summary>
        /// This shorter overload stores the receipt data as the event's ExtraData, with no gratuity
        /// and no payer details.
        /// </summary>
        internal Task<PaymentStepStatus> RecordSuccessfulPaymentEventAsync(PaymentTransaction payment, decimal? amountProcessed, string providerPaymentReference, string receiptData)
        {
            return RecordSuccessfulPaymentEventAsync(payment, amountProcessed, null, providerPaymentReference, null, receiptData);
        }

        /// <summary>
        /// Records a failed attempt without changing the amounts. When completePayment is false the
        /// payment keeps its status and current step, so another attempt can follow.
        /// </summary>
        internal virtual async Task<PaymentStepStatus> RecordUnsuccessfulPaymentEventAsync(PaymentTransaction payment, string externalReference, string payerDetails, string extraData, string failureReason, bool completePayment)
        {
            PaymentTransactionEvent paymentEvent = new()
            {
                PaymentTransactionId = payment.Id,
                Timestamp = DateTime.UtcNow,
                AmountReceived = null,
                PaymentMethodTransactionReference = externalReference,
                PayerDetails = payerDetails,
                ExtraData = extraData,
                FailureReason = failureReason
            };
            await paymentsDb.PaymentTransactionEvents.AddAsync(paymentEvent);
            await paymentsDb.SaveChangesAsync();
            await RequireSyncAsync(payment);
            if (completePayment)
            {
                return await FailPaymentAsync(payment, failureReason);
            }

            return await GetPaymentStepStatusAsync(payment);
        }

        /// <summary>
        /// The arguments are mapped to the full overload: receiptData becomes ExtraData, payer
        /// details are null, and isFatal decides whether the whole payment fails.
        /// </summary>
        internal Task<PaymentStepStatus> RecordUnsuccessfulPaymentEventAsync(PaymentTransaction payment, string providerPaymentReference, string receiptData, string errorReason, bool isFatal)
        {
            return RecordUnsuccessfulPaymentEventAsync(payment, providerPaymentReference, null, receiptData, errorReason, isFatal);
        }

        /// <summary>
        /// Masks a value for display. Values under 9 characters are fully starred, for example
        /// "12345" becomes "*****". Values of 11 or more characters keep the first 6 and last 4,
        /// for example 12 characters become 6 shown, 2 stars and 4 shown. Empty or whitespace input
        /// gives "".
        /// </summary>
        protected string Mask(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return "";
            }

            // The number of stars equals the length of the input.
            if (str.Length < 9)
            {
                return new String('*', str.ToCharArray().Select(x => '*').ToArray().Length);
            }

            // Values of 9 or 10 characters keep the first 4 and last 4. Example: 10 characters
            // become 4 shown, 2 stars and 4 shown.
            if (str.Length < 11)
            {
                return str[..4] + new string('*', new char[str.Length - 8].Select(x => '*').ToArray().Length) + str[(str.Length - 4)..];
            }
            else
            {
                return str[..6] + new string('*', new char[str.Length - 10].Select(x => '*').ToArray().Length) + str[(str.Length - 4)..];
            }
        }

        /// <summary>
        /// Null or empty values are skipped, so no empty response fields are stored.
        /// </summary>
        protected void AddResponseData(ICollection<PaymentTransactionResponseDatum> paymentTransactionResponseData, string fieldName, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                paymentTransactionResponseData.Add(new PaymentTransactionResponseDatum
                {
                    FieldName = fieldName,
                    Value = value
                });
            }
        }

        /// <summary>
        /// With requireBoth a row is added only when both cells have text. Otherwise one is enough,
        /// so a row may contain a null or empty cell.
        /// </summary>
        protected void AddResponseValue(List<List<string>> table, string field1, string field2, bool requireBoth = false)
        {
            if (requireBoth)
            {
                if (!string.IsNullOrEmpty(field1) && !string.IsNullOrEmpty(field2))
                {
                    table.Add(new List<string>() { field1, field2 });
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(field1) || !string.IsNullOrEmpty(field2))
                {
                    table.Add(new List<string>() { field1, field2 });
                }
            }
        }

        protected string GetResponseValue(List<PaymentTransactionResponseDatum> fields, string fieldName)
        {
            // The field name must match exactly, including case, and the first match wins. A
            // missing field or an empty value both give string.Empty, never null.
            var field = fields.FirstOrDefault(x => x.FieldName == fieldName);
            if (string.IsNullOrEmpty(field?.Value))
            {
                return string.Empty;
            }
            return field.Value;
        }
    }
}
