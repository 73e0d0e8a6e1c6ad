/*
 * Enumerates the permissions a portal user can hold, with each member carrying a display
 * Description, a Category label used as a grouping string, and a Stakeholder attribute that is
 * either empty or lists Stakeholder members. The explicit numbers identify the members, not their
 * place in the source: OnlineOrdering (7) and IsDevice (11) are declared last, yet Enum.GetValues
 * sorts by value and returns them between 6 and 8 and between 10 and 12. Values below 500 are
 * mostly view permissions and values from 500 up are mostly manage ones, but both ranges have
 * exceptions, so the range alone does not tell the kind.
 */
using AuraCloudInterface.Attributes;
using System.ComponentModel;

namespace AuraCloudInterface.Constants
{
    /// <summary>
    /// Backed by int. Because every member sets its own number, reordering members keeps each
    /// value. C# accepts two members with the same number, so a new member needs a number not yet
    /// used here, such as 1, 21 or 26.
    /// </summary>
    public enum PortalPermission
    {
        /// <summary>
        /// The lowest value is 2 and no member is 0, so default(PortalPermission), the value of an
        /// unset field, is 0 and matches no named member.
        /// </summary>
        [Description("Can View Logins")]
        [Category("Basic")]
        [Stakeholder]
        CanViewLogins = 2,

        /// <summary>
        /// This manage permission is numbered 3, below 500. Stores (5), subscription plans (6),
        /// menus (8), payment methods (10), integration partners (12) and device activation (13)
        /// are also manage members below 500, so a value &gt;= 500 test would not class them as
        /// manage.
        /// </summary>
        [Description("Can Manage Logins")]
        [Category("System admin")]
        [Stakeholder]
        CanManageLogins = 3,

        [Description("Can View Stores")]
        [Category("Basic")]
        [Stakeholder]
        CanViewStores = 4,

