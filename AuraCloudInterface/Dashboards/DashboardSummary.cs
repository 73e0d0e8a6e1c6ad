/*
 * A named dashboard entry carrying untyped data and a poll interval.
 */
using AuraCloudInterface.Base;


namespace AuraCloudInterface.Dashboards;

public class DashboardSummary : EntityNameSummary
{
    public object Data { get; set; }
    public TimeSpan PollInterval { get; set; }
}
