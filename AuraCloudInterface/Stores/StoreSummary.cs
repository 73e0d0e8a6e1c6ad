/*
 * Describes the data shapes for stores, brands, companies and sales channels. StoreConfigSettings
 * is the root of a store's configuration tree. It nests general, collect, delivery and payment
 * sections, and the delivery section nests a charge built from areas plus a rate table. Update
 * request classes carry the editable fields, and each matching response class is empty. The view
 * responses wrap summaries or store lists for reads.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Stores;

/// <summary>
/// As a positional record, two instances are equal when both ids match.
/// </summary>
public record StoreParentIds(int CompanyId, int BrandId);

public class StorePrinterSummary
{
    public int Priority { get; set; }
    /// <summary>
    /// Nullable, so a printer entry can exist without pointing at any network printer.
    /// </summary>
    public int? StoreNetworkPrinterId { get; set; }
}

public class StoreConfigAddress
{
    public string Number { get; set; }
    public string Street { get; set; }
    public string Suburb { get; set; }
    public string City { get; set; }
    public string Province { get; set; }
    public string PostalCode { get; set; }
    public decimal[] LatLng { get; set; }
}

public class StoreConfigInformation
{
    public string StoreID { get; set; }
    public string? StoreName { get; set; }
    public string BusinessName { get; set; }
    public string? BusinessBranch { get; set; }
    public string PhoneNumber { get; set; }
    public string VATRegistrationNumber { get; set; }
    public StoreConfigAddress Address { get; set; }
    public int ProfileId { get; set; }
}

public class StoreConfigCurrencyDenomination
{
    public string DenominationID { get; set; }
    public string Description { get; set; }
    public decimal UnitValue { get; set; }
    public bool Active { get; set; }
}

public class StoreConfigCurrency
{
    public string Symbol { get; set; }
    public int DecimalPlaces { get; set; }
    public bool SymbolAfterAmount { get; set; }

    /// <summary>
    /// The dictionary key is a separate string, and nothing here ties it to the denomination's own
    /// DenominationID.
    /// </summary>
    public Dictionary<string, StoreConfigCurrencyDenomination> Denominations { get; set; }
}

public class StoreConfigGeneral
{
    public StoreConfigCurrency Currency { get; set; }
    public decimal DayStart { get; set; }
    [System.Obsolete("Use FoodPrepMinutes instead")]
    public decimal FoodPreparationDuration => FoodPrepMinutes;
    public int FoodPrepMinutes { get; set; }
    public decimal KeepDataForDays { get; set; }
    public bool PerformsEmployeeCashup { get; set; }
    public int? TimeAndAttendanceVirtualDeviceTillId { get; set; }
    public IEnumerable<int> AutoFulfillInvoiceTypeIds { get; set; }
    public bool CanPayAtCounter { get; set; }
    public decimal DefaultCashFloat { get; set; }
    /// <summary>
    /// Nullable bool, so null stays distinct from an explicit false.
    /// </summary>
    public bool? HideVoidedItems { get; set; }
}

public class StoreConfigCollect
{
    /// <summary>
    /// This is still a settable property, so existing payloads that carry it keep binding.
    /// </summary>
    [System.Obsolete("AutoFulfillInvoiceTypeIds does something similar")]
    public bool CompleteOnPaid { get; set; }
}

public class StoreConfigDeliveryMapIntegration
{
    public string Type { get; set; }
    public string APIKey { get; set; }
}

public class StoreConfigDeliveryChargeRateRate
{
    public decimal Rate { get; set; }
    public decimal MinDistance { get; set; }
}

public class StoreConfigDeliveryChargeRate
{
    public Constants.StoreDeliveryChargeRateType RateType { get; set; }

    [System.Obsolete]
    public string Type => RateType.ToString();

    public bool CompoundRate { get; set; }

    public IEnumerable<StoreConfigDeliveryChargeRateRate> Rates { get; set; }
}

public class StoreConfigDeliveryChargeArea
{
    public int Id { get; set; }
    public string Name { get; set; }
    public decimal Charge { get; set; }
}

public class StoreConfigDeliveryCharge
{
    /// <summary>
    /// Areas are keyed by int, and each area also carries its own Id. Nothing here keeps the two
    /// equal.
    /// </summary>
    public Dictionary<int, StoreConfigDeliveryChargeArea> Areas { get; set; }
    public StoreConfigDeliveryChargeRate Rate { get; set; }
    public bool PaidToDriver { get; set; }
    public int[] TaxRateIDs { get; set; }
}

public class StoreConfigDelivery
{
    public bool CompleteOnCollect { get; set; }
    public bool PrintSalesOnDriverLeave { get; set; }
    public StoreConfigDeliveryCharge Charge { get; set; }
    public StoreConfigDeliveryMapIntegration MapIntegration { get; set; }
}

public class StoreConfigSettings
{
    public string ReleaseGroup { get; set; }
    public StoreConfigGeneral General { get; set; }
    public StoreConfigCollect Collect { get; set; }
    public StoreConfigDelivery Delivery { get; set; }
    public StoreConfigPayment Payment { get; set; }
    public StoreAdditionalFields AdditionalFields { get; set; }
    public string InStoreServiceUrl { get; set; }
}

public class StoreConfigPayment
{
    public string FiscalPrinterBaseUrl { get; set; }
}

/// <summary>
/// Shares every StoreBase field with UpdateStoreRequest and adds the active kitchen workflow's
/// name.
/// </summary>
public class StoreSummary : StoreBase
{
    public string ActiveKitchenWorkflowName { get; set; }
}

public class UpdateBrandRequest : BrandBase {}
/// <summary>
/// The empty response classes have no properties, so System.Text.Json serializes them as {}.
/// </summary>
public class UpdateBrandResponse {}

public class UpdateCompanyRequest
{
    public string Name { get; set; }
    public string RegistrationNumber { get; set; }
    public string PhoneNumber { get; set; }
    public string EmailAddress { get; set; }
    public string PostalAddress { get; set; }
}
public class UpdateCompanyResponse {}

public class UpdateSalesChannelRequest {
    public string Name { get; set; }
    public bool HasAccount { get; set; }
    public bool AlwaysUseAccount { get; set; }
    public bool IsForIntegrationPartner { get; set; }
    public int Order { get; set; }
    public bool ExcludeFromRecon { get; set; }
    public bool IsEnabled { get; set; }
    public bool RequiresReference { get; set; }
}
public class UpdateSalesChannelResponse {}

/// <summary>
/// Inherits all fields from StoreBase unchanged, so the update accepts the same shape that
/// StoreBase describes.
/// </summary>
public class UpdateStoreRequest : StoreBase {}
public class UpdateStoreResponse {}

public class DetailedStoreInfo
{
    public string Id { get; set; }
    public string Name { get; set; }
    public int BrandId { get; set; }
    public int ProfileId { get; set; }
    public bool IsEnabled { get; set; }
    public bool IsNextGen { get; set; }
    public bool IsOnlineOrderingEnabled { get; set; }
    /// <summary>
    /// Holds only integer identifiers, not sales channel objects.
    /// </summary>
    public IEnumerable<int> SalesChannels { get; set; }
}

public class ViewAllStoresResponse
{
    public IEnumerable<DetailedStoreInfo> Stores { get; set; }
}

public class ViewBrandResponse
{
    public BrandSummary BrandSummary { get; set; }
}

public class ViewCompanyResponse
{
    /// <summary>
    /// Returns the company's summary together with its brand summaries in one response.
    /// </summary>
    public CompanySummary CompanySummary { get; set; }
    public IEnumerable<BrandSummary> Brands { get; set; }
}
