/*
 * Starts the in-store web service. It sets up a bootstrap file logger, then registers three SQLite
 * database contexts, managers, hosted background services and a shared payment task queue. It
 * builds the request pipeline and initializes each database. Only then does it run the host.
 * Because hosted services start inside RunAsync, they and incoming requests begin only after every
 * database initializes. An initialization failure is logged and rethrown, so Main ends without
 * serving.
 */
using Aura.Common.WebService.Extensions;
using Aura.Common.WebService.Middleware;
using Aura.Manager.InStore.PaymentMethods;
using Aura.Manager.Instore.PaymentMethods;
using Aura.Manager.InStore.SettingsDb;
using Aura.Manager.InStore.PaymentMethods.PaymentsDb;
using Aura.Service.InStore.FiscalPrinterDb;
using Aura.Service.InStore.Managers;
using Aura.Service.InStore.FiscalPrinterIntegrations;
using Aura.Common.WebService.BackgroundTasks;
using Serilog;

namespace Aura.Service.InStore
{
    public class Program
    {
        public static async Task Main(string[] args)
        {
            // The bootstrap logger writes to ./logs/aura.log before the host exists. It rolls
            // daily and keeps 31 files. The limit is 1024*1024*1024 = 1,073,741,824 bytes, and
            // with rollOnFileSizeLimit false, events past that size are dropped until the next
            // day's file.
            Log.Logger = new LoggerConfiguration()
            .MinimumLevel.Override("Microsoft", Serilog.Events.LogEventLevel.Information)
            .Enrich.FromLogContext()
                .WriteTo.File("./logs/aura.log", Serilog.Events.LogEventLevel.Verbose,
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                    fileSizeLimitBytes: 1024 * 1024 * 1024,
                    rollOnFileSizeLimit: false,
                    retainedFileCountLimit: 31,
                    rollingInterval: RollingInterval.Day
                ).CreateBootstrapLogger();

            var builder = WebApplication.CreateBuilder(args);

            // User secrets load only in Development, and the true argument makes the secrets file
            // optional.
            if (builder.Environment.IsDevelopment())
            {
                builder.Configuration.AddUserSecrets<Program>(true);
            }

            // Repeats the bootstrap sink settings so host logging goes to the same file with the
            // same limits.
            builder.Services.AddMonitoring(builder.Configuration, logger =>
                logger.WriteTo.File("./logs/aura.log", Serilog.Events.LogEventLevel.Verbose,
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                    fileSizeLimitBytes: 1024 * 1024 * 1024,
                    rollOnFileSizeLimit: false,
                    retainedFileCountLimit: 31,
                    rollingInterval: RollingInterval.Day
                ));

            // Three separate SQLite databases, each named by its own connection string key.
            builder.Services.AddSqlite<SettingsContext>(builder.Configuration.GetConnectionString("SettingsContext"));
            builder.Services.AddSqlite<PaymentsContext>(builder.Configuration.GetConnectionString("PaymentsContext"));
            builder.Services.AddSqlite<FiscalPrinterContext>(builder.Configuration.GetConnectionString("FiscalPrinterContext"));
            // Transient registrations give a new instance per resolution; background services
            // resolve them from scopes they create themselves.
            builder.Services.AddTransient<AuthenticationManager>();
            builder.Services.AddTransient<PaymentManager>();
            builder.Services.AddTransient<PaymentMethodFactory>();
            builder.Services.AddTransient<FiscalPrinterManager>();
            builder.Services.AddTransient<FiscalPrinterFactory>();

            builder.Services.AddHostedService<Services.SettingsRefreshService>();
            builder.Services.AddHostedService<Services.AuthTokenRefreshService>();
            builder.Services.AddHostedService<PaymentUploadService>();

            // A singleton queue, so code that enqueues payment work and the
            // QueuedBackgroundTaskService that drains it share one instance.
            builder.Services.AddSingleton<IBackgroundTaskQueue<PaymentsContext, PaymentsContext>, BackgroundTaskQueue<PaymentsContext, PaymentsContext>>();
            builder.Services.AddHostedService<QueuedBackgroundTaskService<PaymentsContext, PaymentsContext>>();
            // Singleton, so one PaymentLongPollManager lives for the whole app and is shared by
            // all requests.
            builder.Services.AddSingleton<PaymentLongPollManager>();

            // Add services to the container.
            builder.Services.AddRazorPages();
            builder.Services.AddControllers();
            builder.Services.AddHttpContextAccessor();
            builder.Services.AddCors();

            var app = builder.Build();

            // Configure the HTTP request pipeline.
            if (!app.Environment.IsDevelopment())
            {
                // Outside Development, unhandled exceptions are sent to the /Error page.
                // UseExceptionHandling is registered after it and so runs inside it.
                app.UseExceptionHandler("/Error");
            }

            app.UseExceptionHandling();
            app.UseStaticFiles();

            app.UseRouting();
            // Sits between UseRouting and UseAuthorization, the position CORS middleware needs
            // with endpoint routing.
            app.UseCors(x => x
            .AllowAnyMethod()
            .AllowAnyHeader()
            .AllowAnyOrigin()); // allow any origin, without credentials: the POS sends its token as a header

            app.UseAuthorization();

            app.MapRazorPages();
            app.MapControllers();

            // Create a scope to obtain a reference to the database contexts
            using (var scope = app.Services.CreateScope())
            {
                var logger = scope.ServiceProvider.GetRequiredService<ILogger<Program>>();
                logger.LogInformation("Initializing db contexts");

                // Contexts initialize in order; the first failure skips the rest.
                try
                {
                    await app.InitializeDbContextAsync<SettingsContext>();
                    await app.InitializeDbContextAsync<PaymentsContext>();
                    await app.InitializeDbContextAsync<FiscalPrinterContext>();
                }
                catch (Exception ex)
                {
                    // The error goes both to the console and to the logger before it is rethrown.
                    Console.WriteLine("Error initializing db context");
                    Console.WriteLine(ex.ToString());
                    logger.LogError(ex, "Error initializing db context");
                    throw;
                }
            }

            // Starts the hosted services and serves requests until shutdown.
            await app.RunAsync();
        }
    }
}
