/*
 * Holds one record of the menu-update XML made of int fields (ID, Commission, External,
 * ReferencedLocation, SystemLocation, Worksheet, Groupmenuversionid) and the Description,
 * Singlestorelink and update strings. XmlSerializer binds all of them to same-named elements.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdateStockLocationItem {
    /// <summary>
    /// Int members default to 0 when their element is absent, so a missing element and an explicit
    /// 0 read the same.
    /// </summary>
    private int commissionField;
    
    private string descriptionField;
    
    private int externalField;
    
    private int idField;

    private int referencedLocationField;

    private int systemLocationField;

    private int worksheetField;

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

    public int Commission {
        get {
            return this.commissionField;
        }
        set {
            this.commissionField = value;
        }
    }
    
    public string Description {
        get {
            return this.descriptionField;
        }
        set {
            this.descriptionField = value;
        }
    }
    
    public int External {
        get {
            return this.externalField;
        }
        set {
            this.externalField = value;
        }
    }
    
    /// <summary>
    /// The element must be named ID in that casing for XmlSerializer to bind it.
    /// </summary>
    public int ID {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }

    /// <summary>
    /// An auto-property with no named backing field, typed string here, whereas
    /// MenuUpdateReportGroupReportGroupItem types the same element name as object; here the element
    /// text arrives as a plain string.
    /// </summary>
    public string Singlestorelink { get; set; }

    /// <summary>
    /// Stored as a plain int; nothing here checks that it matches the ID of another location
    /// record.
    /// </summary>
    public int ReferencedLocation {
        get {
            return this.referencedLocationField;
        }
        set {
            this.referencedLocationField = value;
        }
    }
    
    public int SystemLocation {
        get {
            return this.systemLocationField;
        }
        set {
            this.systemLocationField = value;
        }
    }
    
    public int Worksheet {
        get {
            return this.worksheetField;
        }
        set {
            this.worksheetField = value;
        }
    }
}
