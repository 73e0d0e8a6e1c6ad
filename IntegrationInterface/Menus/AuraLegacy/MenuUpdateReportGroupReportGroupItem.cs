/*
 * Holds the report group data nested in MenuUpdateReportGroup, which XmlSerializer deserializes
 * from same-named elements. Its types differ from the sibling records: Groupmenuversionid is a
 * ushort, Updatedby is an int and Singlestorelink is an untyped object.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdateReportGroupReportGroupItem {
    private int advertisingField;
    
    private string descriptionField;
    
    private decimal royaltyField;
    
    private ushort groupmenuversionidField;

    private int reportgroupidField;
    
    private int updatedbyField;
    
    private string updateddateField;
    
    private object singlestorelinkField;

    /// <summary>
    /// The ushort range is 0 to 65535, so a value such as 70000 or -1 fails deserialization of the
    /// whole document.
    /// </summary>
    public ushort Groupmenuversionid {
        get {
            return this.groupmenuversionidField;
        }
        set {
            this.groupmenuversionidField = value;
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
    
    public int Reportgroupid {
        get {
            return this.reportgroupidField;
        }
        set {
            this.reportgroupidField = value;
        }
    }
    
    public int Advertising {
        get {
            return this.advertisingField;
        }
        set {
            this.advertisingField = value;
        }
    }
    
    public decimal Royalty {
        get {
            return this.royaltyField;
        }
        set {
            this.royaltyField = value;
        }
    }
    
    /// <summary>
    /// Numeric here though a string elsewhere, so a non-numeric Updatedby fails deserialization.
    /// </summary>
    public int Updatedby {
        get {
            return this.updatedbyField;
        }
        set {
            this.updatedbyField = value;
        }
    }
    
    public string Updateddate {
        get {
            return this.updateddateField;
        }
        set {
            this.updateddateField = value;
        }
    }
    
    /// <summary>
    /// Typed as object, so XmlSerializer does not turn the element's text into a string or number;
    /// callers get the raw XML node form.
    /// </summary>
    public object Singlestorelink {
        get {
            return this.singlestorelinkField;
        }
        set {
            this.singlestorelinkField = value;
        }
    }
}
