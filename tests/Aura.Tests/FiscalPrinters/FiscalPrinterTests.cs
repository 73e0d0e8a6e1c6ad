/*
 * Drives fiscal-printer invoicing end to end for store S1. Each test first calls UsePartnerAsync,
 * which has the StandIn host assign a partner and runs the service's settings refresh. Without
 * that refresh, invoice calls would read the partner, BaseUrl and keys left behind by the previous
 * test. The test then posts invoices or puts credit notes through the HTTP route, or calls the
 * factory's integration directly, and checks two things: the answer's reference fields and QR
 * codes, and the rows written to FiscalPrinterContext. The provider request stored on an invoice
 * row is deserialised to see exactly which lines the partner received.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Aura.Service.InStore.FiscalPrinterIntegrations.Zambia_Chrilan;
using Aura.Manager.InStore.SettingsDb;
using Aura.Service.InStore.FiscalPrinterDb;
using Aura.Service.InStore.FiscalPrinterIntegrations;
using Aura.Service.InStore.Managers;
using IntegrationInterface.FiscalPrinter;
using Microsoft.Extensions.DependencyInjection;

namespace Aura.Tests.FiscalPrinters;

/// <summary>
/// xUnit runs the tests of one collection one at a time against the shared ServiceFixture, so the
/// partner configured by one test stays in place until the next test configures its own.
/// </summary>
[Collection("service")]
public class FiscalPrinterTests(ServiceFixture fixture)
{
    /// <summary>
    /// PLU of the delivery-charge line in the request sent to the partner; assertions print it as D
    /// so the expected strings stay short.
    /// </summary>
    const string DeliveryPlu = "88CF7D64-0DAA-4EA7-A272-3AC7BDB85E54";

    // Invoice numbers are numeric: the request's InvoiceNumer, sent after InvoiceNumber, overwrites
    // any other text with "1".
    static int lastNumber = Random.Shared.Next(1000, 9000) * 10000;
    /// <summary>
    /// The start is a random multiple of 10000 between 10,000,000 and 89,990,000, and each call
    /// adds 1. Interlocked keeps the numbers unique within the process, so every test looks up only
    /// its own invoice rows.
    /// </summary>
    static string NextNumber() => Interlocked.Increment(ref lastNumber).ToString();

    /// <summary>
    /// Including and excluding totals are set to the same value, so tax plays no part. Children let
    /// a test nest modifiers under a line to any depth.
    /// </summary>
    static LineItem Line(string plu, decimal total, decimal? discount = null, params LineItem[] children) =>
        new() { PluCode = plu, Description = plu, Quantity = 1, TotalIncludingTaxes = total, TotalExcludingTaxes = total, Discount = discount, Children = children };

    /// <summary>
    /// The basket total is given apart from the line totals so a test can make them differ, which
    /// is what drives the derived delivery charge and basket discount rules.
    /// </summary>
    static CreateInvoiceOnFiscalPrinterRequest Invoice(decimal total, string? tpin, params LineItem[] lines) => new()
    {
        InvoiceNumber = NextNumber(), CustomerTaxPIN = tpin, EmployeeCode = "EMP01",
        Basket = new Basket { LineItems = lines.ToList(), TotalIncludingTaxes = total }
    };

    /// <summary>Has the cloud stand-in give store S1 the partner, then runs the settings refresh.</summary>
    async Task UsePartnerAsync(FiscalPrinterIntegrationPartner partner)
    {
        // The device sign-in runs before the configure call and the refresh.
        await fixture.SignInDeviceAsync();
        (await new HttpClient().PostAsJsonAsync($"{fixture.StandInUrl}/fiscalprinters/brands/1/stores/S1/configure",
            new { Partner = partner })).EnsureSuccessStatusCode();
        using var scope = fixture.Services.CreateScope();
        // Resolved from its own scope; RefreshSettingsAsync copies the partner and its
        // configuration into SettingsContext, where every later call reads them.
        await scope.ServiceProvider.GetRequiredService<FiscalPrinterManager>().RefreshSettingsAsync();
    }

    /// <summary>
    /// POST creates an invoice and PUT creates a credit note on the same store route, both with the
    /// POS bearer token. The status check carries the response body as its message, so a failure
    /// shows the server's error text.
    /// </summary>
    async Task<T> SendAsync<T>(HttpMethod method, object request)
    {
        var message = new HttpRequestMessage(method, "FiscalPrinters/invoices/S1") { Content = JsonContent.Create(request) };
        message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", fixture.PosToken());
        var response = await fixture.Client.SendAsync(message);
        Assert.True(HttpStatusCode.OK == response.StatusCode, await response.Content.ReadAsStringAsync());
        return (await response.Content.ReadFromJsonAsync<T>())!;
    }

    /// <summary>
    /// Each read gets a fresh scope, and so a fresh context that sees what the service committed.
    /// Because the scope is disposed when read returns, the lambda must materialise its result with
    /// Single, ToList or similar before returning.
    /// </summary>
    T InDb<T>(Func<FiscalPrinterContext, T> read)
    {
        using var scope = fixture.Services.CreateScope();
        return read(scope.ServiceProvider.GetRequiredService<FiscalPrinterContext>());
    }

    /// <summary>
    /// Returns null when no field has the label, which the tests use to assert that a label is
    /// absent.
    /// </summary>
    static string? Field(IEnumerable<ReferenceField> fields, string label) => fields.FirstOrDefault(x => x.Label == label)?.Value;

    [Fact]
    public async Task SettingsRefreshStoresThePartnerAndItsConfigurationAndDropsKeysNoLongerSent()
    {
        // The first partner's configuration carries both BaseUrl and ApiKey.
        await UsePartnerAsync(FiscalPrinterIntegrationPartner.Zambia_Chrilan);
        using (var scope = fixture.Services.CreateScope())
        {
            var settings = scope.ServiceProvider.GetRequiredService<SettingsContext>();
            Assert.Equal("Zambia_Chrilan", await settings.GetFiscalPrinterSettingAsync(FiscalPrinterManager.PartnerSettingKey));
            Assert.Equal(fixture.StandInUrl + "/chrilan/S1", await settings.GetFiscalPrinterSettingAsync("BaseUrl"));
            Assert.Equal("chrilan-key-S1", await settings.GetFiscalPrinterSettingAsync("ApiKey"));
        }

        await UsePartnerAsync(FiscalPrinterIntegrationPartner.Zambia_ZenriMex);
        using (var scope = fixture.Services.CreateScope())
        {
            var settings = scope.ServiceProvider.GetRequiredService<SettingsContext>();
            Assert.Equal("Zambia_ZenriMex", await settings.GetFiscalPrinterSettingAsync(FiscalPrinterManager.PartnerSettingKey));
            Assert.Equal(fixture.StandInUrl + "/zenrimex/S1", await settings.GetFiscalPrinterSettingAsync("BaseUrl"));
            // The second partner sends no ApiKey, and the refresh must remove the key rather than
            // keep the first partner's value.
            Assert.Null(await settings.GetFiscalPrinterSettingAsync("ApiKey"));
        }
    }

    [Theory]
    [InlineData(FiscalPrinterIntegrationPartner.Zambia_Chrilan)]
    [InlineData(FiscalPrinterIntegrationPartner.Zambia_ZenriMex)]
    public async Task InvoiceThenCreditNoteAreFiscalisedThroughThePartnerFromTheHttpRoute(FiscalPrinterIntegrationPartner partner)
    {
        await UsePartnerAsync(partner);
        // Line totals of 60 and 40 add up to the basket total of 100, so no delivery line or
        // basket discount is derived.
        var request = Invoice(100, "1002003004", Line("P1", 60), Line("P2", 40));

        var invoiced = await SendAsync<CreateInvoiceOnFiscalPrinterResponse>(HttpMethod.Post, request);
        // The credit note reuses the invoice's number, TPIN and basket, so the service can find
        // the invoice it reverses.
        var credited = await SendAsync<UpdateInvoiceOnFiscalPrinterResponse>(HttpMethod.Put, new UpdateInvoiceOnFiscalPrinterRequest
        {
            InvoiceNumber = request.InvoiceNumber, CustomerTaxPIN = request.CustomerTaxPIN, VoidReason = "Returned", Basket = request.Basket
        });

        // The invoice and the credit note answers go through the same checks; only the expected
        // Type differs.
        foreach (var (mustPrint, fields, qr, type) in new[] { (invoiced.MustPrintSlip, invoiced.ReferenceFields, invoiced.QrCodes, "Invoice"), (credited.MustPrintSlip, credited.ReferenceFields, credited.QrCodes, "Credit Note") })
        {
            Assert.True(mustPrint);
            Assert.Equal(type, Field(fields, "Type"));
            Assert.NotNull(Field(fields, "Receipt Number"));
            Assert.NotNull(Field(fields, "Receipt Signature"));
            Assert.Null(Field(fields, "error_status"));
            // The QR text must embed this document's receipt number in the verification URL.
            Assert.Contains("/zra/verify?sdcId=SDC0010001&rcptNo=" + Field(fields, "Receipt Number"), qr.Single().Text);
            // The QR value is base64 image data, and its first four bytes must be the PNG file
            // signature.
            Assert.Equal("\x89PNG", System.Text.Encoding.Latin1.GetString(Convert.FromBase64String(qr.Single().Value)[..4]));
        }
        // The credit note must get its own receipt number, not echo the invoice's.
        Assert.NotEqual(Field(invoiced.ReferenceFields, "Receipt Number"), Field(credited.ReferenceFields, "Receipt Number"));

        InDb(db =>
        {
            var invoice = db.Invoices.Single(x => x.InvoiceNumber == request.InvoiceNumber);
            // The credit note is tied to the invoice through InvoiceId, which the next queries
            // also rely on.
            var creditNote = db.CreditNotes.Single(x => x.InvoiceId == invoice.Id);
            foreach (var (status, requestData, providerRequest, providerResponse) in new[] { (invoice.FiscalPrinterInvoiceStatus, invoice.RequestData, invoice.ProviderRequest, invoice.ProviderResponse), (creditNote.FiscalPrinterInvoiceStatus, creditNote.RequestData, creditNote.ProviderRequest, creditNote.ProviderResponse) })
            {
                Assert.Equal((int)FiscalPrinterInvoiceStatus.Accepted, status);
                // RequestData holds the POS request as received, so it contains the invoice
                // number; the partner's raw request and response are stored beside it.
                Assert.Contains(request.InvoiceNumber, requestData);
                Assert.NotNull(providerRequest);
                Assert.NotNull(providerResponse);
            }
            var data = db.InvoiceResponseData.Where(x => x.InvoiceId == invoice.Id).ToList();
            // Response fields of both documents are stored under the invoice's id, the invoice's
            // first and the credit note's second.
            Assert.Equal(new[] { "Invoice", "Credit Note" }, data.Where(x => x.Field == "Type").Select(x => x.Value));
            Assert.Equal(2, data.Count(x => x.Field == "qrCodeUrl"));
            // InDb needs a result, so the lambda returns a dummy value.
            return 0;
        });
    }

    [Theory]
    [InlineData(FiscalPrinterIntegrationPartner.Zambia_Chrilan)]
    [InlineData(FiscalPrinterIntegrationPartner.Zambia_ZenriMex)]
    public async Task RejectedInvoiceGivesErrorStatusSlipAndIsStoredRejected(FiscalPrinterIntegrationPartner partner)
    {
        await UsePartnerAsync(partner);
        // This customer TPIN is answered with a rejection by the StandIn partners, as the expected
        // message below shows.
        var request = Invoice(10, "1000000001", Line("P1", 10));

        var answer = await SendAsync<CreateInvoiceOnFiscalPrinterResponse>(HttpMethod.Post, request);

        // The slip must still print on a rejection, carrying the partner's message as error_status
        // and no QR code.
        Assert.True(answer.MustPrintSlip);
        Assert.Equal("Invalid TPIN: customer is not registered with ZRA", Field(answer.ReferenceFields, "error_status"));
        Assert.Empty(answer.QrCodes);
        var invoice = InDb(db => db.Invoices.Single(x => x.InvoiceNumber == request.InvoiceNumber));
        Assert.Equal((int)FiscalPrinterInvoiceStatus.Rejected, invoice.FiscalPrinterInvoiceStatus);
        Assert.Equal("Invalid TPIN: customer is not registered with ZRA", invoice.ErrorMessage);
        // The raw rejection answer is kept alongside the Rejected status and the error message.
        Assert.NotNull(invoice.ProviderResponse);
    }

    [Theory]
    [InlineData(FiscalPrinterIntegrationPartner.Zambia_Chrilan)]
    [InlineData(FiscalPrinterIntegrationPartner.Zambia_ZenriMex)]
    public async Task UnansweredCallGivesErrorStatusSlipAndIsStoredAsError(FiscalPrinterIntegrationPartner partner)
    {
        // A partner that accepts the call but answers with an empty body.
        var port = new Random().Next(40001, 60000);
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // Answers exactly one request, with status 200 and no body, then closes; the task is
        // discarded and runs in the background.
        _ = Task.Run(async () => { var context = await listener.GetContextAsync(); context.Response.StatusCode = 200; context.Response.Close(); });
        // The partner is configured first because the refresh writes its own BaseUrl; the override
        // on the next line must come after it or it would be overwritten.
        await UsePartnerAsync(partner);
        using (var scope = fixture.Services.CreateScope())
            await scope.ServiceProvider.GetRequiredService<SettingsContext>().UpdateFiscalPrinterConfigurationData("BaseUrl", $"http://127.0.0.1:{port}/");
        var request = Invoice(10, null, Line("P1", 10));

        var answer = await SendAsync<CreateInvoiceOnFiscalPrinterResponse>(HttpMethod.Post, request);

        Assert.True(answer.MustPrintSlip);
        // An empty body is reported as "No response to request". The invoice is stored with Error
        // status, and the provider request is still saved.
        Assert.Equal("No response to request", Field(answer.ReferenceFields, "error_status"));
        var invoice = InDb(db => db.Invoices.Single(x => x.InvoiceNumber == request.InvoiceNumber));
        Assert.Equal((int)FiscalPrinterInvoiceStatus.Error, invoice.FiscalPrinterInvoiceStatus);
        Assert.NotNull(invoice.ProviderRequest);
    }

    [Fact]
    public async Task CreditNoteForAnUnknownInvoiceAnswersAnErrorFieldAndRecordsTheCreditNote()
    {
        await UsePartnerAsync(FiscalPrinterIntegrationPartner.Zambia_Chrilan);
        var number = NextNumber();

        // An empty basket is enough, because no invoice with this fresh number exists.
        var answer = await SendAsync<UpdateInvoiceOnFiscalPrinterResponse>(HttpMethod.Put, new UpdateInvoiceOnFiscalPrinterRequest { InvoiceNumber = number, Basket = new Basket { LineItems = [] } });

        // The POS is told the invoice could not be located.
        Assert.Equal($"Unable to locate invoice {number}", Field(answer.ReferenceFields, "Error"));
        var creditNote = InDb(db => db.CreditNotes.Single(x => x.InvoiceNumber == number));
        Assert.Equal(0, creditNote.InvoiceId);
        // The credit note is still recorded, with InvoiceId 0 and an error message worded
        // differently from the one sent to the POS.
        Assert.Equal($"Invoice number {number} was not found", creditNote.ErrorMessage);
    }

    /// <summary>
    /// The basket rules, seen in the lines sent to Chrilan and in the request's basket discount:
    /// delivery charge given or derived from the totals (not below 0.02), a negative difference as
    /// basket discount only when no discount exists, children flattened after their parent, and a
    /// line discount as a percentage of the undiscounted line.
    /// </summary>
    [Theory]
    [InlineData(105.0, 0.0, null, null, "P1:100:0|D:5:0", null)]
    [InlineData(100.02, 0.0, null, null, "P1:100:0", null)]
    [InlineData(100.0, 7.5, null, null, "P1:100:0|D:7.5:0", null)]
    [InlineData(95.0, 0.0, null, null, "P1:100:0", 5.0)]
    [InlineData(95.0, 0.0, 2.0, null, "P1:100:0", 2.0)]
    [InlineData(95.0, 0.0, null, 25.0, "P1:100:20", null)]
    public async Task BasketRulesShapeTheLinesSent(double total, double delivery, double? basketDiscount, double? lineDiscount, string expectedLines, double? expectedDiscount)
    {
        await UsePartnerAsync(FiscalPrinterIntegrationPartner.Zambia_Chrilan);
        var request = Invoice((decimal)total, null, Line("P1", 100, (decimal?)lineDiscount));
        // A non-zero delivery charge is sent as the D line as given; when it is zero, the charge
        // is derived from the totals.
        request.Basket.DeliveryChargeIncludingTaxes = (decimal)delivery;
        request.Basket.Discount = (decimal?)basketDiscount;

        using var scope = fixture.Services.CreateScope();
        // Calling the integration directly, rather than through HTTP, keeps the same request
        // object, so the assertion on request.Basket.Discount sees the value the integration wrote
        // back.
        var integration = scope.ServiceProvider.GetRequiredService<FiscalPrinterFactory>().CreateFiscalPrinterIntegration(FiscalPrinterIntegrationPartner.Zambia_Chrilan);
        await integration.CreateInvoiceOnFiscalPrinterAsync("S1", request);

        var sent = JsonSerializer.Deserialize<InvoiceRouteRequest>(InDb(db => db.Invoices.Single(x => x.InvoiceNumber == request.InvoiceNumber)).ProviderRequest)!;
        // Traced cases, all on one line of 100. Total 105 gives a derived delivery line of 5.
        // Total 100.02 produces no delivery line. A given delivery of 7.5 is sent even though the
        // total is 100. Total 95 sends no line, and the shortfall of 5 becomes the basket
        // discount. An existing discount of 2 is kept. A line discount of 25 is sent as 25 / (100
        // + 25) = 20%, and the basket discount stays null.
        Assert.Equal(expectedLines, string.Join("|", sent.lines.Select(x => $"{(x.plu == DeliveryPlu ? "D" : x.plu)}:{x.lineTotal:0.##}:{x.discountPercent:0.##}")));
        Assert.Equal((decimal?)expectedDiscount, request.Basket.Discount);
    }

    [Fact]
    public async Task ChildrenAreSentAfterTheirParentAndCountTowardsTheDerivedDeliveryCharge()
    {
        await UsePartnerAsync(FiscalPrinterIntegrationPartner.Zambia_Chrilan);
        // A free modifier with a zero discount must not divide by zero.
        var request = Invoice(20, null, Line("MEAL", 10, null, Line("SIDE", 4, null, Line("SAUCE", 0, 0))), Line("DRINK", 3));

        var answer = await SendAsync<CreateInvoiceOnFiscalPrinterResponse>(HttpMethod.Post, request);

        Assert.NotNull(Field(answer.ReferenceFields, "Receipt Number"));
        var sent = JsonSerializer.Deserialize<InvoiceRouteRequest>(InDb(db => db.Invoices.Single(x => x.InvoiceNumber == request.InvoiceNumber)).ProviderRequest)!;
        // Children are flattened depth first, right after their parent. Lines of 10 + 4 + 0 + 3 =
        // 17 against a total of 20 give a derived delivery line of 3, appended last. SAUCE has
        // total 0 and discount 0, so its percentage must not divide by zero.
        Assert.Equal("MEAL:10|SIDE:4|SAUCE:0|DRINK:3|D:3", string.Join("|", sent.lines.Select(x => $"{(x.plu == DeliveryPlu ? "D" : x.plu)}:{x.lineTotal:0.##}")));
    }
}
