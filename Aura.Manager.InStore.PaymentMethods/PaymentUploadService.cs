/*
 * Each pass opens a fresh dependency scope and reads the brand id, store id and token settings. If
 * any of them is missing it waits 30 seconds; otherwise it sends the flagged payments one at a
 * time, building each request from five tables. The local sending variable is shared between the
 * loop and the catch block, so a failed pass can flag the payment that was in flight again. Passes
 * are a second apart, or 30 seconds after an error.
 */
using System.Linq;
using Aura.Common;
using Aura.Common.WebService;
using Aura.Manager.InStore.PaymentMethods.PaymentsDb;
using Aura.Manager.InStore.SettingsDb;
using IntegrationInterface.Payments;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using AuraCloudInterface.Payments;

namespace Aura.Manager.InStore.PaymentMethods;

/// <summary>
/// Background loop that uploads every payment flagged SyncRequired, with its steps, step input
/// fields, events and response data, clearing the flag as it sends and setting it again unless the
/// cloud returns a payment id.
/// </summary>
public class PaymentUploadService : BackgroundService
{
    /// <summary>
    /// Used only for the start and stop messages; work inside a pass logs through the logger
    /// resolved from that pass's scope.
    /// </summary>
    private readonly ILogger<PaymentUploadService> _logger;
    private readonly IConfiguration config;
    private readonly IHttpContextAccessor http;
    private readonly IServiceScopeFactory scopeFactory;

