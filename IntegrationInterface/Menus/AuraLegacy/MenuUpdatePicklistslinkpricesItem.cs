/*
 * Holds one record of the menu-update XML: three int ids and a sequence, plus a string
 * Fkpricescode and the Updatedby and Updateddate strings. XmlSerializer fills each from a child
 * element named like the property.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdatePicklistslinkpricesItem {
    /// <summary>
    /// Int members default to 0 when their element is absent, so after deserialization an explicit
    /// 0 cannot be told apart from a missing value.
    /// </summary>
    private int fkpicklistsidField;
    
    private string fkpricescodeField;
    
    private int picklistslinkpricesidField;
    
    private int sequenceField;
    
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

    public int Fkpicklistsid {
        get {
            return this.fkpicklistsidField;
        }
        set {
            this.fkpicklistsidField = value;
        }
    }
    
    /// <summary>
    /// Kept as a string while Fkpicklistsid is an int, so the two are parsed differently.
    /// </summary>
    public string Fkpricescode {
        get {
            return this.fkpricescodeField;
        }
        set {
            this.fkpricescodeField = value;
        }
    }
    
    public int Picklistslinkpricesid {
        get {
            return this.picklistslinkpricesidField;
        }
        set {
            this.picklistslinkpricesidField = value;
        }
    }
    
    /// <summary>
    /// No ordering rule is enforced; duplicates or gaps pass through.
    /// </summary>
    public int Sequence {
        get {
            return this.sequenceField;
        }
        set {
            this.sequenceField = value;
        }
    }
}
