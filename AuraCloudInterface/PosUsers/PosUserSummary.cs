/*
 * Summary of a POS user that extends EntityNameSummary. It adds store id, abbreviated name,
 * employee number, user type, user id, password hash, enabled flag and hourly wage.
 */
using AuraCloudInterface.Base;
using IntegrationInterface.PosUsers;
using System;
using System.Text.Json.Serialization;

namespace AuraCloudInterface.PosUsers;

public class PosUserSummary : EntityNameSummary
{
    public string StoreId { get; set; }

    public string AbbreviatedName { get; set; }

    /// <summary>
    /// Read-only alias that returns EmployeeNumber.
    /// </summary>
    [Obsolete] public string EmployeeCode => EmployeeNumber;

    public string EmployeeNumber { get; set; }

    public PosUserType PosUserType { get; set; }

    /// <summary>
    /// JsonInclude opts this private setter into System.Text.Json, so an EmployeeType value in JSON
    /// input sets PosUserType. It has no getter, so it adds nothing to output.
    /// </summary>
    [Obsolete("Use PosUserType instead.")]
    [JsonInclude]
    private PosUserType EmployeeType { set => PosUserType = value; }

    public int UserId { get; set; }

    public string PasswordHash { get; set; }

    public bool IsEnabled { get; set; }

    public decimal HourlyWage { get; set; }
}
