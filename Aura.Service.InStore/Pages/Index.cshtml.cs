/*
 * Loads stored settings from the settings database when the index page is requested and exposes
 * them as page properties for the view. OnGet looks up five keys one by one, then loads every
 * other setting except Token and Password into a dictionary. Finally it turns each payment
 * settings row id into a PaymentMethod value. Nothing is written back.
 */
using Aura.Manager.InStore.SettingsDb;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using IntegrationInterface.Payments;

namespace Aura.Service.InStore.Pages
{
    public class IndexModel : PageModel
    {
        private readonly ILogger<IndexModel> _logger;
        private readonly SettingsContext _dbContext;

        public IndexModel(ILogger<IndexModel> logger, SettingsContext dbContext)
        {
            _logger = logger;
            _dbContext = dbContext;
        }

        public string? StoreId { get; set; }
        public string? StoreName { get; set; }
        public string? BrandName { get; set; }
        public string? DeviceId { get; set; }
        public string? ActivationCode { get; set; }
        public Dictionary<string, string>? Settings { get; set; }
        public IEnumerable<PaymentMethod>? PaymentMethods { get; private set; }

        public async Task OnGet()
        {
            // FindAsync looks up by primary key, and the null-conditional leaves the property null
            // when the row is missing instead of throwing.
            StoreId = (await _dbContext.Settings.FindAsync("PrimaryStoreId"))?.Value;
            StoreName = (await _dbContext.Settings.FindAsync("PrimaryStoreName"))?.Value;
            DeviceId = (await _dbContext.Settings.FindAsync("DeviceId"))?.Value;
            ActivationCode = (await _dbContext.Settings.FindAsync("ActivationCode"))?.Value;
            BrandName = (await _dbContext.Settings.FindAsync("PrimaryBrandName"))?.Value;

            // Token and Password are excluded inside the query, so their values never reach the
            // page dictionary.
            Settings = await _dbContext.Settings
                .Where(x => x.Key != "Token" && x.Key != "Password")
                .ToDictionaryAsync(x => x.Key, x => x.Value);

            //getting payment methods
            var paymentMethodIds = await _dbContext.PaymentSettings.Select(x => x.Id).ToListAsync();
            // Select is deferred, so the cast of each id to PaymentMethod runs when the page
            // enumerates it, over the list already loaded.
            PaymentMethods = paymentMethodIds.Select(x => (PaymentMethod)x);
        }
    }
}
