/*
 * Builds the concrete payment-method handler for a requested payment method. Each handler gets the
 * logger, settings and payments contexts and long-poll manager that this factory received. The
 * Pesapal handlers also get the background task queue, while the EftCorp handler gets the scope
 * factory instead. Background work items resolve this factory from their own service scope, so
 * handlers built there use that scope's services.
 */
using Aura.Manager.InStore.PaymentMethods;
using Aura.Manager.InStore.PaymentMethods.PaymentsDb;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Aura.Manager.Instore.PaymentMethods;

public class PaymentMethodFactory
{
    private readonly ILogger<PaymentMethodFactory> logger;
    private readonly Aura.Manager.InStore.SettingsDb.SettingsContext settingsDb;
    private readonly PaymentsContext paymentsDb;
    private readonly PaymentLongPollManager paymentLongPollManager;
    private readonly Common.WebService.BackgroundTasks.IBackgroundTaskQueue<PaymentsContext, PaymentsContext> backgroundTaskQueue;
    private readonly IServiceScopeFactory serviceScopeFactory;

    /// <summary>
    /// Every dependency is kept only to be passed on to the handlers built by CreatePaymentMethod;
    /// the factory itself uses none of them.
    /// </summary>
    public PaymentMethodFactory(ILogger<PaymentMethodFactory> logger, Aura.Manager.InStore.SettingsDb.SettingsContext settingsDb, PaymentsContext paymentsDb, PaymentLongPollManager paymentLongPollManager, Common.WebService.BackgroundTasks.IBackgroundTaskQueue<PaymentsContext, PaymentsContext> backgroundTaskQueue, IServiceScopeFactory serviceScopeFactory)
    {
        this.logger = logger;
        this.settingsDb = settingsDb;
        this.paymentsDb = paymentsDb;
        this.paymentLongPollManager = paymentLongPollManager;
        this.backgroundTaskQueue = backgroundTaskQueue;
        this.serviceScopeFactory = serviceScopeFactory;
    }

    /// <summary>
    /// The accessor is passed in on each call rather than taken in the constructor, so a caller
    /// running outside the request, such as a background work item, can pass the one from its own
    /// scope. Any enum value other than the three listed throws NotImplementedException.
    /// </summary>
    public BasePaymentMethod CreatePaymentMethod(IntegrationInterface.Payments.PaymentMethod paymentMethod, IHttpContextAccessor http)
    {
        return paymentMethod switch {
            IntegrationInterface.Payments.PaymentMethod.PesaPal_Card => new Aura.Manager.Instore.PaymentMethods.Pesapal_Card.Manager(logger, settingsDb, paymentsDb, paymentLongPollManager, backgroundTaskQueue, http),
            IntegrationInterface.Payments.PaymentMethod.PesaPal_MPESA => new Aura.Manager.Instore.PaymentMethods.Pesapal_Mpesa.Manager(logger, settingsDb, paymentsDb, paymentLongPollManager, backgroundTaskQueue, http),
            IntegrationInterface.Payments.PaymentMethod.EftCorp => new Aura.Manager.Instore.PaymentMethods.EftCorp.Manager(logger, settingsDb, paymentsDb, paymentLongPollManager, http, serviceScopeFactory),
            _ => throw new NotImplementedException(),
        };
    }
}
