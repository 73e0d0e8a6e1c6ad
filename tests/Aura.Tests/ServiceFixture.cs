using System.Net.Http.Json;
using System.Net.Sockets;
using System.Security.Claims;
using Aura.Common.WebService.Authorization;
using AuraCloudInterface;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.Testing;

namespace Aura.Tests;

[CollectionDefinition("service")]
public class ServiceCollection : ICollectionFixture<ServiceFixture>
{
}

/// <summary>
/// Starts the stand-in server and the in-store service, as the README's start command does, with
/// the service's databases in a folder of their own.
/// </summary>
public class ServiceFixture : IAsyncLifetime
{
    private WebApplication standIn = null!;
    private WebApplicationFactory<Aura.Service.InStore.Program> factory = null!;

    public HttpClient Client { get; private set; } = null!;
    public string StandInUrl { get; private set; } = null!;
    public IServiceProvider Services => factory.Services;

    public async Task InitializeAsync()
    {
        StandInUrl = $"http://127.0.0.1:{FreePort()}";
        standIn = StandIn.Program.Build(new[] { "--urls", StandInUrl, "--ESocketPort", "0" });
        await standIn.StartAsync();

        var folder = Directory.CreateTempSubdirectory("aura-tests").FullName;
        Environment.SetEnvironmentVariable("BaseUrl", StandInUrl);
        Environment.SetEnvironmentVariable("Grafana__Endpoint", StandInUrl + "/otlp");
        Environment.SetEnvironmentVariable("Loki__Endpoint", StandInUrl);
        foreach (var context in new[] { "SettingsContext", "PaymentsContext", "FiscalPrinterContext" })
        {
            Environment.SetEnvironmentVariable($"ConnectionStrings__{context}", $"Data Source={Path.Combine(folder, context)}.db");
        }

        factory = new WebApplicationFactory<Aura.Service.InStore.Program>();
        Client = factory.CreateClient();
    }

    /// <summary>
    /// Registers the device, has a person activate it at the stand-in for store S1, and registers
    /// again so that it is approved and signed in.
    /// </summary>
    public async Task SignInDeviceAsync()
    {
        var answer = await RegisterAsync();
        if (answer.ContainsKey("Token") || answer.ContainsKey("PrimaryStoreId"))
        {
            return;
        }

        var activation = await new HttpClient().PostAsJsonAsync(StandInUrl + "/devices/activate",
            new { ActivationCode = answer["ActivationCode"], StoreId = "S1", DeviceType = 1, VirtualDeviceId = 1 });
        activation.EnsureSuccessStatusCode();
        await RegisterAsync();
    }

    public async Task<Dictionary<string, string>> RegisterAsync()
    {
        var response = await Client.PostAsync("api/Auth/Register", null);
        return (await response.Content.ReadFromJsonAsync<Dictionary<string, string>>())!;
    }

    public string PosToken()
    {
        var claims = new[]
        {
            new Claim("LoginId", "7"),
            new Claim("LoginName", "Till user"),
            new Claim(ClaimTypes.Role, "CanViewStores")
        };
        return TokenGenerator.GenerateToken(new AuthenticatedUser(7, "Till user", null, string.Empty, claims), DateTime.Now.AddHours(1));
    }

    public async Task DisposeAsync()
    {
        await factory.DisposeAsync();
        await standIn.StopAsync();
    }

    private static int FreePort()
    {
        var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
