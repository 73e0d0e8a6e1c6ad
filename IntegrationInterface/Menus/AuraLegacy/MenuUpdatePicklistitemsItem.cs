/*
 * Holds one record of the legacy menu-update XML, which XmlSerializer reads and writes through its
 * public read/write properties, each mapped by name to a child element. The fkcatmenucode text is
 * kept as a string and is exposed a second time as a nullable int by FKCatMenuCode. That property
 * converts the text on every read and, having no setter, is not serialized.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;

/// <summary>
/// Anonymous XML type: XmlSerializer binds each public read/write property to an element with the
/// same case-sensitive name, so renaming a property changes the element it reads.
/// </summary>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdatePicklistitemsItem {
    private string fkcatmenucodeField;
    
    private int fkpicklistsidField;
    
    private string fkpricescodeField;
    
    private string picklistitemsidField;
    
    private int selectioncountField;
    
    private int sequenceField;
    
    private string sizeField;
    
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

    public string Fkcatmenucode {
        get {
            return this.fkcatmenucodeField;
        }
        set {
            this.fkcatmenucodeField = value;
        }
    }

    /// <summary>
    /// Returns null when the text is null or empty; otherwise Convert.ToInt32 parses it, so "42"
    /// gives 42, while "A1" throws FormatException and "3000000000" throws OverflowException rather
    /// than giving null.
    /// </summary>
    public int? FKCatMenuCode {
        get {
            if (!string.IsNullOrEmpty(this.fkcatmenucodeField))
                return Convert.ToInt32(this.fkcatmenucodeField);
            else
                return null;
        }
    }
    
    public int Fkpicklistsid {
        get {
            return this.fkpicklistsidField;
        }
        set {
            this.fkpicklistsidField = value;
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
    
    public string Picklistitemsid {
        get {
            return this.picklistitemsidField;
        }
        set {
            this.picklistitemsidField = value;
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
    
    public string Size {
        get {
            return this.sizeField;
        }
        set {
            this.sizeField = value;
        }
    }
}
