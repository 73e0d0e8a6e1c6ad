namespace AuraCloudInterface.ExternalIntegration;

/// <summary>
/// RunIntegrationJobRequest
/// </summary>
public class RunIntegrationJobRequest { }
