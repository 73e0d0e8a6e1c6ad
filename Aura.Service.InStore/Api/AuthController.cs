/*
 * Exposes POST endpoints under api/Auth that run device registration and authentication through
 * the injected AuthenticationManager, then return the store settings as a flat string dictionary.
 * Register asks the manager to register first, and only an Approved status goes on to
 * authentication. Every other status ends the request early with an "Error" entry. Both endpoints
 * report failures inside the dictionary under "Error" instead of through HTTP status codes. Rows
 * whose key is Password or Token are left out of the returned settings.
 */
using Aura.Manager.InStore.SettingsDb;
using Aura.Service.InStore.Managers;
using Aura.Service.InStore.Models;
using AuraCloudInterface;
using AuraCloudInterface.Devices;
using DeviceId;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using System.Security.Cryptography;

namespace Aura.Service.InStore.Api
{
    [Route("api/[controller]")]
    [ApiController]
    public class AuthController : ControllerBase
    {
        private AuthenticationManager manager;
        private ILogger<AuthController> logger;
        private SettingsContext dbContext;
        private IConfiguration config;
        private IHttpContextAccessor http;
        /// <summary>
        /// Every dependency is supplied by the dependency-injection container and stored unchanged.
        /// </summary>
        public AuthController(ILogger<AuthController> logger, SettingsContext dbContext, IConfiguration config, IHttpContextAccessor http, AuthenticationManager manager)
        {
            this.manager = manager;
            this.logger = logger;
            this.dbContext = dbContext;
            this.config = config;
            this.http = http;
        }

        /// <summary>
        /// With the [action] token, this route resolves to api/Auth/Register.
        /// </summary>
        [HttpPost("[action]")]
        public async Task<Dictionary<string, string>> Register()
        {
            Dictionary<string, string> response = new Dictionary<string, string>();
            try
            {
                RegisterResponse register_response = await manager.RegisterAsync();
                // A null result is reported as a missing response, not thrown.
                if (register_response == null)
                {

                    response["Error"] = "No response to register request";
                    return response;
                }

                switch (register_response.Status)
                {
                    // Only the null check gates success here, and break falls through to the
                    // settings copy below.
                    case DeviceStatus.Approved:
                        // Device registered and approved to operate, authenticate the device
                        AuthenticateResponse? auth_response = await manager.AuthenticateAsync();
                        if (auth_response == null)
                        {
                            response["Error"] = "No response to authentication request";
                            return response;
                        }

                        break;

                    case DeviceStatus.NotFound:
                        // Device is not yet provisioned for client.
                        response["Error"] = "Device is not yet provisioned for client. ";
                        return response;

                    case DeviceStatus.Pending:
                        // The device is pending approval.
                        response["Error"] = "The device is pending approval.";
                        return response;

                    case DeviceStatus.Rejected:
                        response["Error"] = "This device was rejected. Please contact the admin";
                        return response;

                    // Any status not listed above gets the same message as a null register
                    // response.
                    default:
                        response["Error"] = "No response to register request";
                        return response;
                }

                // Settings are copied only on the Approved path, because every other branch has
                // already returned.
                foreach (StoreSetting setting in dbContext.Settings.Where(x => x.Key != "Password" && x.Key != "Token"))
                {
                    response[setting.Key] = setting.Value;
                }

                return response;
            }
            catch (Exception ex)
            {
                // The exception message becomes the body, with no settings attached.
                response["Error"] = ex.Message;
                return response;
            }
        }
        /// <summary>
        /// Unlike Register, this never returns early, so the settings copy below runs even after an
        /// error.
        /// </summary>
        [HttpPost("[action]")]
        public async Task<Dictionary<string, string>> Authenticate()
        {
            Dictionary<string, string> response = new Dictionary<string, string>();

            try
            {
                AuthenticateResponse? auth_response = await manager.AuthenticateAsync();
                if (auth_response == null)
                {
                    response["Error"] = "No response to authentication request";
                }
            }
            catch (Exception ex)
            {
                response["Error"] = ex.Message;
            }
            // Because this runs after the error paths, a failed call returns the "Error" entry
            // alongside the settings.
            foreach (StoreSetting setting in dbContext.Settings.Where(x => x.Key != "Password" && x.Key != "Token"))
            {
                response[setting.Key] = setting.Value;
            }

            return response;
        }

    }
}
