/*
 * Holds one record of the menu-update XML for XmlSerializer. It mixes numeric members (ints and a
 * decimal Price), which the serializer parses itself, with string members such as Compulsory,
 * which pass through as raw text. Unlike MenuUpdatePicklistitemsItem, Fkcatmenucode here is an
 * int, so a non-numeric element fails deserialization instead of being kept as text.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdatePicklistsItem {
    private string compulsoryField;
    
    private string descriptionField;
    
    private int fkcatmenucodeField;
    
    private string fkpricescodeField;
    
    private int idField;
    
    private decimal priceField;
    
    private int selectioncountField;
    
    private int sequenceField;
    
    private int groupmenuversionidField;

    private string updatedbyField;

    private string updateddateField;

    /// <summary>
    /// An absent element leaves the default 0.
    /// </summary>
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

    /// <summary>
    /// Stored as text; no date parsing or validation is done here.
    /// </summary>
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
    /// Kept as raw text; no boolean conversion happens in this type.
    /// </summary>
    public string Compulsory {
        get {
            return this.compulsoryField;
        }
        set {
            this.compulsoryField = value;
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
    
    public int Fkcatmenucode {
        get {
            return this.fkcatmenucodeField;
        }
        set {
            this.fkcatmenucodeField = value;
        }
    }
    
    public string Fkpricescode {
        get {
            return this.fkpricescodeField;
        }
        set {
            this.fkpricescodeField = value;
        }
    }
    
    /// <summary>
    /// The element name must be exactly ID, since XmlSerializer matches names case-sensitively.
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
    /// XmlSerializer reads decimals with invariant formatting, so "12.50" gives 12.50 while "12,50"
    /// fails the whole deserialization.
    /// </summary>
    public decimal Price {
        get {
            return this.priceField;
        }
        set {
            this.priceField = value;
        }
    }
    
    public int Selectioncount {
        get {
            return this.selectioncountField;
        }
        set {
            this.selectioncountField = value;
        }
    }
    
    public int Sequence {
        get {
            return this.sequenceField;
        }
        set {
            this.sequenceField = value;
        }
    }
}