    public PaymentUploadService(
        ILogger<PaymentUploadService> logger,
        IConfiguration config,
        IHttpContextAccessor http,
        IServiceScopeFactory scopeFactory)
    {
        _logger = logger;
        this.config = config;
        this.http = http;
        this.scopeFactory = scopeFactory;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        _logger.LogDebug("Payment upload service starting");
        while (!stoppingToken.IsCancellationRequested)
        {
            // The scope, and the SettingsContext and PaymentsContext taken from it, are disposed
            // at the end of each loop iteration, so nothing tracked by one pass carries into the
            // next.
            using var scope = scopeFactory.CreateScope();
            var serviceProvider = scope.ServiceProvider;
            
            var settingsDb = serviceProvider.GetRequiredService<SettingsContext>();
            string brandId = await settingsDb.GetSettingAsync("PrimaryBrandId");
            string storeId = await settingsDb.GetSettingAsync("PrimaryStoreId");
            string authToken = await settingsDb.GetSettingAsync("Token");
            // If any of the three settings is null or empty, no payments are read; the loop sleeps
            // 30 seconds and checks the settings again.
            if(string.IsNullOrEmpty(brandId) || string.IsNullOrEmpty(storeId) || string.IsNullOrEmpty(authToken))
            {
                await Task.Delay(30000, stoppingToken);
                continue;
            }
            
            var logger = serviceProvider.GetRequiredService<ILogger<PaymentUploadService>>();
            var paymentsDb = serviceProvider.GetRequiredService<PaymentsContext>();

            // Holds the payment being sent between clearing its flag and finishing its post, so
            // the catch block knows which row to flag again.
            PaymentTransaction sending = null;
            try
            {
                // The list is read once per pass, so a payment flagged after this query waits for
                // the next pass.
                var unsyncedPayments = await paymentsDb.PaymentTransactions.Where(x => x.SyncRequired).ToListAsync();
                foreach (var payment in unsyncedPayments)
                {
                    // The flag is cleared before the payment is read again and sent, so a change
                    // saved while it is on its way sets the flag again for the next pass.
                    sending = payment;
                    await paymentsDb.Database.ExecuteSqlInterpolatedAsync($"UPDATE PaymentTransaction SET SyncRequired = 0 WHERE Id = {payment.Id}");
                    // The raw UPDATE bypasses the change tracker, so the tracked entity would
                    // still show the values from the list query; reloading picks up the row as
                    // stored now, including anything saved since.
                    await paymentsDb.Entry(payment).ReloadAsync();
                    var events = await paymentsDb.PaymentTransactionEvents
                        .Where(x => x.PaymentTransactionId == payment.Id).ToListAsync();
                    var steps = await paymentsDb.PaymentTransactionSteps
                        .Where(x => x.PaymentTransactionId == payment.Id).ToListAsync();
                    // ToDictionary throws if one payment has two rows with the same FieldName;
                    // that exception goes to the catch block, which flags the payment again and
                    // pauses 30 seconds.
                    var responseData = await paymentsDb.PaymentTransactionResponseData
                        .Where(x => x.PaymentTransactionId == payment.Id).ToListAsync();
                    // StoreId is not copied into the request; the store is identified only by the
                    // settings value in the URL path.
                    var request = new SyncPaymentTransactionRequest
                    {
                        LocalId = payment.Id,
                        LoginName = payment.LoginName,
                        OrderNumber = payment.OrderNumber,
                        PaymentMethod = (PaymentMethod)payment.PaymentMethodId,
                        AmountRequested = payment.AmountRequested,
                        StartTimestamp = payment.StartTimestamp,
                        PaymentTransactionReference = payment.PaymentTransactionReference,
                        PaymentStatus = (PaymentStatus)payment.PaymentStatusId,
                        CurrentPaymentTransactionStepId = payment.CurrentPaymentTransactionStepId,
                        AmountReceived = payment.AmountReceived,
                        LastUpdatedTimestamp = payment.LastUpdatedTimestamp,
                        PaymentMethodTransactionReference = payment.PaymentMethodTransactionReference,
                        ExtraData = payment.ExtraData,
                        RequestReference = payment.RequestReference,
                        FailureReason = payment.FailureReason,
                        VirtualDeviceId = payment.VirtualDeviceId,
                        DeviceInvoiceNumber = payment.DeviceInvoiceNumber,
                        IsSettled = payment.IsSettled,
                        DiscountId = payment.DiscountId,
                        DiscountApplied = payment.DiscountApplied,
                        DeviceSerial = payment.DeviceSerial,
                        LocalTransactionId = payment.LocalTransactionId,
                        GratuityIncludedInAmountReceived = payment.GratuityIncludedInAmountReceived,
                        SerializedBasket = payment.SerializedBasket,
                        ResponseData = responseData.ToDictionary(x => x.FieldName, x => x.Value),
                        Events = events.Select(x => new SyncPaymentTransactionEvent
                        {
                            Timestamp = x.Timestamp,
                            AmountReceived = x.AmountReceived,
                            GratuityIncludedInAmountReceived = x.GratuityIncludedInAmountReceived,
                            PaymentMethodTransactionReference = x.PaymentMethodTransactionReference,
                            ExtraData = x.ExtraData,
                            FailureReason = x.FailureReason,
                            PayerDetails = x.PayerDetails
                        }).ToList()
                    };
                    // Input fields are queried once per step and keyed by
                    // PaymentMethodStepInputFieldId. If two rows share field id 7 with values "a"
                    // then "b", the step sends 7 = "b", because the indexer overwrites earlier
                    // entries.
                    foreach (var step in steps)
                    {
                        var syncStep = new SyncInputStep
                        {
                            PaymentMethodStepId = step.PaymentMethodStepId,
                            InputData = step.InputData,
                            OutputData = step.OutputData,
                            AdditionalDetails = step.AdditionalDetails,
                            CompletedSuccessfully = step.CompletedSuccessfully,
                            FailureReason = step.FailureReason,
                        };
                        var inputFields = await paymentsDb.PaymentTransactionStepInputFields
                            .Where(x => x.PaymentTransactionStepId == step.Id)
                            .ToListAsync();
                        foreach (var field in inputFields)
                        {
                            syncStep.FieldInputData[field.PaymentMethodStepInputFieldId] = field.Value;
                        }
                        request.InputSteps.Add(syncStep);
                    }
                    // A client is built for each payment from the BaseUrl configuration value, and
                    // it posts to the brand and store read from settings at the start of the pass.
                    var webServiceClient = new WebApiClient(config["BaseUrl"], logger, http); 
                    var result = await webServiceClient.PostAsync<SyncPaymentTransactionRequest, SyncPaymentTransactionResponse>(
                        $"payments/brands/{brandId}/stores/{storeId}/instore/sync", request, authToken);
                    // Only a positive PaymentId counts as accepted; otherwise the flag is set again
                    // and the payment is sent again on the next pass.
                    if (result.PaymentId <= 0)
                    {
                        await paymentsDb.RequireSync(payment.Id, logger);
                    }
                    // Cleared once the post and any re-flag are done, so a later failure does not
                    // flag a payment whose send already finished.
                    sending = null;
                }
            }
            catch (Exception e)
            {
                logger.LogError(e, "Error on payment upload loop at store id {storeId}, waiting 30s before resuming", storeId);
                if (sending != null)
                {
                    await paymentsDb.RequireSync(sending.Id, logger);
                }
                await Task.Delay(30000, stoppingToken);
            }
            // Runs even when nothing was flagged, so the table is checked about once a second.
            await Task.Delay(1000, stoppingToken);
        }
        _logger.LogDebug("Payment upload service stopped");
    }
}
