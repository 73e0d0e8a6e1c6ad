using System.Net.Http.Json;
using System.Net.Sockets;
using System.Security.Claims;
using Aura.Common.WebService.Authorization;
using Aura.Manager.InStore.SettingsDb;
using AuraCloudInterface;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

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
    public IServiceProvider StandInServices => standIn.Services;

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

        factory = new WebApplicationFactory<Aura.Service.InStore.Program>().WithWebHostBuilder(builder => builder.UseEnvironment("Production"));
        Client = factory.CreateClient();
        await SignInDeviceAsync();
    }

    /// <summary>
    /// The service's answers to the device's first registration (pending, with its activation
    /// code) and to the one after a person activated it at the stand-in for store S1.
    /// </summary>
    public Dictionary<string, string> PendingAnswer { get; private set; } = null!;
    public Dictionary<string, string> ApprovedAnswer { get; private set; } = null!;

    public async Task SignInDeviceAsync()
    {
        if (ApprovedAnswer != null)
        {
            return;
        }

        PendingAnswer = await RegisterAsync();
        await ActivateAsync("activate", await SettingAsync("ActivationCode"));
        ApprovedAnswer = await RegisterAsync();

        // The tests begin once the service's own first refresh of the payment and fiscal printer
        // settings has run, as a till does; its ping to the cloud follows that refresh.
        var state = StandInServices.GetRequiredService<StandIn.State>();
        for (var i = 0; i < 80 && !state.Devices.Values.Any(x => x.LastSeen != null); i++)
            await Task.Delay(250);
    }

    /// <summary>
    /// What a person does at the cloud with a pending device's code: activate or reject it.
    /// </summary>
    public async Task ActivateAsync(string action, string activationCode)
    {
        var response = await new HttpClient().PostAsJsonAsync($"{StandInUrl}/devices/{action}",
            new { ActivationCode = activationCode, StoreId = "S1", DeviceType = 1, VirtualDeviceId = 1 });
        response.EnsureSuccessStatusCode();
    }

    public async Task<string?> SettingAsync(string key, string? newValue = null)
    {
        using var scope = Services.CreateScope();
        var settings = scope.ServiceProvider.GetRequiredService<SettingsContext>();
        if (newValue != null)
        {
            await settings.UpdateSettingAsync(key, newValue);
        }
        return await settings.GetSettingAsync(key);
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
