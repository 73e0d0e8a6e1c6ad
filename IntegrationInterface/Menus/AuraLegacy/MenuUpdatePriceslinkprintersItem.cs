/*
 * Holds one record of the menu-update XML that pairs an int Fkpricesid with a Printer string,
 * together with Groupmenuversionid and the Updatedby and Updateddate strings. XmlSerializer binds
 * all of them through same-named elements.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdatePriceslinkprintersItem {
    private int fkpricesidField;
    
    private string printerField;
    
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
    /// A non-numeric element fails deserialization; an absent one leaves 0.
    /// </summary>
    public int Fkpricesid {
        get {
            return this.fkpricesidField;
        }
        set {
            this.fkpricesidField = value;
        }
    }
    
    /// <summary>
    /// Free text that is not checked against any known value; an absent element leaves it null.
    /// </summary>
    public string Printer {
        get {
            return this.printerField;
        }
        set {
            this.printerField = value;
        }
    }
}