        /// <summary>
        /// Names a single Stakeholder, value 1. Most System admin members carry this same single
        /// entry, while every Basic member carries an empty attribute.
        /// </summary>
        [Description("Can Manage Stores")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageStores = 5,

        [Description("Can Manage Subscription Plans")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageSubscriptionPlans = 6,

        /// <summary>
        /// Lists four Stakeholder members and leaves out only StoreUser (5). Most Stock &amp; Menu
        /// members share this list.
        /// </summary>
        [Description("Can Manage Menus")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanManageMenus = 8,

        /// <summary>
        /// CanViewMenus is 9, one above CanManageMenus at 8, so a view number is not always lower
        /// than its manage partner.
        /// </summary>
        [Description("Can View Menus")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanViewMenus = 9,

        [Description("Can Manage Payment Methods")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManagePaymentMethods = 10,

        [Description("Can Manage Integration Partners")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageIntegrationPartners = 12,

        [Description("Can Activate Devices")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanActivateDevices = 13,

        [Description("Can View Companies")]
        [Category("Basic")]
        [Stakeholder]
        CanViewCompanies = 14,

        /// <summary>
        /// This Category text differs from "Basic", so grouping by exact Category string puts its
        /// six members (15, 19, 20, 23, 27, 32) in a group of their own. The link to CanViewReports
        /// (30) is stated only in the label text.
        /// </summary>
        [Description("Can View Legal Entities")]
        [Category("Basic (needed if Can View Reports)")]
        [Stakeholder]
        CanViewLegalEntities = 15,

        [Description("Can View Brands")]
        [Category("Basic")]
        [Stakeholder]
        CanViewBrands = 16,

        [Description("Can View Store Groups")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanViewStoreGroups = 17,

        [Description("Can View Profiles")]
        [Category("Basic")]
        [Stakeholder]
        CanViewProfiles = 18,

        [Description("Can View Virtual Devices")]
        [Category("Basic (needed if Can View Reports)")]
        [Stakeholder]
        CanViewVirtualDevices = 19,

        [Description("Can View POS Filters")]
        [Category("Basic (needed if Can View Reports)")]
        [Stakeholder]
        CanViewPOSFilters = 20,

        /// <summary>
        /// This member is Basic, while CanManageRoyalties (508) is System admin, so a view member
        /// and its manage partner can sit in different categories.
        /// </summary>
        [Description("Can View Royalties")]
        [Category("Basic")]
        [Stakeholder]
        CanViewRoyalties = 22,

        [Description("Can View Sales Channels")]
        [Category("Basic (needed if Can View Reports)")]
        [Stakeholder]
        CanViewSalesChannels = 23,

        [Description("Can View Tax Rates")]
        [Category("Basic")]
        [Stakeholder]
        CanViewTaxRates = 24,

        /// <summary>
        /// This Stock &amp; Menu member has an empty Stakeholder attribute, unlike the four-member
        /// list on CanViewMenus. CanManageMenuItemCategories (511) and CanViewStock (530) are the
        /// same.
        /// </summary>
        [Description("Can View Menu Item Categories")]
        [Category("Stock & Menu")]
        [Stakeholder]
        CanViewMenuItemCategories = 25,

        [Description("Can View Device Types")]
        [Category("Basic (needed if Can View Reports)")]
        [Stakeholder]
        CanViewDeviceTypes = 27,

        [Description("Can View Permission Groups")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanViewPermissionGroups = 28,

        [Description("Can View Receipt Templates")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanViewReceiptTemplates = 29,

        [Description("Can View Reports")]
        [Category("Basic")]
        [Stakeholder]
        CanViewReports = 30,


        [Description("Can View Invoice Summaries")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanViewInvoiceSummaries = 31,

        [Description("Can View Void Reasons")]
        [Category("Basic (needed if Can View Reports)")]
        [Stakeholder]
        CanViewVoidReasons = 32,

        [Description("Can View Employees")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanViewEmployees = 33,

        [Description("Can View Brand Images")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanViewBrandImages = 34,

        [Description("Can View Store Network Printers")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanViewStoreNetworkPrinters = 35,

        [Description("Can View Production Roles")]
        [Category("Basic")]
        [Stakeholder]
        CanViewProductionRoles = 36,

        [Description("Can View Kitchen Workflows")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanViewKitchenWorkflows = 37,

        /// <summary>
        /// This System admin member has an empty Stakeholder attribute. CanManageLogins (3),
        /// CanViewPaymentTransactions (41) and CanManagePaymentTransactions (529) also have one,
        /// while the other System admin members name only value 1.
        /// </summary>
        [Description("Can View Online Ordering Stats")]
        [Category("System admin")]
        [Stakeholder]
        CanViewOnlineOrderingStats = 38,

        [Description("Can View Dashboards")]
        [Category("Basic")]
        [Stakeholder]
        CanViewDashboards = 39,

        [Description("Can View Online Orders")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanViewOnlineOrders = 40,

        [Description("Can View Payment Transactions")]
        [Category("System admin")]
        [Stakeholder]
        CanViewPaymentTransactions = 41,

        [Description("Can View Payment Methods")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanViewPaymentMethods = 42,

        [Description("Can View Stock Lists")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanViewStockLists = 43,

        [Description("Can View Suppliers")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanViewSuppliers = 44,

        [Description("Can View Stock Takes")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanViewStockTakes = 45,

        [Description("Can View GRVs")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanViewGrvs = 46,

        [Description("Can View Stock Item Discards")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanViewStockItemDiscards = 47,

        [Description("Can View Processed Stock")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanViewProcessedStock = 48,


        /// <summary>
        /// Manage partners start here, but not at a fixed distance from their view members.
        /// Companies go from 14 to 500 (486 apart), Void Reasons from 32 to 519 (487), Kitchen
        /// Workflows from 37 to 525 (488) and Stock Lists from 43 to 532 (489), so neither number
        /// can be derived from the other by adding a constant.
        /// </summary>
        [Description("Can Manage Companies")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageCompanies = 500,

        [Description("Can Manage Legal Entities")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageLegalEntities = 501,

        [Description("Can Manage Brands")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageBrands = 502,

        [Description("Can Manage Store Groups")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageStoreGroups = 503,

        [Description("Can Manage Profiles")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageProfiles = 504,

        [Description("Can Manage Virtual Devices")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageVirtualDevices = 505,

        [Description("Can Manage POS Filters")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManagePOSFilters = 506,

        [Description("Can Manage Royalties")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageRoyalties = 508,

        [Description("Can Manage Sales Channels")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageSalesChannels = 509,

        [Description("Can Manage Tax Rates")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageTaxRates = 510,

        [Description("Can Manage Menu Item Categories")]
        [Category("Stock & Menu")]
        [Stakeholder]
        CanManageMenuItemCategories = 511,

        [Description("Can Manage Device Types")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageDeviceTypes = 513,

        [Description("Can Manage Permission Groups")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManagePermissionGroups = 514,

        [Description("Can Manage Receipt Templates")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageReceiptTemplates = 515,

        /// <summary>
        /// Importing, approving and activating menus are System admin permissions naming only value
        /// 1, whereas CanManageMenus (8) is Stock &amp; Menu with four stakeholders.
        /// </summary>
        [Description("Can Import Menus")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanImportMenus = 516,

        [Description("Can Approve Menus")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanApproveMenus = 517,

        [Description("Can Activate Menus")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanActivateMenus = 518,

        [Description("Can Manage Void Reasons")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageVoidReasons = 519,

        [Description("Can Manage Employees")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageEmployees = 520,

        [Description("Can Manage Brand Images")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageBrandImages = 521,

        [Description("Can Manage Store Network Printers")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageStoreNetworkPrinters = 522,        

        /// <summary>
        /// Lists three Stakeholder members and drops StoreOwner, which the other Stock &amp; Menu
        /// manage members with lists include. Its view partner CanViewProductionRoles (36) is Basic
        /// with an empty attribute.
        /// </summary>
        [Description("Can Manage Production Roles")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser)]
        CanManageProductionRoles = 523,

        [Description("Can Manage Printer Types")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManagePrinterTypes = 524,

        [Description("Can Manage Kitchen Workflows")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageKitchenWorkflows = 525,

        [Description("Can Activate Kitchen Workflows")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanActivateKitchenWorkflows = 526,

        [Description("Can Manage Dashboards")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageDashboards = 527,

        [Description("Can Manage Online Orders")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanManageOnlineOrders = 528,

        [Description("Can Manage Payment Transactions")]
        [Category("System admin")]
        [Stakeholder]
        CanManagePaymentTransactions = 529,

        /// <summary>
        /// This view permission is numbered in the 500 range next to CanManageStock (531). Its
        /// Stakeholder attribute is empty, where CanManageStock lists four members.
        /// </summary>
        [Description("Can View Stock")]
        [Category("Stock & Menu")]
        [Stakeholder]
        CanViewStock = 530,

        [Description("Can Manage Stock")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanManageStock = 531,

        [Description("Can Manage Stock Lists")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanManageStockLists = 532,

        [Description("Can Manage Suppliers")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanManageSuppliers = 533,

        [Description("Can Manage Stock Takes")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanManageStockTakes = 534,

        [Description("Can Manage GRVs")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanManageGrvs = 535,

        [Description("Can Manage Stock Item Discards")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanManageStockItemDiscards = 536,

        [Description("Can Manage Processed Stock")]
        [Category("Stock & Menu")]
        [Stakeholder(Stakeholder.Quarano, Stakeholder.BrandOwner, Stakeholder.BrandUser, Stakeholder.StoreOwner)]
        CanManageProcessedStock = 537,

        /// <summary>
        /// The values 1000 and 2000 stand outside both the low range and the 500 range.
        /// </summary>
        [Description("Can Import Translation Files")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanImportTranslationFiles = 1000,

        /// <summary>
        /// The Description reads "Can Export Invoices", so text shown from the Description differs
        /// from Enum.ToString(), which returns "CanExportDetails".
        /// </summary>
        [Description("Can Export Invoices")]
        [Category("System admin")]
        [Stakeholder(Stakeholder.Quarano)]
        CanExportDetails = 2000,

        /// <summary>
        /// Declared out of numeric order beside the other Internal members. Its value 7 sits
        /// between CanManageSubscriptionPlans (6) and CanManageMenus (8).
        /// </summary>
        [Description("Online Ordering")]
        [Category("Internal")]
        [Stakeholder(Stakeholder.Quarano)]
        OnlineOrdering = 7,

        /// <summary>
        /// The value 11 fills the gap between CanManagePaymentMethods (10) and
        /// CanManageIntegrationPartners (12).
        /// </summary>
        [Description("Is Device")]
        [Category("Internal")]
        [Stakeholder(Stakeholder.Quarano)]
        IsDevice = 11,

        /// <summary>
        /// 10000 is the largest value in the enum. This member and the two other Internal members
        /// each name only value 1 as stakeholder.
        /// </summary>
        [Description("Can generate API tokens")]
        [Category("Internal")]
        [Stakeholder(Stakeholder.Quarano)]
        CanGenerateTokens = 10000,
    }

}
