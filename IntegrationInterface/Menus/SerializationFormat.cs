namespace IntegrationInterface.Menus;

/// <summary>
/// The format in which this menu is serialized. Used to select the desired menu deserializer.
/// </summary>
public enum SerializationFormat
{
    /// <summary>
    /// This is the standard Aura format used by all versions up to this point
    /// </summary>
    Aura = 1,
    /// <summary>
    ///  This includes an uint ID for print classes and replaces 0 with double.MaxValue for time limits in float64 fields
    /// </summary>
    AuraSST = 2,
    /// <summary>
    /// This is the Menu Builder format used for the Sandbox menus
    /// </summary>
    AuraMenuBuilder = 3,
    /// <summary>
    /// .pro files
    /// </summary>
    AuraLegacy = 4
}
