/*
 * Data for creating a POS user: employee code, name, abbreviated name, password, user type and
 * optional stakeholder.
 */
using IntegrationInterface.PosUsers;
using System;

namespace AuraCloudInterface.PosUsers;

public class AddPosUserRequest
{
    public string EmployeeCode { get; set; }

    public string Name { get; set; }

    public string AbbreviatedName { get; set; }

    public string Password { get; set; }

    public PosUserType PosUserType { get; set; }

    /// <summary>
    /// Alias that reads and writes PosUserType, so setting either name changes the same value.
    /// </summary>
    [Obsolete("Use PosUserType instead.")]
    public PosUserType EmployeeType { get => PosUserType; set => PosUserType = value; }

    public Constants.Stakeholder? Stakeholder { get; set; }
}
