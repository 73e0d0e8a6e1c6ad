/*
 * Checks the in-store service after the shared "service" collection has started it, registered the
 * device and had it activated. Tests read and write the service's settings through SettingAsync,
 * and tests that change a setting others depend on put it back in a finally block. EventuallyAsync
 * waits on work that the service does in the background.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http.Json;
using Aura.Manager.InStore.PaymentMethods.PaymentsDb;
using Aura.Manager.InStore.SettingsDb;
using Aura.Service.InStore.FiscalPrinterDb;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Aura.Tests.Service;

[Collection("service")]
public class DeviceTests
{
    private readonly ServiceFixture service;

    public DeviceTests(ServiceFixture service)
    {
        this.service = service;
    }

    /// <summary>
    /// Calls read up to 41 times, waiting 500 ms between calls, so it waits about 20 s at most. It
    /// returns the last value even when done never held, so the caller's asserts fail on the real
    /// value rather than on a timeout. For example, if done first holds on the third read, only two
    /// delays have passed, about 1 s.
    /// </summary>
    private static async Task<T> EventuallyAsync<T>(Func<Task<T>> read, Func<T, bool> done)
    {
        for (var i = 0; ; i++)
        {
            var value = await read();
            if (done(value) || i == 40)
            {
                return value;
            }
            await Task.Delay(500);
        }
    }

    [Fact]
    public async Task StartCreatesTheThreeDatabasesWithTheirTablesAndTheLog()
    {
        using var scope = service.Services.CreateScope();
        foreach (DbContext context in new DbContext[]
        {
            scope.ServiceProvider.GetRequiredService<SettingsContext>(),
            scope.ServiceProvider.GetRequiredService<PaymentsContext>(),
            scope.ServiceProvider.GetRequiredService<FiscalPrinterContext>()
        })
        {
            // For SQLite, DataSource is the database file path, so this checks that the file was
            // created.
            Assert.True(File.Exists(context.Database.GetDbConnection().DataSource));
            // The column is aliased to Value because SqlQueryRaw<string> reads a scalar result
            // from a column of that name.
            var tables = await context.Database.SqlQueryRaw<string>("SELECT name AS Value FROM sqlite_master WHERE type = 'table'").ToListAsync();
            // Every entity type in each context must have its table present in the file.
            Assert.All(context.Model.GetEntityTypes(), entity => Assert.Contains(entity.GetTableName(), tables));
        }
        // Log files are looked up relative to the working directory.
        Assert.NotEmpty(Directory.GetFiles("logs", "aura*.log"));
    }

    [Fact]
    public async Task RegisterAnswersPendingUntilActivatedThenSignsInAndListsSettings()
    {
        // The pending answer holds exactly one entry, the message.
        Assert.Equal("The device is pending approval.", Assert.Single(service.PendingAnswer).Value);

        Assert.Equal("S1", service.ApprovedAnswer["PrimaryStoreId"]);
        Assert.Equal(await service.SettingAsync("PrimaryBrandName"), service.ApprovedAnswer["PrimaryBrandName"]);
        Assert.Equal(await service.SettingAsync("DeviceId"), service.ApprovedAnswer["DeviceId"]);
        // Neither the token nor the password may leak into the register answer.
        Assert.DoesNotContain("Token", service.ApprovedAnswer.Keys);
        Assert.DoesNotContain("Password", service.ApprovedAnswer.Keys);
    }

    [Fact]
    public async Task RejectedDeviceIsToldSo()
    {
        // The original DeviceId is kept so the finally block can restore it, leaving the shared
        // signed-in device intact for other tests.
        var deviceId = await service.SettingAsync("DeviceId");
        try
        {
            await service.SettingAsync("DeviceId", "second-device");
            await service.RegisterAsync();
            // The activation code is read after registering, because registering under the new
            // DeviceId produced it.
            await service.ActivateAsync("reject", (await service.SettingAsync("ActivationCode"))!);

            var answer = await service.RegisterAsync();

            Assert.Equal("This device was rejected. Please contact the admin", Assert.Single(answer).Value);
        }
        finally
        {
            await service.SettingAsync("DeviceId", deviceId);
        }
    }

    [Fact]
    public async Task AuthenticateStoresTokenStoreAndBrand()
    {
        // A value that is not a JWT is stored first, so the parse below only succeeds if
        // Authenticate wrote a fresh token.
        await service.SettingAsync("Token", "old");

        var answer = await (await service.Client.PostAsync("api/Auth/Authenticate", null)).Content.ReadFromJsonAsync<Dictionary<string, string>>();

        Assert.Equal("S1", answer!["PrimaryStoreId"]);
        Assert.False(string.IsNullOrEmpty(answer["PrimaryStoreName"]));
        var token = new JwtSecurityTokenHandler().ReadJwtToken(await service.SettingAsync("Token"));
        Assert.Contains(token.Claims, x => x.Type == "LoginId");
    }

    [Fact]
    public async Task AuthenticateWithAWrongPasswordAnswersTheCloudsRefusal()
    {
        // The password is restored in the finally block so later tests still authenticate.
        var password = await service.SettingAsync("Password");
        try
        {
            await service.SettingAsync("Password", "wrong");

            var answer = await (await service.Client.PostAsync("api/Auth/Authenticate", null)).Content.ReadFromJsonAsync<Dictionary<string, string>>();

            Assert.Contains("Error", answer!.Keys);
        }
        finally
        {
            await service.SettingAsync("Password", password);
        }
    }

    [Fact]
    public async Task IndexShowsStoreBrandDeviceAndPaymentMethodsButNoSecrets()
    {
        // The page is polled until a list item appears, meaning the background refresh has loaded
        // the payment methods.
        var page = await EventuallyAsync(() => service.Client.GetStringAsync("/"), x => x.Contains("<li>"));

        Assert.Contains((await service.SettingAsync("PrimaryStoreName"))!, page);
        Assert.Contains((await service.SettingAsync("PrimaryBrandName"))!, page);
        Assert.Contains((await service.SettingAsync("DeviceId"))!, page);
        Assert.Contains((await service.SettingAsync("ActivationCode"))!, page);
        Assert.Contains("<li>PesaPal_Card</li>", page);
        // The token and the password must never appear in the page.
        Assert.DoesNotContain((await service.SettingAsync("Token"))!, page);
        Assert.DoesNotContain((await service.SettingAsync("Password"))!, page);
    }

    [Fact]
    public async Task OtherOriginsMayCallButNotWithCredentials()
    {
        var request = new HttpRequestMessage(HttpMethod.Get, "/Register");
        request.Headers.Add("Origin", "http://till.example");

        var response = await service.Client.SendAsync(request);

        // Any origin is allowed through the wildcard, and the credentials header must be absent.
        Assert.Equal("*", Assert.Single(response.Headers.GetValues("Access-Control-Allow-Origin")));
        Assert.False(response.Headers.Contains("Access-Control-Allow-Credentials"));
    }

    [Fact]
    public async Task RegisterPageRegistersThroughTheApi()
    {
        var page = await service.Client.GetStringAsync("/Register");

        Assert.Contains("fetch('api/Auth/Register', { method: 'POST' })", page);
    }

    [Fact]
    public async Task SignedInDevicePingsTheCloud()
    {
        var deviceId = await service.SettingAsync("DeviceId");

        // This polls the server at service.StandInUrl, not the service, until it records a
        // lastSeen time for this device.
        var devices = await EventuallyAsync(
            () => new HttpClient().GetFromJsonAsync<List<Dictionary<string, object>>>(service.StandInUrl + "/standin/devices"),
            x => x!.Any(d => d["deviceId"].ToString() == deviceId && d["lastSeen"] != null));

        Assert.Contains(devices!, d => d["deviceId"].ToString() == deviceId && d["lastSeen"] != null);
    }
}
