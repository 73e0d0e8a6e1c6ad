namespace IntegrationInterface.Receipts;

/// <summary>
/// Plain sequential values, not bit flags: Bold | Large gives 0x03, which is IgnoreLastColumn.
/// </summary>
public enum ReceiptPrintStyles
{
    Normal = 0x00,
    Bold = 0x01,
    Large = 0x02,
    IgnoreLastColumn = 0x03,
    /// <summary>
    /// In the progressive print sales report receipt, only the sales total should print in large/double height text
    /// </summary>
    DoubleHeightOnlyAfterSeparator = 0x04,
    /// <summary>
    /// Used to indent everything other than the divided line in the progressive print receipt
    /// </summary>
    IndentNonDoubleHeightRows = 0x05,
}

/// <summary>
/// Alignments of fields when printed on a receipt
/// </summary>
public enum ReceiptFieldAlignments
{
    /// <summary>
    /// Zero-based, so Left is the default alignment.
    /// </summary>
    Left,
    Center,
    Right,
    /// <summary>
    /// Cursor will move to the center of the table cell, but if the text would overlap to the left, it will
    /// move right enough to fit within the cell. This is used to align postfixes eg '15 6/10' so that the numerator and denominator are rendered underneath each other when printed. 
    /// </summary>
    CenterAroundPrefix,
    /// <summary>
    /// Follow CenterAroundPrefix implicitly as 4 and 5.
    /// </summary>
    LeftRightJustify,
    LeftRightAroundWidest,
}

/// <summary>
/// Zero-based, so an unset field type reads as Text.
/// </summary>
public enum ReceiptFieldTypes
{
    Text,
    Image,
    LineBreak,
    LineFeed,
    /// <summary>
    /// Will move the cursor to the start of a new line and print its contents in each cell of the given row. Value should be applied to each child.
    /// </summary>
    Table,
    /// <summary>
    /// A static text which doesn't move on its own
    /// </summary>
    StaticText,
    /// <summary>
    /// Will concatenate the contents of each field in the table row. Used for printing an invoice item with VAT or to print kitchen slip quantity and checkbox.
    /// </summary>
    CombinedFields,
    /// <summary>
    /// This is populated after the print request when floating fields are updated
    /// </summary>
    FiscalResponseData
}
