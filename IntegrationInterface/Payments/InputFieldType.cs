namespace IntegrationInterface.Payments;

public enum InputFieldType
{
    /// <summary>
    /// A value with money formatting and two decimal places 
    /// </summary>
    Currency = 1,
    /// <summary>
    /// A value with no decimal places
    /// </summary>
    Integer,
    /// <summary>
    /// Any value
    /// </summary>
    Text,
    /// <summary>
    /// Only allows 0-9 A-Z and '-' characters
    /// </summary>
    OrderNumber,
    /// <summary>
    /// A textbox which only allows numbers
    /// </summary>
    TillId,
    /// <summary>
    /// A textbox which allows letters and numbers
    /// </summary>
    StoreId,
    /// <summary>
    /// These follow StoreId implicitly, so reordering above them changes their numbers.
    /// </summary>
    CellphoneNumber,
    PaymentAmount,
    UnpromptedOutstandingAmount
}
