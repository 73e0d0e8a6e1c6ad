// Stands in for the Aura cloud API: device register/activate/reject/authenticate/ping, the store's
// in-store payment configuration and payment sync, and its fiscal printer configuration.
using System.Security.Claims;
using Aura.Common.WebService.Authorization;
using AuraCloudInterface;
using AuraCloudInterface.Constants;
using AuraCloudInterface.Devices;
using AuraCloudInterface.Payments;
using IntegrationInterface.FiscalPrinter;

namespace StandIn;

public record SyncedPayment(ulong PaymentId, int BrandId, string StoreId, DateTime ReceivedAt, SyncPaymentTransactionRequest Payment);

public record ActivationCodeRequest(string ActivationCode);

public record ConfigureFiscalPrinter(FiscalPrinterIntegrationPartner? Partner, Dictionary<string, string>? Configuration);

public static class Cloud
{
    public static void Map(WebApplication app)
    {
        app.MapPost("devices/register", (AuthenticateRequest request, State state) =>
        {
            if (string.IsNullOrWhiteSpace(request.DeviceId))
                return Results.Ok(new { status = "NotFound", activationCode = (string?)null, message = "The request names no device id" });
            lock (state.Gate)
            {
                // A device unknown here, or known under another password and not rejected, registers afresh and waits for activation.
                if (!state.Devices.TryGetValue(request.DeviceId, out var device) || (device.Status != "Rejected" && device.Password != request.Password))
                {
                    string code;
                    do code = State.Random("ABCDEFGHJKLMNPQRSTUVWXYZ23456789", 6);
                    while (state.Devices.Values.Any(x => x.ActivationCode == code));
                    device = state.Devices[request.DeviceId] = new Device
                    {
                        DeviceId = request.DeviceId, Password = request.Password, Status = "Pending", ActivationCode = code,
                        LoginId = device?.LoginId ?? state.Devices.Count + 1000, Serial = request.Serial, OS = $"{request.OS} {request.OSVersion}", ApplicationVersion = request.ApplicationVersion
                    };
                }
                var message = device.Status switch
                {
                    "Approved" => $"Device is active on store {device.StoreId}",
                    "Rejected" => "Device registration was rejected",
                    _ => $"Device is waiting for activation with code {device.ActivationCode}"
                };
                return Results.Ok(new { status = device.Status, activationCode = device.ActivationCode, message });
            }
        });

        app.MapPost("devices/activate", (ActivateDeviceRequest request, State state) =>
        {
            lock (state.Gate)
            {
                var device = state.Devices.Values.FirstOrDefault(x => x.Status == "Pending" && x.ActivationCode == request.ActivationCode);
                var store = state.FindStore(request.StoreId);
                if (device == null || store == null)
                    return Results.NotFound(device == null ? $"No device waits for code {request.ActivationCode}" : $"Unknown store {request.StoreId}");
                device.Status = "Approved";
                device.StoreId = store.Id;
                device.VirtualDeviceId = request.VirtualDeviceId;
                return Results.Ok(new { device.DeviceId, device.StoreId, device.VirtualDeviceId });
            }
        });

        app.MapPost("devices/reject", (ActivationCodeRequest request, State state) =>
        {
            lock (state.Gate)
            {
                var device = state.Devices.Values.FirstOrDefault(x => x.ActivationCode == request.ActivationCode);
                if (device == null)
                    return Results.NotFound($"No device has code {request.ActivationCode}");
                device.Status = "Rejected";
                return Results.Ok(new { device.DeviceId, device.Status });
            }
        });

        app.MapPost("devices/authenticate", (AuthenticateRequest request, State state) =>
        {
            lock (state.Gate)
            {
                if (request.DeviceId == null || !state.Devices.TryGetValue(request.DeviceId, out var device) || device.Status != "Approved" || device.Password != request.Password)
                    return Results.Unauthorized();
                var store = state.FindStore(device.StoreId)!;
                var expiresAt = DateTime.UtcNow.AddHours(state.Data.TokenLifetimeHours);
                var permissions = state.Data.DevicePermissions.Select(Enum.Parse<PortalPermission>).ToList();
                var claims = new List<Claim> { new("LoginId", device.LoginId.ToString()), new("LoginName", device.DeviceId) };
                claims.AddRange(permissions.Select(x => new Claim(ClaimTypes.Role, x.ToString())));
                var token = TokenGenerator.GenerateToken(new AuthenticatedUser(device.LoginId, device.DeviceId, permissions, "", claims), expiresAt);
                state.Tokens[token] = (device.DeviceId, expiresAt);
                var summary = new StoreSummaryForDevice { Id = store.Id, Name = store.Name, BrandId = store.BrandId, BrandName = store.BrandName };
                return Results.Ok(new AuthenticateResponse { Token = token, PrimaryStore = summary, Stores = new[] { summary }, ExpiresAt = expiresAt });
            }
        });

        app.MapGet("devices/ping", (HttpContext ctx, State state) =>
        {
            lock (state.Gate)
            {
                var device = Caller(ctx, state);
                if (device == null)
                    return Results.Unauthorized();
                device.LastSeen = DateTime.UtcNow;
                return Results.Ok(new { device.DeviceId, device.LastSeen });
            }
        });

        app.MapGet("payments/brands/{brandId:int}/stores/{storeId}/instore/configuration", (int brandId, string storeId, HttpContext ctx, State state) =>
            StoreFor(ctx, state, brandId, storeId, out var store) ?? state.Serve(new IntegrationInterface.Payments.GetInStoreConfigurationResponse { PaymentMethodConfiguration = store.PaymentMethods }, ctx));

        app.MapPost("payments/brands/{brandId:int}/stores/{storeId}/instore/sync", (int brandId, string storeId, SyncPaymentTransactionRequest request, HttpContext ctx, State state) =>
        {
            lock (state.Gate)
            {
                if (StoreFor(ctx, state, brandId, storeId, out var store) is { } refused)
                    return refused;
                // The same transaction synced again replaces the earlier copy and keeps its payment id.
                var earlier = state.SyncedPayments.FindIndex(x => x.StoreId == store.Id && x.Payment.PaymentTransactionReference == request.PaymentTransactionReference);
                var paymentId = earlier >= 0 ? state.SyncedPayments[earlier].PaymentId : (ulong)state.SyncedPayments.Count + 1;
                var synced = new SyncedPayment(paymentId, brandId, store.Id, DateTime.UtcNow, request);
                if (earlier >= 0) state.SyncedPayments[earlier] = synced; else state.SyncedPayments.Add(synced);
                return Results.Ok(new SyncPaymentTransactionResponse { PaymentId = paymentId });
            }
        });

        app.MapGet("fiscalprinters/brands/{brandId:int}/stores/{storeId}/instore/configuration", (int brandId, string storeId, HttpContext ctx, State state) =>
            StoreFor(ctx, state, brandId, storeId, out var store) ?? state.Serve(new GetInStoreConfigurationResponse
            {
                FiscalPrinterIntegrationPartner = store.FiscalPrinterPartner,
                Configuration = store.FiscalPrinterPartner is { } partner ? store.FiscalPrinterSettings.GetValueOrDefault(partner) : null
            }, ctx));

        // What a person does at the cloud: choose the store's fiscal printer partner (and optionally its settings).
        app.MapPost("fiscalprinters/brands/{brandId:int}/stores/{storeId}/configure", (int brandId, string storeId, ConfigureFiscalPrinter request, State state) =>
        {
            lock (state.Gate)
            {
                var store = state.FindStore(storeId);
                if (store == null || store.BrandId != brandId)
                    return Results.NotFound();
                store.FiscalPrinterPartner = request.Partner;
                if (request.Partner is { } partner && request.Configuration != null)
                    store.FiscalPrinterSettings[partner] = request.Configuration;
                return Results.Ok(new { store.Id, store.FiscalPrinterPartner });
            }
        });

        app.MapGet("standin/devices", (State state) => { lock (state.Gate) return Results.Ok(state.Devices.Values.ToList()); });
        app.MapGet("standin/payments", (string? storeId, State state) =>
        {
            lock (state.Gate) return Results.Ok(state.SyncedPayments.Where(x => storeId == null || x.StoreId == storeId).ToList());
        });
    }

    /// <summary>The device whose unexpired stand-in token the request carries, or null.</summary>
    static Device? Caller(HttpContext ctx, State state)
    {
        var header = ctx.Request.Headers.Authorization.ToString();
        var token = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header[7..].Trim() : null;
        return token != null && state.Tokens.TryGetValue(token, out var issued) && issued.ExpiresAt > DateTime.UtcNow
            ? state.Devices.GetValueOrDefault(issued.DeviceId) : null;
    }

    /// <summary>Null when the caller is a device signed in on that store of that brand; else the refusal (401/404/403).</summary>
    static IResult? StoreFor(HttpContext ctx, State state, int brandId, string storeId, out Store store)
    {
        lock (state.Gate)
        {
            store = state.FindStore(storeId)!;
            var device = Caller(ctx, state);
            if (device == null)
                return Results.Unauthorized();
            if (store == null || store.BrandId != brandId)
                return Results.NotFound($"Unknown store {storeId} of brand {brandId}");
            return device.StoreId == store.Id ? null : Results.StatusCode(StatusCodes.Status403Forbidden);
        }
    }
}
