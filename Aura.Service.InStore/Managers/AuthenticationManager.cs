using AuraCloudInterface.Devices;
using Microsoft.AspNetCore.Http;
using Aura.Manager.InStore.SettingsDb;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;
using System.Text.Json;
using System.Security.Cryptography;
using Aura.Common;
using Aura.Service.InStore.Models;
using DeviceId;

namespace Aura.Service.InStore.Managers
{
    /// <summary>
    /// Registers this device with the cloud and signs it in, keeping the device id, its password,
    /// the token and the device's store and brand in the settings database.
    /// </summary>
    public class AuthenticationManager
    {
        private ILogger<AuthenticationManager> logger;
        private IHttpContextAccessor http;
        private SettingsContext dbContext;
        private IConfiguration config;

        /// <summary>
        /// Every dependency is stored as given, without null checks, so a missing registration
        /// surfaces only when a member is later used.
        /// </summary>
        public AuthenticationManager(ILogger<AuthenticationManager> logger,
            IHttpContextAccessor http,
            SettingsContext dbContext,
            IConfiguration config)
        {
            this.logger = logger;
            this.http = http;
            this.dbContext = dbContext;
            this.config = config;
        }

        /// <summary>
        /// The device id and a password are made once and kept; the cloud answers whether the
        /// device is approved, and gives a pending device the code that activates it.
        /// </summary>
        public async Task<RegisterResponse> RegisterAsync()
        {
            string? deviceId = await dbContext.GetSettingAsync("DeviceId");
            if (string.IsNullOrEmpty(deviceId))
            {
                deviceId = new DeviceIdBuilder().AddMachineName().AddOsVersion().AddUserName().ToString();
                await dbContext.UpdateSettingAsync("DeviceId", deviceId);
            }

            string? password = await dbContext.GetSettingAsync("Password");
            if (string.IsNullOrEmpty(password))
            {
                password = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
                await dbContext.UpdateSettingAsync("Password", password);
            }

            var client = new WebApiClient(config["BaseUrl"], logger, http);
            var response = await client.PostAsync<AuthenticateRequest, RegisterResponse>("devices/register", CreateRequest(deviceId, password), null, logRequest: false);
            if (response != null)
            {
                await dbContext.UpdateSettingAsync("ActivationCode", response.ActivationCode);
            }

            return response;
        }

        /// <summary>
        /// Null until the device has registered; otherwise signs in and stores the token, the
        /// primary store and its brand.
        /// </summary>
        public async Task<AuthenticateResponse?> AuthenticateAsync()
        {
            string? deviceId = await dbContext.GetSettingAsync("DeviceId");
            string? password = await dbContext.GetSettingAsync("Password");
            if (string.IsNullOrEmpty(deviceId) || string.IsNullOrEmpty(password))
            {
                return null;
            }

            var client = new WebApiClient(config["BaseUrl"], logger, http);
            var response = await client.PostAsync<AuthenticateRequest, AuthenticateResponse>("devices/authenticate", CreateRequest(deviceId, password), null, logRequest: false);
            if (response != null)
            {
                await dbContext.UpdateSettingAsync("Token", response.Token);
                await dbContext.UpdateSettingAsync("PrimaryStoreId", response.PrimaryStore?.Id);
                await dbContext.UpdateSettingAsync("PrimaryStoreName", response.PrimaryStore?.Name);
                await dbContext.UpdateSettingAsync("PrimaryBrandId", response.PrimaryStore?.BrandId.ToString());
                await dbContext.UpdateSettingAsync("PrimaryBrandName", response.PrimaryStore?.BrandName);
            }

            return response;
        }

        private static AuthenticateRequest CreateRequest(string deviceId, string password)
        {
            return new AuthenticateRequest
            {
                DeviceId = deviceId,
                Password = password,
                Serial = Environment.MachineName,
                OS = Environment.OSVersion.Platform.ToString(),
                OSVersion = Environment.OSVersion.VersionString,
                ApplicationVersion = typeof(AuthenticationManager).Assembly.GetName().Version?.ToString()
            };
        }
    }
}
