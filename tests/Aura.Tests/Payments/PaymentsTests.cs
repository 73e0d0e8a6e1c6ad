/*
 * Runs the payments HTTP routes for store S1 as the POS would, with the StandIn host answering as
 * gateway, terminal server and cloud. Every request goes through SendAsync with the POS bearer
 * token. JsonAsync adds a success check and JSON reading. PayAsync chains a create, step 1 and
 * long polls for step 2 until no next step remains. Each test makes its own random request
 * reference and finds its rows in PaymentsContext by it.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Aura.Manager.Instore.PaymentMethods;
using Aura.Manager.InStore.PaymentMethods.PaymentsDb;
using Aura.Manager.InStore.SettingsDb;
using AuraCloudInterface.Payments;
using IntegrationInterface.Payments;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Aura.Tests.Payments;

/// <summary>
/// PaymentsController as the POS calls it, against the stand-in's Pesapal gateway, eSocket.POS
/// server and cloud (store S1: till 1 is eSocket terminal T0000001).
/// </summary>
[Collection("service")]
public class PaymentsTests(ServiceFixture fixture) : IAsyncLifetime
{
    /// <summary>
    /// Payment paths are appended to this prefix. For create and cancel, the request reference is
    /// the last segment.
    /// </summary>
    const string Route = "Payments/transactions/S1/";

    /// <summary>
    /// xUnit creates the class for each test, so the device signs in again before every test.
    /// </summary>
    public async Task InitializeAsync()
    {
        await fixture.SignInDeviceAsync();
    }

    public Task DisposeAsync() => Task.CompletedTask;

    [Fact]
    public async Task RefreshSettingsStoresTheStoresPaymentMethodsAndInitialisesANewTillAtOnce()
    {
        // A till added at the cloud after start: its terminal is first registered on the client
        // that the service's own refresh already connected.
        var data = fixture.StandInServices.GetRequiredService<StandIn.State>().Data;
        // A new terminal and till 3 are added to the StandIn host's data before the refresh, so
        // only that refresh can bring them into the service.
        data.ESocket.Terminals["T0000003"] = "EFT000000000003";
        data.Stores[0].PaymentMethods[PaymentMethod.EftCorp].TillConfiguration[3] = new() { ["TerminalId"] = "T0000003" };
        (await SendAsync(HttpMethod.Post, "Payments/RefreshSettings")).EnsureSuccessStatusCode();

        using var scope = fixture.Services.CreateScope();
        var settings = scope.ServiceProvider.GetRequiredService<SettingsContext>();

        var card = await settings.GetPaymentConfigurationAsync(PaymentMethod.PesaPal_Card);
        var eft = await settings.GetPaymentConfigurationAsync(PaymentMethod.EftCorp);

        // Card configuration must point at the StandIn host.
        Assert.StartsWith(fixture.StandInUrl, card!.StoreConfiguration["BaseUrl"]);
        Assert.NotNull(await settings.GetPaymentConfigurationAsync(PaymentMethod.PesaPal_MPESA));
        Assert.Equal("T0000001", eft!.TillConfiguration[1]["TerminalId"]);
        // Paying on till 3 right after the refresh, with no restart, shows the new till was
        // initialised at once.
        Assert.Equal(PaymentStatus.Completed, (await PayAsync(PaymentMethod.EftCorp, "7.00", till: 3)).PaymentStatus);
    }

    [Fact]
    public async Task CreateRunsEveryStepItCarriesInOrder()
    {
        // The stand-in's gateway answers no one while its gate is held, so the card sale is still
        // open when the create loop comes to step 2.
        var state = fixture.StandInServices.GetRequiredService<StandIn.State>();
        // A separate thread holds state.Gate, because a Monitor lock must be released on the
        // thread that took it. taken makes sure the lock is held before the create is sent.
        using var taken = new ManualResetEventSlim();
        using var release = new ManualResetEventSlim();
        var holder = new Thread(() => { lock (state.Gate) { taken.Set(); release.Wait(); } });
        holder.Start();
        taken.Wait();
        var reference = NewReference();
        try
        {
            // The create carries steps 1 and 2 in one request, and Amount comes from step 1.
            await JsonAsync<CreatePaymentTransactionResponse>(HttpMethod.Post, Route + reference,
                Create(PaymentMethod.PesaPal_Card, new() { [1] = Step(("Amount", "12.50")), [2] = Step() }));
        }
        finally
        {
            // Releasing in finally unblocks the StandIn host even if the create fails, so later
            // tests are not held up.
            release.Set();
            holder.Join();
        }

        using var scope = fixture.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<PaymentsContext>();
        var payment = await db.PaymentTransactions.SingleAsync(x => x.RequestReference == reference);
        var steps = await db.PaymentTransactionSteps.Where(x => x.PaymentTransactionId == payment.Id).OrderBy(x => x.Id).ToListAsync();
        // Both steps are stored in order with their own step ids, showing the create loop ran step
        // 2 and did not stop after step 1.
        Assert.Equal(new[] { 1901, 1902 }, steps.Select(x => x.PaymentMethodStepId));
        Assert.All(steps, x => Assert.NotNull(x.InputData));
        Assert.Equal(12.50M, payment.AmountRequested);
    }

    [Theory]
    [InlineData(PaymentMethod.PesaPal_Card, "", null)]
    [InlineData(PaymentMethod.PesaPal_MPESA, "254700000001", "JANE WANJIKU")]
    public async Task PesapalPaysThroughTheAddedStep(PaymentMethod method, string phone, string? payer)
    {
        // The card case passes an empty phone, so PayAsync sends only Amount.
        var status = await PayAsync(method, "15.00", phone);

        Assert.Equal(PaymentStatus.Completed, status.PaymentStatus);
        Assert.Equal(15M, status.AmountReceived);
        // A completed payment carries exactly one event, with the gateway's transaction reference
        // and, for the phone method, the payer details.
        var paid = Assert.Single(status.Events);
        Assert.False(string.IsNullOrEmpty(paid.PaymentMethodTransactionReference));
        Assert.Equal(payer, paid.PayerDetails);
    }

    [Fact]
    public async Task EftCorpPurchaseGivesMaskedReceiptData()
    {
        var reference = NewReference();
        var status = await PayAsync(PaymentMethod.EftCorp, "12.50", reference: reference);

        Assert.Equal(PaymentStatus.Completed, status.PaymentStatus);
        Assert.Equal(12.50M, status.AmountReceived);
        // Each receipt table row is a label and a value.
        var table = status.ReceiptData.Single().PaymentTableParameters["EftCorpTransactionData"].Select(x => x.ToList()).ToList();
        // The receipt shows the card number with its first six and last four digits and asterisks
        // in between.
        Assert.Contains(table, x => x[0] == "Card Number:" && x[1] == "476173******0010");
        Assert.Contains(table, x => x[0] == "Total:" && x[1] == "12.50");
        using var scope = fixture.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<PaymentsContext>();
        var payment = await db.PaymentTransactions.SingleAsync(x => x.RequestReference == reference);
        // The response data values, the payment's extra data and the event's extra data are
        // joined, so one check covers every stored place where the full card number could appear.
        var stored = string.Join("|", (await db.PaymentTransactionResponseData.Where(x => x.PaymentTransactionId == payment.Id).ToListAsync()).Select(x => x.Value))
            + payment.ExtraData + (await db.PaymentTransactionEvents.SingleAsync(x => x.PaymentTransactionId == payment.Id)).ExtraData;
        Assert.DoesNotContain("4761739001010010", stored);
        foreach (var log in Directory.GetFiles("logs", "aura*.log"))
        {
            // FileShare.ReadWrite allows reading logs the running service still holds open for
            // writing.
            using var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            Assert.DoesNotContain("4761739001010010", await reader.ReadToEndAsync());
        }
    }

    [Theory]
    [InlineData("1234567", "*******")]
    [InlineData("12345678", "********")]
    public void ShortValuesAreMaskedWhole(string value, string masked)
    {
        // Values of seven and eight characters are turned into asterisks entirely, with no digits
        // left visible.
        Assert.Equal(masked, new MaskingMethod().MaskOf(value));
    }

    /// <summary>
    /// Exists only to reach the protected Mask; null dependencies are enough for Mask as used here.
    /// </summary>
    class MaskingMethod() : BasePaymentMethod(null!, null!, null!, null!, null!)
    {
        public override PaymentMethod Method => PaymentMethod.EftCorp;
        /// <summary>
        /// Step handling is never reached in these tests.
        /// </summary>
        protected override Task<PaymentStepStatus> OnHandlePaymentStepAsync(PaymentTransaction payment, int currentStepNumber, PaymentTransactionStep currentStep, WorkflowStep workflowStep, AddPaymentStepRequest request, string storeId) => throw new NotSupportedException();
        public string MaskOf(string value) => Mask(value);
    }

    [Theory]
    [InlineData(PaymentMethod.PesaPal_Card, "10.51", "", "Insufficient funds")]
    [InlineData(PaymentMethod.PesaPal_MPESA, "5.00", "254700000009", "Insufficient M-Pesa balance")]
    [InlineData(PaymentMethod.EftCorp, "20.51", "", "DECLINE 51 Insufficient funds")]
    [InlineData(PaymentMethod.EftCorp, "20.96", "", "Pinpad timed out waiting for card")]
    public async Task ProviderDeclineOrErrorFailsThePayment(PaymentMethod method, string amount, string phone, string reason)
    {
        // PayAsync stops as soon as the status has no next step, which a failure gives at once.
        var status = await PayAsync(method, amount, phone);

        Assert.Equal(PaymentStatus.Failed, status.PaymentStatus);
        Assert.Equal(reason, status.FailureReason);
        // A declined or errored payment receives nothing.
        Assert.Equal(0M, status.AmountReceived);
    }

    [Fact]
    public async Task MpesaPendingSettlesWhenStatusQueriesAskAgain()
    {
        var reference = NewReference();
        await JsonAsync<CreatePaymentTransactionResponse>(HttpMethod.Post, Route + reference, Create(PaymentMethod.PesaPal_MPESA));
        // Step 1 starts the phone payment; the gateway first answers pending.
        await JsonAsync<PaymentStepStatus>(HttpMethod.Post, Route + $"payment/{reference}/step/1", Step(("Cellnumber", "254700000020"), ("Amount", "31")));

        var seen = new List<PaymentStatus>();
        PaymentStepStatus status;
        do
        {
            // Polling step 2 with a 100 ms timeout asks the gateway again each time, for up to 20
            // rounds, until Completed.
            status = await JsonAsync<PaymentStepStatus>(HttpMethod.Get, Route + $"payment/{reference}/2?timeout=100");
            seen.Add(status.PaymentStatus);
        } while (status.PaymentStatus != PaymentStatus.Completed && seen.Count < 20);

        // While the gateway answers pending, the payment shows as Failed with step 2 still to come.
        Assert.Contains(PaymentStatus.Failed, seen);
        Assert.Equal(PaymentStatus.Completed, status.PaymentStatus);
        Assert.Equal("M-PESA CUSTOMER 0020", Assert.Single(status.Events).PayerDetails);
    }

    [Fact]
    public async Task LongPollWaitsForTheTimeoutAndWakesOnCancel()
    {
        var reference = NewReference();
        await JsonAsync<CreatePaymentTransactionResponse>(HttpMethod.Post, Route + reference, Create(PaymentMethod.PesaPal_Card));
        var watch = Stopwatch.StartNew();
        // Polling the "null" step with nothing to wake it returns Requested only after the full
        // 300 ms timeout.
        var idle = await JsonAsync<PaymentStepStatus>(HttpMethod.Get, Route + $"payment/{reference}/null?timeout=300");
        Assert.Equal(PaymentStatus.Requested, idle.PaymentStatus);
        Assert.InRange(watch.ElapsedMilliseconds, 300, 5000);

        watch.Restart();
        // This poll would otherwise wait up to 20 seconds; the cancel 300 ms later must wake it
        // with Cancelled.
        var polling = JsonAsync<PaymentStepStatus>(HttpMethod.Get, Route + $"payment/{reference}/1?timeout=20000");
        await Task.Delay(300);
        Assert.Equal(HttpStatusCode.OK, (await SendAsync(HttpMethod.Delete, Route + reference)).StatusCode);

        Assert.Equal(PaymentStatus.Cancelled, (await polling).PaymentStatus);
        Assert.True(watch.ElapsedMilliseconds < 10000);
    }

    [Fact]
    public async Task CompletedPaymentCannotBeCancelledButIsReversed()
    {
        var reference = NewReference();
        await PayAsync(PaymentMethod.EftCorp, "9.00", reference: reference);

        // A completed payment cannot be cancelled (400), but it can be reversed, which gives a
        // gateway reference.
        Assert.Equal(HttpStatusCode.BadRequest, (await SendAsync(HttpMethod.Delete, Route + reference)).StatusCode);
        var reversed = await JsonAsync<ReversePaymentTransactionResponse>(HttpMethod.Post, Route + "reverse/" + reference, new ReversePaymentTransactionRequest());
        Assert.Equal(PaymentStatus.Reversed, reversed.PaymentStatus);
        Assert.False(string.IsNullOrEmpty(reversed.ExternalTransactionReference));
    }

    [Theory]
    [InlineData(true, PaymentStatus.Completed)]
    [InlineData(false, PaymentStatus.Reversed)]
    public async Task FinalizeInvoiceSettlesOrReversesItsPayments(bool mustSettle, PaymentStatus expected)
    {
        var reference = NewReference();
        // The payment is made against an invoice number so the finalize route can find it.
        await PayAsync(PaymentMethod.PesaPal_Card, "8.00", reference: reference, invoice: "INV-" + reference);

        var answer = await JsonAsync<FinalizeInvoiceResponse>(HttpMethod.Post, Route + $"invoice/INV-{reference}/finalize",
            new FinalizeInvoiceRequest { TillId = 1, MustSettle = mustSettle, InvoiceNumber = "FINAL-" + reference });

        // MustSettle true keeps the payment Completed and settled; false reverses it.
        Assert.Equal(expected, Assert.Single(answer.Payments).Status);
        using var scope = fixture.Services.CreateScope();
        var payment = await scope.ServiceProvider.GetRequiredService<PaymentsContext>().PaymentTransactions.SingleAsync(x => x.RequestReference == reference);
        Assert.Equal(mustSettle, payment.IsSettled);
        // Either way, the payment takes the final invoice number from the finalize request.
        Assert.Equal("FINAL-" + reference, payment.DeviceInvoiceNumber);
    }

    [Fact]
    public async Task UploadSendsThePaymentsLatestStateToTheCloud()
    {
        var reference = NewReference();
        await PayAsync(PaymentMethod.EftCorp, "20.51", reference: reference);

        JsonElement synced = default;
        // The upload to the cloud happens in the background. The loop asks the StandIn host every
        // 500 ms, up to 90 times (about 45 seconds). A default JsonElement, and FirstOrDefault
        // with no match, both give Undefined, which keeps the loop going.
        for (var i = 0; i < 90 && synced.ValueKind == JsonValueKind.Undefined; i++, await Task.Delay(500))
        {
            var all = await new HttpClient().GetFromJsonAsync<JsonElement[]>(fixture.StandInUrl + "/standin/payments?storeId=S1");
            // Only the Failed state counts, so the check waits for the payment's final state
            // rather than an earlier one.
            synced = all!.Select(x => x.GetProperty("payment")).FirstOrDefault(x =>
                x.GetProperty("requestReference").GetString() == reference && x.GetProperty("paymentStatus").GetString() == nameof(PaymentStatus.Failed));
        }

        Assert.Equal(JsonValueKind.Object, synced.ValueKind);
        Assert.Equal(nameof(PaymentMethod.EftCorp), synced.GetProperty("paymentMethod").GetString());
        Assert.Equal("DECLINE 51 Insufficient funds", synced.GetProperty("failureReason").GetString());
    }

    [Fact]
    public async Task StepOutOfOrderIsRefused()
    {
        var reference = NewReference();
        // A step 1 carried in the create is run at once and moves the payment on to step 2.
        await JsonAsync<CreatePaymentTransactionResponse>(HttpMethod.Post, Route + reference,
            Create(PaymentMethod.PesaPal_MPESA, new() { [1] = Step(("Cellnumber", "254700000020"), ("Amount", "4")) }));

        var again = await SendAsync(HttpMethod.Post, Route + $"payment/{reference}/step/1", Step(("Cellnumber", "254700000020"), ("Amount", "4")));

        Assert.Equal(HttpStatusCode.BadRequest, again.StatusCode);
        // The refusal names the step the payment is currently in.
        Assert.Contains("currently in step 2", await again.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task StepThatReportsAFailureEndsThePaymentWithItsReason()
    {
        var reference = NewReference();
        await JsonAsync<CreatePaymentTransactionResponse>(HttpMethod.Post, Route + reference, Create(PaymentMethod.PesaPal_Card));
        // Started before the failing step so the test can show that the failure wakes a waiting
        // poll.
        var polling = JsonAsync<PaymentStepStatus>(HttpMethod.Get, Route + $"payment/{reference}/1?timeout=20000");
        await Task.Delay(300);

        // A step request with a FailureReason ends the payment with that reason, whatever its
        // fields hold.
        var failed = await JsonAsync<PaymentStepStatus>(HttpMethod.Post, Route + $"payment/{reference}/step/1", new AddPaymentStepRequest { Fields = new(), FailureReason = "Customer left" });

        Assert.Equal(PaymentStatus.Failed, failed.PaymentStatus);
        Assert.Equal("Customer left", failed.FailureReason);
        Assert.Null(failed.NextStep);
        // The poll must finish within 10 seconds rather than waiting out its 20-second timeout.
        Assert.True((await Task.WhenAny(polling, Task.Delay(10000))) == polling);
        var again = await SendAsync(HttpMethod.Post, Route + $"payment/{reference}/step/1", Step(("Amount", "5")));
        // A failed payment refuses further steps.
        Assert.Equal(HttpStatusCode.BadRequest, again.StatusCode);
    }

    [Theory]
    [InlineData(null, "3", "The required field Cellnumber was not provided")]
    [InlineData("254700000001", "0", "Invalid amount of 0 received")]
    public async Task StepInputBreakingTheRulesFailsThePayment(string? phone, string amount, string reason)
    {
        // A null phone leaves Cellnumber out of the step entirely.
        var step = phone == null ? Step(("Amount", amount)) : Step(("Cellnumber", phone), ("Amount", amount));

        var created = await JsonAsync<CreatePaymentTransactionResponse>(HttpMethod.Post, Route + NewReference(),
            Create(PaymentMethod.PesaPal_MPESA, new() { [1] = step }));

        // Step rules are checked within the create when step 1 is carried; a breach fails the
        // payment with no next step.
        Assert.Equal(PaymentStatus.Failed, created.PaymentStepStatus.PaymentStatus);
        Assert.Equal(reason, created.PaymentStepStatus.FailureReason);
        Assert.Null(created.PaymentStepStatus.NextStep);
    }

    [Fact]
    public async Task ProviderEventWithAKnownReferenceCountsOnce()
    {
        var reference = NewReference();
        await JsonAsync<CreatePaymentTransactionResponse>(HttpMethod.Post, Route + reference, Create(PaymentMethod.PesaPal_Card));
        using var scope = fixture.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<PaymentsContext>();
        var payment = await db.PaymentTransactions.SingleAsync(x => x.RequestReference == reference);
        // The requested amount is changed on the loaded entity, above the event amount of 4.
        payment.AmountRequested = 10;
        var method = scope.ServiceProvider.GetRequiredService<PaymentMethodFactory>().CreatePaymentMethod(PaymentMethod.PesaPal_Card, new HttpContextAccessor());

        await method.RecordSuccessfulPaymentEventAsync(payment, 4, null, "REF-1", null, null);
        // Recording a second event with the same provider reference and amount must not add a
        // second event or a second 4 to the amount received.
        var status = await method.RecordSuccessfulPaymentEventAsync(payment, 4, null, "REF-1", null, null);

        Assert.Single(status.Events);
        Assert.Equal(4M, status.AmountReceived);
    }

    /// <summary>
    /// Twelve hex characters from a new GUID keep references distinct between tests.
    /// </summary>
    static string NewReference() => Guid.NewGuid().ToString("N")[..12];

    /// <summary>
    /// ToDictionary throws on a repeated field name, so each field may be given once.
    /// </summary>
    static AddPaymentStepRequest Step(params (string Name, string Value)[] fields) => new() { Fields = fields.ToDictionary(x => x.Name, x => x.Value) };

    /// <summary>
    /// Defaults to till 1 and no preset steps, so the POS adds steps itself.
    /// </summary>
    static CreatePaymentTransactionRequest Create(PaymentMethod method, Dictionary<int, AddPaymentStepRequest>? steps = null, string? invoice = null, int till = 1) =>
        new() { PaymentMethod = method, OrderNumber = "O-1", TillId = till, InvoiceNumber = invoice, Steps = steps };

    /// <summary>Creates the payment, adds step 1 as the POS does and long-polls until the provider has answered.</summary>
    async Task<PaymentStepStatus> PayAsync(PaymentMethod method, string amount, string phone = "", string? reference = null, string? invoice = null, int till = 1)
    {
        // A fresh reference is used when the caller does not need to look the payment up
        // afterwards.
        reference ??= NewReference();
        await JsonAsync<CreatePaymentTransactionResponse>(HttpMethod.Post, Route + reference, Create(method, invoice: invoice, till: till));
        // An empty phone means a card or terminal payment that sends only Amount.
        var step = phone == "" ? Step(("Amount", amount)) : Step(("Cellnumber", phone), ("Amount", amount));
        var status = await JsonAsync<PaymentStepStatus>(HttpMethod.Post, Route + $"payment/{reference}/step/1", step);
        // Polls step 2 with a 2-second timeout while a next step remains, at most 20 times, and
        // returns the last status either way.
        for (var i = 0; i < 20 && status.NextStep != null; i++)
            status = await JsonAsync<PaymentStepStatus>(HttpMethod.Get, Route + $"payment/{reference}/2?timeout=2000");
        return status;
    }

    async Task<T> JsonAsync<T>(HttpMethod method, string path, object? body = null)
    {
        var response = await SendAsync(method, path, body);
        // The failure message carries the method, path, status code and body, so a failed call
        // explains itself.
        Assert.True(response.IsSuccessStatusCode, $"{method} {path}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
        return (await response.Content.ReadFromJsonAsync<T>())!;
    }

    Task<HttpResponseMessage> SendAsync(HttpMethod method, string path, object? body = null)
    {
        // Serialising with the body's runtime type writes the request's own properties rather than
        // treating it as a plain object; a null body sends no content.
        var request = new HttpRequestMessage(method, path) { Content = body == null ? null : JsonContent.Create(body, body.GetType()) };
        request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", fixture.PosToken());
        return fixture.Client.SendAsync(request);
    }
}
