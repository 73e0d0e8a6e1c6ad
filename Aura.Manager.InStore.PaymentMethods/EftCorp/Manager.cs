using Aura.Common;
using Aura.Manager.InStore.PaymentMethods;
using Aura.Manager.InStore.PaymentMethods.EftCorp;
using Aura.Manager.InStore.PaymentMethods.PaymentsDb;
using Aura.Manager.InStore.SettingsDb;
using AuraCloudInterface.Payments;
using IntegrationInterface.Payments;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Net;
using System.Text.Json;

namespace Aura.Manager.Instore.PaymentMethods.EftCorp
{
    /// <summary>
    /// This class integrates with the EftCorp eSocket.POS pinpad software (https://eft.co.za/electronic-top-up-solutions/esocketpos-software/).
    /// It communicates with the eSocket.POS software via TCP/IP.
    /// </summary>
    internal class Manager : BasePaymentMethod
    {
        public Manager(ILogger<PaymentMethodFactory> logger,
                       SettingsContext settingsDb,
                       PaymentsContext paymentsDb,
                       PaymentLongPollManager paymentLongPollManager,
                       IHttpContextAccessor http,
                       IServiceScopeFactory serviceScopeFactory)
            : base(logger, settingsDb, paymentsDb, paymentLongPollManager, http)
        {
            this.serviceScopeFactory = serviceScopeFactory;
        }

        /// <summary>
        /// Gets the type of the payment method.
        /// </summary>
        public override IntegrationInterface.Payments.PaymentMethod Method => IntegrationInterface.Payments.PaymentMethod.EftCorp;

