/*
 * Gives each POS permission an explicit number plus a Description, an "Admin 01" to "Admin 05"
 * Category, a LegacyPermissionCode string and a Stakeholder attribute with no arguments, which is
 * the same on every member. The numbers are sparse and rise in declaration order, so
 * Enum.GetValues returns the members as written. The legacy code gives each member a second,
 * string identifier beside its number. Category does not follow numeric order, so grouping by
 * Category reshuffles the members.
 */
using System.ComponentModel;
using AuraCloudInterface.Attributes;

namespace AuraCloudInterface.Constants
{
    /// <summary>
    /// PosPermission as defined in this class can be used to determine what a user can do on the Pos device.
    /// </summary>
    public enum PosPermission
    {
        /// <summary>
        /// No member is 0, so default(PosPermission) names none. Each of the 23 legacy codes is
        /// distinct, so a lookup from code to member finds at most one.
        /// </summary>
        [Description("To Authorise Discounts")]
        [Category("Admin 01")]
        [LegacyPermissionCode("GL080")]
        [Stakeholder]
        ToAuthoriseDiscounts = 1,

        [Description("To Post A Till Cashup")]
        [Category("Admin 01")]
        [LegacyPermissionCode("CA180")]
        [Stakeholder]
        ToPostATillCashup = 2,

        [Description("To Convert Collect Order To Delivery")]
        [Category("Admin 01")]
        [LegacyPermissionCode("MT260")]
        [Stakeholder]
        ToConvertCollectOrderToDelivery = 6,

        [Description("To Open The Till")]
        [Category("Admin 01")]
        [LegacyPermissionCode("CA040")]
        [Stakeholder]
        ToOpenTheTill = 35,

        [Description("To Void An Invoice")]
        [Category("Admin 02")]
        [LegacyPermissionCode("EX040")]
        [Stakeholder]
        ToVoidAnInvoice = 36,

        [Description("To Perform A Till Cashup")]
        [Category("Admin 02")]
        [LegacyPermissionCode("CA100")]
        [Stakeholder]
        ToPerformATillCashup = 39,

        [Description("To Process Invoices")]
        [Category("Admin 02")]
        [LegacyPermissionCode("GL090")]
        [Stakeholder]
        ToProcessInvoices = 51,

        [Description("To Start A New Till Shift")]
        [Category("Admin 03")]
        [LegacyPermissionCode("CA110")]
        [Stakeholder]
        ToStartANewTillShift = 84,

        [Description("To View Or Change Invoice Settings")]
        [Category("Admin 03")]
        [LegacyPermissionCode("GL030")]
        [Stakeholder]
        ToViewOrChangeInvoiceSettings = 90,

        /// <summary>
        /// This member is Admin 05 although it is declared among Admin 03 members; its value 96
        /// lies between 90 and 99, both Admin 03.
        /// </summary>
        [Description("To Modify Invoices")]
        [Category("Admin 05")]
        [LegacyPermissionCode("MT130")]
        [Stakeholder]
        ToModifyInvoices = 96,

        /// <summary>
        /// Waiter cashup (99) is Admin 03, while modifying cashup entries (155) is Admin 05 and
        /// posting a till cashup (2) is Admin 01, so related cashup permissions fall in different
        /// categories.
        /// </summary>
        [Description("To Cashup A Waiter")]
        [Category("Admin 03")]
        [LegacyPermissionCode("CA050")]
        [Stakeholder]
        ToCashupAWaiter = 99,

        [Description("To Modify A Clock Period")]
        [Category("Admin 04")]
        [LegacyPermissionCode("CL010")]
        [Stakeholder]
        ToModifyAClockPeriod = 101,

        [Description("To Edit or Delete an invoice line")]
        [Category("Admin 04")]
        [LegacyPermissionCode("IN020")]
        [Stakeholder]
        ToEditorDeleteaninvoiceline = 106,

        [Description("To Void An Invoice Line")]
        [Category("Admin 04")]
        [LegacyPermissionCode("IN030")]
        [Stakeholder]
        ToVoidAnInvoiceLine = 107,

        [Description("To Abandon An Invoice")]
        [Category("Admin 04")]
        [LegacyPermissionCode("IN040")]
        [Stakeholder]
        ToAbandonAnInvoice = 108,

        [Description("To Adjust Invoice Line Quantity")]
        [Category("Admin 04")]
        [LegacyPermissionCode("IN120")]
        [Stakeholder]
        ToAdjustInvoiceLineQuantity = 140,

        [Description("To Modify Cashup Entries")]
        [Category("Admin 05")]
        [LegacyPermissionCode("CA170")]
        [Stakeholder]
        ToModifyCashupEntries = 155,

        [Description("To Reprint An Invoice")]
        [Category("Admin 05")]
        [LegacyPermissionCode("IN010")]
        [Stakeholder]
        ToRePrintAnInvoice = 160,

        /// <summary>
        /// This member is Admin 01 at value 167, while the other Admin 01 members are 1, 2, 6 and
        /// 35.
        /// </summary>
        [Description("To Convert Delivery Order To Collect")]
        [Category("Admin 01")]
        [LegacyPermissionCode("MT200")]
        [Stakeholder]
        ToConvertDeliveryOrderToCollect = 167,

        [Description("To Run Invoicing")]
        [Category("Admin 05")]
        [LegacyPermissionCode("EX051")]
        [Stakeholder]
        ToRunInvoicing = 232,

        [Description("To Apply Half Half To Items")]
        [Category("Admin 05")]
        [LegacyPermissionCode("IN111")]
        [Stakeholder]
        ToApplyHalfHalfToItems = 234,

        [Description("To Edit An Already Assigned Invoice")]
        [Category("Admin 05")]
        [LegacyPermissionCode("IN100")]
        [Stakeholder]
        ToEditAnAlreadyAssignedInvoice = 268,

        /// <summary>
        /// 1000 is the largest value, well past 268, and its legacy code prefix matches no other
        /// member's.
        /// </summary>
        [Description("To Edit A Foreign Currency")]
        [Category("Admin 05")]
        [LegacyPermissionCode("ZZ001")]
        [Stakeholder]
        ToEditForeignCurrency = 1000,
    }
}
