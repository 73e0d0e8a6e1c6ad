// Stand-in server program: starts the stood-in parties (Cloud.cs, Pesapal.cs, Chrilan.cs,
// ZenriMex.cs, ESocketServer.cs, Monitoring.cs) on 127.0.0.1, and holds their data file
// (data.json) and state.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using IntegrationInterface.FiscalPrinter;
using IntegrationInterface.Payments;

namespace StandIn;

public class Program
{
    public static async Task Main(string[] args) => await Build(args).RunAsync();

    /// <summary>
    /// Config keys: urls (default http://127.0.0.1:5100), ESocketPort (default 5101, 0 = any free
    /// port), DataFile (default data.json beside the program).
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        // Only --urls counts: an appsettings.json of another program beside this one must not move it.
        builder.WebHost.UseUrls(new ConfigurationBuilder().AddCommandLine(args).Build()["urls"] ?? "http://127.0.0.1:5100");
        var dataFile = builder.Configuration["DataFile"] ?? Path.Combine(AppContext.BaseDirectory, "data.json");
        builder.Services.AddSingleton(new State(Data.Load(dataFile), builder.Configuration.GetValue("ESocketPort", 5101)));
        builder.Services.AddHostedService<ESocketServer>();
        // Enums are read by name or number; the served configurations keep numbers (State.Serve).
        builder.Services.ConfigureHttpJsonOptions(x => x.SerializerOptions.Converters.Add(new JsonStringEnumConverter()));

        var app = builder.Build();
        Cloud.Map(app);
        Pesapal.Map(app);
        Chrilan.Map(app);
        ZenriMex.Map(app);
        Monitoring.Map(app);
        return app;
    }
}

/// <summary>The data file: stores with their payment and fiscal printer setup, and each party's rules.</summary>
public class Data
{
    public List<string> DevicePermissions { get; set; } = new();
    public int TokenLifetimeHours { get; set; } = 24;
    public List<Store> Stores { get; set; } = new();
    public PesapalRules Pesapal { get; set; } = new();
    public ESocketRules ESocket { get; set; } = new();
    public FiscalRules Fiscal { get; set; } = new();

    public static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };

    public static Data Load(string path) => JsonSerializer.Deserialize<Data>(File.ReadAllText(path), Options)!;
}

public class Store
{
    public string Id { get; set; }
    public string Name { get; set; }
    public int BrandId { get; set; }
    public string BrandName { get; set; }
    /// <summary>Served as the cloud's payment configuration; "{self}" and "{esocketPort}" in values are filled in.</summary>
    public Dictionary<PaymentMethod, InStorePaymentConfiguration> PaymentMethods { get; set; } = new();
    public FiscalPrinterIntegrationPartner? FiscalPrinterPartner { get; set; }
    /// <summary>Each partner's settings for this store; the current partner's are served.</summary>
    public Dictionary<FiscalPrinterIntegrationPartner, Dictionary<string, string>> FiscalPrinterSettings { get; set; } = new();
    /// <summary>The store's fiscal device as the partners know it (sdcId, mrcNo, companyTpin, companyName, address).</summary>
    public Dictionary<string, string> FiscalDevice { get; set; } = new();
}

public class Decline
{
    public decimal Amount { get; set; }
    public string Code { get; set; }
    public string Description { get; set; }
}

public class PesapalRules
{
    public string MerchantId { get; set; }
    public string TerminalId { get; set; }
    public string CardPan { get; set; }
    public string CardExpiry { get; set; }
    /// <summary>Card sale amount that is declined, with its code and text.</summary>
    public List<Decline> CardDeclines { get; set; } = new();
    /// <summary>Phone number to the decline text.</summary>
    public Dictionary<string, string> MpesaDeclines { get; set; } = new();
    /// <summary>Phone number to how many later status queries still answer pending before it settles.</summary>
    public Dictionary<string, int> MpesaPending { get; set; } = new();
    public Dictionary<string, string> Customers { get; set; } = new();
}

public class ESocketRules
{
    /// <summary>Known terminal id to its merchant id.</summary>
    public Dictionary<string, string> Terminals { get; set; } = new();
    /// <summary>Purchase amount that is declined (ActionCode DECLINE, ResponseCode = code).</summary>
    public List<Decline> Declines { get; set; } = new();
    /// <summary>Purchase amount that the server answers with an Error frame.</summary>
    public List<Decline> Errors { get; set; } = new();
    /// <summary>The card presented at the pinpad: attributes added to an approved or declined purchase.</summary>
    public Dictionary<string, string> Card { get; set; } = new();
}

public class FiscalRules
{
    /// <summary>Customer TPIN to the rejection message.</summary>
    public Dictionary<string, string> RejectedTpins { get; set; } = new();
    /// <summary>Customer TPINs whose invoices get an empty answer (the partner did not answer).</summary>
    public List<string> UnansweredTpins { get; set; } = new();
    public decimal MaxInvoiceTotal { get; set; } = decimal.MaxValue;
}

public class Device
{
    public string DeviceId { get; set; }
    [JsonIgnore] public string Password { get; set; }
    public string Serial { get; set; }
    public string OS { get; set; }
    public string ApplicationVersion { get; set; }
    public string Status { get; set; }
    public string ActivationCode { get; set; }
    public int LoginId { get; set; }
    public string StoreId { get; set; }
    public int VirtualDeviceId { get; set; }
    public DateTime? LastSeen { get; set; }
}

/// <summary>A receipt a fiscal partner issued, kept so credit notes and repeats can refer to it.</summary>
public record Receipt(string StoreId, string Partner, string InvoiceNo, int RcptNo, string RcptSign, string IntrlData, string SdcId, string MrcNo, DateTime IssuedAt, string Date, string QrCodeUrl, decimal Total);

/// <summary>Everything the stand-in remembers between requests; one lock guards it all.</summary>
public class State(Data data, int eSocketPort)
{
    public readonly object Gate = new();
    public Data Data { get; } = data;
    public int ESocketPort { get; set; } = eSocketPort;
    public int Sequence { get; set; }
    public Dictionary<string, Device> Devices { get; } = new();
    public Dictionary<string, (string DeviceId, DateTime ExpiresAt)> Tokens { get; } = new();
    public List<SyncedPayment> SyncedPayments { get; } = new();
    public Dictionary<string, PesapalTransaction> PesapalTransactions { get; } = new();
    public Dictionary<string, int> LastReceiptNo { get; } = new();
    public Dictionary<string, Receipt> Receipts { get; } = new();
    public Dictionary<string, long> OtlpBytes { get; } = new();
    public List<string> LokiLines { get; } = new();

    public Store? FindStore(string storeId) => Data.Stores.FirstOrDefault(x => string.Equals(x.Id, storeId, StringComparison.OrdinalIgnoreCase));

    public static string Random(string alphabet, int length) => new(Enumerable.Range(0, length).Select(_ => alphabet[RandomNumberGenerator.GetInt32(alphabet.Length)]).ToArray());

    /// <summary>A hex digest of the text, cut to the length asked for (signatures, internal data).</summary>
    public static string Digest(string text, int length) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text)))[..length];

    public static string Self(HttpContext ctx) => $"{ctx.Request.Scheme}://{ctx.Request.Host}";

    /// <summary>Serves a data-file value as JSON with "{self}" and "{esocketPort}" filled in.</summary>
    public IResult Serve(object value, HttpContext ctx) => Results.Text(
        JsonSerializer.Serialize(value).Replace("{self}", Self(ctx)).Replace("{esocketPort}", ESocketPort.ToString()),
        "application/json");
}
