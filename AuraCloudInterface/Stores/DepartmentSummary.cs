/*
 * Adds nothing to EntityNameSummary and only gives that shape its own type.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Stores;

public class DepartmentSummary : EntityNameSummary;
