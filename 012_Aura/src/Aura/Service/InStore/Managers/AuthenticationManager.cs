using AuraCloudInterface.Devices;
using Microsoft.AspNetCore.Http;
using Aura.Manager.InStore.SettingsDb;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Configuration;
using System.Text.Json;
using DeviceId;

namespace Aura.Service.InStore.Managers
{
    /// <summary>
    /// Holds only injected services and exposes no members, so constructing it has no effect beyond
    /// keeping these references for later use.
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
    }
}