        /// <summary>
        /// Can be used to initialize the payment method.
        /// </summary>
        /// <returns></returns>
        public override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            // The semaphore and the client maps are static, so all instances share one set of
            // connections; the lock keeps two initializations from rebuilding them at once.
            await semaphore.WaitAsync();
            try
            {
                var settings = await settingsDb.GetPaymentConfigurationAsync(Method);
                // Only tills whose configuration has a TerminalId key are considered; a missing
                // configuration yields no tills, leaving the maps empty.
                IEnumerable<int> tills = settings?.TillConfiguration?.Where(x => x.Value.ContainsKey("TerminalId"))?.Select(x => x.Key) ?? Enumerable.Empty<int>();

                // Get the default server address and port from the settings.
                string? serverAddress = await GetSettingAsync("ServerAddress");
                string? serverPort = await GetSettingAsync("ServerPort");
                // Port 23001 is used when neither the till nor the store sets ServerPort.
                string defaultServerPort = serverPort ?? "23001";

                // Update the serverAddressesByTill dictionary with the server addresses and port numbers for each till.
                serverAddressesByTill.Clear();
                foreach (int till in tills)
                {
                    string? terminalId = await GetSettingAsync("TerminalId", till);
                    if (string.IsNullOrEmpty(terminalId))
                    {
                        continue;
                    }

                    terminalIdsByTill[till] = terminalId;

                    // A till-level address or port overrides the store-level one. A till without
                    // any address is left out of serverAddressesByTill and cannot take payments.
                    string? tillServerAddress = await GetSettingAsync("ServerAddress", till) ?? serverAddress;
                    string? tillServerPort = await GetSettingAsync("ServerPort", till) ?? defaultServerPort;
                    if (!string.IsNullOrEmpty(tillServerAddress))
                    {
                        serverAddressesByTill[till] = $"{tillServerAddress}:{tillServerPort}";
                    }
                }

                // Create a new eSocketPOSClient for each unique server address and port number.
                var distinctAddresses = serverAddressesByTill.Values.Distinct().ToList();
                foreach (var address in distinctAddresses)
                {
                    // A live client is reused so re-initialising does not drop its connection or
                    // its terminal initialization state; a disconnected or missing one is
                    // replaced.
                    if (clientsByServerAddress.TryGetValue(address, out var client) && client.Connected)
                        continue;

                    client = new eSocketPOSClient(logger, address);
                    clientsByServerAddress[address] = client;
                    // Handlers are attached before connecting so no message or error from the new
                    // connection is missed.
                    client.OnMessageReceived += OnMessageReceived;
                    client.OnError += OnSocketError;
                    await client.ConnectAsync();
                }

                // Register terminal IDs for initialization tracking
                foreach (var till in serverAddressesByTill.Keys)
                {
                    // Every till sharing a server registers its terminal id on that one client,
                    // which then tracks whether each terminal has been initialized.
                    if (clientsByServerAddress.TryGetValue(serverAddressesByTill[till], out var client) &&
                        terminalIdsByTill.TryGetValue(till, out var terminalId) &&
                        !string.IsNullOrEmpty(terminalId))
                    {
                        client.RegisterTerminalId(terminalId);
                    }
                }
            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// Handles a message received from the eSocket.POS software.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private async Task OnMessageReceived(eSocketPOSClient client, Interface message)
        {
            // Card number and track data are masked before anything is logged, serialized or
            // stored, so the log, step output, ExtraData, response rows and receipt data never hold
            // the full values.
            if (message.Transaction is not null)
            {
                message.Transaction.CardNumber = Mask(message.Transaction.CardNumber);
                message.Transaction.Track2 = Mask(message.Transaction.Track2);
            }

            logger.LogDebug("EFTCorp integration at store {storeId} received response from eSocketPOS: {@response}", storeId, message);

            // Dispatch each part of the message to its handler.
            if (message.Admin is not null)
                await OnAdminResponse(client, message.Admin);

            if (message.Error is not null)
                await OnErrorResponse(client, message.Error);

            if (message.Event is not null)
                await OnEventResponse(client, message.Event);

            if (message.Transaction is not null)
                await OnTransactionResponse(client, message.Transaction);
        }

        /// <summary>
        /// Handles a transaction response and updates the PaymentTransaction.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private async Task OnTransactionResponse(eSocketPOSClient client, InterfaceTransaction transaction)
        {
            // A fresh scope is used because this handler runs on the socket client's callback,
            // outside the request that created the injected contexts. The created contexts replace
            // the shared paymentsDb and settingsDb fields for every later use on this instance.
            UseNewScope();

            // The pinpad transaction id is the payment id offset by 100000; subtracting it
            // recovers the PaymentTransaction key, e.g. "100042" maps to 42. Ids below 100000 are
            // used as they stand. Convert.ToInt32 throws on a non-numeric id.
            int paymentId = Convert.ToInt32(transaction.TransactionId) - 100000;
            if (paymentId < 0)
                paymentId += 100000;  // Wrap around so we fit within a signed int.

            var paymentTransaction = await paymentsDb.PaymentTransactions.FindAsync(paymentId);
            if (paymentTransaction is null)
            {
                logger.LogWarning("Payment transaction at store id {storeId} with ID {transactionId} not found for eSocketPOS transaction response {@transaction}", storeId, transaction.TransactionId, transaction);
                return;
            }

            var currentStep = await paymentsDb.PaymentTransactionSteps.FindAsync(paymentTransaction.CurrentPaymentTransactionStepId);
            currentStep!.OutputData = JsonSerializer.Serialize(transaction);
            paymentTransaction.PaymentMethodTransactionReference = transaction.RetrievalRefNr;
            paymentTransaction.ExtraData = currentStep.OutputData;

            var data = new List<PaymentTransactionResponseDatum>();
            AddResponseData(data, nameof(transaction.TerminalId), transaction.TerminalId);
            AddResponseData(data, nameof(transaction.MerchantId), transaction.MerchantId);
            AddResponseData(data, nameof(transaction.CardProductName), transaction.CardProductName);
            AddResponseData(data, nameof(transaction.CardNumber), transaction.CardNumber);
            if (!string.IsNullOrEmpty(transaction.EmvApplicationLabel))
                AddResponseData(data, nameof(transaction.EmvApplicationLabel), transaction.EmvApplicationLabel);
            AddResponseData(data, "RetrievalReferenceNumber", transaction.RetrievalRefNr);
            AddResponseData(data, nameof(transaction.EmvApplicationIdentifier), transaction.EmvApplicationIdentifier);
            AddResponseData(data, "TerminalVerificationResult", transaction.EmvTerminalVerificationResult);
            AddResponseData(data, "TransactionStatusInformation", transaction.EmvTransactionStatusInformation);
            AddResponseData(data, nameof(transaction.EmvCryptogram), transaction.EmvCryptogram);
            // Entry mode "05" is shown as Chip and "07" as contactless chip; every other value,
            // including empty, is shown as Magnetic Stripe.
            AddResponseData(data, nameof(transaction.PanEntryMode), transaction.PanEntryMode == "05" ? "Chip" : transaction.PanEntryMode == "07" ? "Chip (Contactless Read)" : "Magnetic Stripe");
            AddResponseData(data, "OrderNumber", paymentTransaction.DeviceInvoiceNumber);
            AddResponseData(data, nameof(transaction.Type), transaction.Type);
            AddResponseData(data, nameof(transaction.ServiceRestrictionCode), transaction.ServiceRestrictionCode);
            AddResponseData(data, nameof(transaction.ActionCode), transaction.ActionCode);
            AddResponseData(data, nameof(transaction.ResponseCode), transaction.ResponseCode);
            AddResponseData(data, nameof(transaction.TransactionId), transaction.TransactionId);

            // Add response data to the payment transaction.
            foreach (var response in data)
            {
                response.PaymentTransactionId = paymentTransaction.Id;
                await paymentsDb.PaymentTransactionResponseData.AddAsync(response);
            }

            // Response rows are saved before the payment event is recorded, so AddReceiptData can
            // read them when the receipt is built.
            await paymentsDb.SaveChangesAsync();

            // Update the payment transaction with the amount received and set it to successful.
            if (transaction.ActionCode == "APPROVE" || transaction.ResponseCode == "00")
            {
                await RecordSuccessfulPaymentEventAsync(
                    payment: paymentTransaction,
                    amountProcessed: transaction.TransactionAmount / 100M,
                    providerPaymentReference: paymentTransaction.PaymentMethodTransactionReference,
                    receiptData: JsonSerializer.Serialize(transaction)
                );
            }
            else
            {
                await RecordUnsuccessfulPaymentEventAsync(
                    payment: paymentTransaction,
                    providerPaymentReference: paymentTransaction.PaymentMethodTransactionReference,
                    receiptData: JsonSerializer.Serialize(transaction),
                    errorReason: $"{transaction.ActionCode} {transaction.ResponseCode} {transaction.MessageReasonCode}",
                    isFatal: true
                );
            }
        }

        /// <summary>
        /// Handles an event response.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="event"></param>
        /// <returns></returns>
        private async Task OnEventResponse(eSocketPOSClient client, InterfaceEvent @event)
        {
            logger.LogDebug("Received payment event at store id {storeId} from eSocketPOS: {@event}", storeId, @event);
        }

        /// <summary>
        /// Handles and error response and updates the PaymentTransaction.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        private async Task OnErrorResponse(eSocketPOSClient client, InterfaceError error)
        {
            logger.LogError("Received error at storeId {storeId} from eSocketPOS: {@error}", storeId, error);

            // Look for our transaction id so we can update the PaymentTransaction.
            if (error.TransactionId > 0 && !string.IsNullOrEmpty(error.TerminalId))
            {
                UseNewScope();

                // Same offset rule as for transaction responses: the error's id minus 100000 gives
                // the PaymentTransaction key, and ids below 100000 are kept unchanged.
                int paymentId = error.TransactionId - 100000;
                if (paymentId < 0)
                    paymentId += 100000;  // Wrap around so we fit within a signed int.

                // Make sure we have a PaymentTransaction with the right ID.
                var paymentTransaction = await paymentsDb.PaymentTransactions.FindAsync(paymentId);
                if (paymentTransaction is null)
                {
                    logger.LogWarning("Payment transaction at store id {storeId} with ID {transactionId} not found for eSocketPOS error response {@error}", storeId, paymentId, error);
                    return;
                }

                // Update the payment transaction with the error data.
                var currentStep = await paymentsDb.PaymentTransactionSteps.FindAsync(paymentTransaction.CurrentPaymentTransactionStepId);
                currentStep!.OutputData = JsonSerializer.Serialize(error);
                // For errors the reference is the recovered payment id, since there is no
                // retrieval reference number.
                paymentTransaction.PaymentMethodTransactionReference = paymentId.ToString();
                paymentTransaction.ExtraData = currentStep.OutputData;
                await paymentsDb.SaveChangesAsync();

                await RecordUnsuccessfulPaymentEventAsync(
                    payment: paymentTransaction,
                    providerPaymentReference: paymentTransaction.PaymentMethodTransactionReference,
                    receiptData: JsonSerializer.Serialize(error),
                    errorReason: error.Description,
                    isFatal: true
                );
            }
        }

        /// <summary>
        /// Handles an admin response from the eSocket.POS software.
        /// </summary>
        /// <param name="client"></param>
        /// <param name="admin"></param>
        /// <returns></returns>
        private async Task OnAdminResponse(eSocketPOSClient client, InterfaceAdmin admin)
        {
            // Only an approved INIT admin response marks a terminal as ready; payment requests are
            // refused until then.
            if (admin.Action.ToUpper() == "INIT" && admin.ActionCode.ToUpper() == "APPROVE")
            {
                client.NotifyTerminalInitialized(admin.TerminalId);
            }
        }

        private void UseNewScope()
        {
            var scope = serviceScopeFactory.CreateScope();
            paymentsDb = scope.ServiceProvider.GetRequiredService<PaymentsContext>();
            settingsDb = scope.ServiceProvider.GetRequiredService<SettingsContext>();
        }

        /// <summary>
        /// Handles a socket error.
        /// </summary>
        /// <param name="client"></param>
        private void OnSocketError(eSocketPOSClient client)
        {
            if (client == null)
                return;

            logger.LogInformation("eSocketPOS client at store id {storeId} disconnected from server {serverAddress}", storeId, client.ServerAddress);
            client.Disconnect();
            // The client is removed and unhooked so the next InitializeAsync creates a fresh
            // connection for this address.
            clientsByServerAddress.TryRemove(client.ServerAddress, out _);
            client.OnError -= OnSocketError;
            client.OnMessageReceived -= OnMessageReceived;
        }

        /// <summary>
        /// This method handles each step of a payment.
        /// </summary>
        /// <param name="payment"></param>
        /// <param name="currentStepNumber"></param>
        /// <param name="currentStep"></param>
        /// <param name="workflowStep"></param>
        /// <param name="request"></param>
        /// <param name="storeId"></param>
        /// <returns></returns>
        /// <exception cref="ApiException"></exception>
        protected override async Task<PaymentStepStatus> OnHandlePaymentStepAsync(PaymentTransaction payment, int currentStepNumber, PaymentTransactionStep currentStep, WorkflowStep workflowStep, AddPaymentStepRequest request, string storeId)
        {
            // We should be starting at step 1.
            if ((currentStepNumber != 1) && (currentStepNumber != 2))
                throw new ApiException(HttpStatusCode.BadRequest, "Unsupported step number");

            // Step 2 does nothing more but get the payment status since we are using the long poll mechanism.
            if (currentStepNumber == 2)
                return await GetPaymentStepStatusAsync(payment);

            // Find the terminal ID to send our integration message to
            if (!terminalIdsByTill.TryGetValue(payment.VirtualDeviceId, out string terminalId))
                throw new ApiException(HttpStatusCode.BadRequest, $"TerminalId not configured for virtual device {payment.VirtualDeviceId}");

            // Checks run in order of terminal id, server address, connected client and initialized
            // terminal, each failing with a BadRequest naming what is missing.
            if (!serverAddressesByTill.TryGetValue(payment.VirtualDeviceId, out string serverAddress))
                throw new ApiException(HttpStatusCode.BadRequest, $"ServerAddress not configured for virtual device {payment.VirtualDeviceId}");

            // Get the connected client for this server.
            if (!clientsByServerAddress.TryGetValue(serverAddress, out var client) || !client.Connected)
                throw new ApiException(HttpStatusCode.BadRequest, "eSocketPOS client not connected for server " + serverAddress);

            // Verify the terminal is initialized before sending transaction
            if (!client.IsTerminalInitialized(terminalId))
                throw new ApiException(HttpStatusCode.BadRequest, $"TerminalId {terminalId} is not initialized on eSocketPOS server {serverAddress}");

            // Add the step
            var settings = await settingsDb.GetPaymentConfigurationAsync(Method);

            // The new step uses configured workflow step 2, so the configuration must define it.
            var newStep = new PaymentTransactionStep
            {
                PaymentTransactionId = payment.Id,
                PreviousPaymentTransactionStepId = currentStep.Id,
                PaymentMethodStepId = settings.WorkflowSteps[2].Id
            };
            await paymentsDb.PaymentTransactionSteps.AddAsync(newStep);
            // The step is saved first so its generated Id exists before it is set as the payment's
            // current step, which the response handlers look up.
            await paymentsDb.SaveChangesAsync();

            // Set the payment current step
            payment.CurrentPaymentTransactionStepId = newStep.Id;
            await paymentsDb.SaveChangesAsync();

            // The request is sent only after the current step is saved, so a fast response finds
            // the right step to update.
            client.RequestTransaction(terminalId, payment.AmountRequested, payment.Id);

            return await GetPaymentStepStatusAsync(payment);
        }

        /// <summary>
        /// Called by the base class to add receipt data. We use this to add more receipt data for EFT payments - if available.
        /// </summary>
        /// <param name="payment"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        protected override async Task<IEnumerable<ReceiptData>> AddReceiptData(PaymentTransaction payment, PaymentStepStatus status)
        {
            // Only add EFT receipt data if our payment is successful.
            if ((status.PaymentStatus == PaymentStatus.Failed) || (status.PaymentStatus == PaymentStatus.Cancelled))
                return await base.AddReceiptData(payment, status);

            // Get our payment settings
            var paymentSettings = await settingsDb.GetPaymentConfigurationAsync(Method);
            if (paymentSettings.ReceiptTemplateIds.Any())
            {
                // Get our EFT payment response data from our database
                var responseData = await paymentsDb.PaymentTransactionResponseData
                                                   .Where(x => x.PaymentTransactionId == payment.Id)
                                                   .ToListAsync();

                // We have the response data from eSOCKET, so lets add some information on the receipt
                var table = new List<List<string>>();
                AddResponseValue(table, "Terminal ID:", GetResponseValue(responseData, nameof(InterfaceTransaction.TerminalId)));
                AddResponseValue(table, "Merchant:", GetResponseValue(responseData, nameof(InterfaceTransaction.MerchantId)));
                AddResponseValue(table, "Card Name:", GetResponseValue(responseData, nameof(InterfaceTransaction.CardProductName)));
                AddResponseValue(table, "Card Number:", GetResponseValue(responseData, nameof(InterfaceTransaction.CardNumber)));
                // The card label is printed only when a response row for it was stored, which
                // happens only when the label was non-empty.
                if (responseData.Any(x => x.FieldName == nameof(InterfaceTransaction.EmvApplicationLabel)))
                    AddResponseValue(table, "Card Type:", GetResponseValue(responseData, nameof(InterfaceTransaction.EmvApplicationLabel)));
                AddResponseValue(table, "Ref:", GetResponseValue(responseData, "RetrievalReferenceNumber"));
                AddResponseValue(table, "AID:", GetResponseValue(responseData, nameof(InterfaceTransaction.EmvApplicationIdentifier)));
                if (responseData.Any(x => x.FieldName == nameof(InterfaceTransaction.EmvApplicationLabel)))
                    AddResponseValue(table, "APL:", GetResponseValue(responseData, nameof(InterfaceTransaction.EmvApplicationLabel)));
                AddResponseValue(table, "TVR:", GetResponseValue(responseData, "TerminalVerificationResult"));
                AddResponseValue(table, "TSI:", GetResponseValue(responseData, "TransactionStatusInformation"));
                AddResponseValue(table, "Trx Cert:", GetResponseValue(responseData, nameof(InterfaceTransaction.EmvCryptogram)));
                AddResponseValue(table, "Entry Mode:", GetResponseValue(responseData, "PanEntryMode"));
                AddResponseValue(table, "Order Number:", GetResponseValue(responseData, "OrderNumber"));
                AddResponseValue(table, "Order Type:", GetResponseValue(responseData, nameof(InterfaceTransaction.Type)));
                // The total comes from the amount recorded on the payment, not from the pinpad
                // response; a missing amount prints 0.00.
                AddResponseValue(table, "Total:", payment.AmountReceived.GetValueOrDefault().ToString("F2"));
                AddResponseValue(table, "* " + GetResponseValue(responseData, nameof(InterfaceTransaction.ActionCode)) + " *", GetResponseValue(responseData, nameof(InterfaceTransaction.ResponseCode)));
                AddResponseValue(table, "Auth ID", GetResponseValue(responseData, nameof(InterfaceTransaction.TransactionId)));
                // Date and time are shown in the server's local time zone.
                AddResponseValue(table, "Time: " + payment.StartTimestamp.ToLocalTime().ToString("dd/MM/yyyy"), payment.StartTimestamp.ToLocalTime().ToString("HH:mm:ss"));

                // Each payment type can print custom receipt info, so return our table for each configured receipt template.
                return paymentSettings.ReceiptTemplateIds.Select(x =>
                {
                    return new ReceiptData
                    {
                        ReceiptId = x.Value,
                        TransactionFields = new List<string> { "StoreName", "StoreAddress" },
                        PaymentParameters = new Dictionary<string, string>(),
                        PaymentTableParameters = new Dictionary<string, IEnumerable<IEnumerable<string>>>
                        {
                            { "EftCorpTransactionData", table }
                        }
                    };
                });
            }

            return await base.AddReceiptData(payment, status);
        }

        private IServiceScopeFactory serviceScopeFactory;
        private static SemaphoreSlim semaphore = new(1, 1);
        private static ConcurrentDictionary<string, eSocketPOSClient> clientsByServerAddress = new();
        private static Dictionary<int, string> serverAddressesByTill = new();
        private static Dictionary<int, string> terminalIdsByTill = new();
    }
}
