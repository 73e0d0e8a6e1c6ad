/*
 * Holds one record of the menu-update XML with fkStockNo and StockLocation as strings and Priority
 * and SubCategory as ints, plus Groupmenuversionid and the update strings. XmlSerializer reads
 * each from a same-named element.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdateStockLocationMappingItem {
    private string fkStockNoField;
    
    private int priorityField;
    
    private string stockLocationField;
    
    private int subCategoryField;

    private int groupmenuversionidField;

    private string updatedbyField;

    private string updateddateField;

    public int Groupmenuversionid {
        get {
            return this.groupmenuversionidField;
        }
        set {
            this.groupmenuversionidField = value;
        }
    }

    public string Updatedby
    {
        get
        {
            return this.updatedbyField;
        }
        set
        {
            this.updatedbyField = value;
        }
    }

    public string Updateddate
    {
        get
        {
            return this.updateddateField;
        }
        set
        {
            this.updateddateField = value;
        }
    }

    /// <summary>
    /// The lower-case first letter is part of the element name, so the XML must say fkStockNo, not
    /// FkStockNo.
    /// </summary>
    public string fkStockNo {
        get {
            return this.fkStockNoField;
        }
        set {
            this.fkStockNoField = value;
        }
    }
    
    /// <summary>
    /// No ordering or uniqueness is enforced; ties pass through unchanged.
    /// </summary>
    public int Priority {
        get {
            return this.priorityField;
        }
        set {
            this.priorityField = value;
        }
    }
    
    /// <summary>
    /// Kept as text, so any numeric comparison needs a conversion by the caller.
    /// </summary>
    public string StockLocation {
        get {
            return this.stockLocationField;
        }
        set {
            this.stockLocationField = value;
        }
    }
    
    /// <summary>
    /// An absent element leaves 0.
    /// </summary>
    public int SubCategory {
        get {
            return this.subCategoryField;
        }
        set {
            this.subCategoryField = value;
        }
    }
}
