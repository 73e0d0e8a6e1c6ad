/*
 * Holds one record of the menu-update XML with an int Recipe, a string Stockno and a decimal
 * Quantity, plus Groupmenuversionid and the update strings. XmlSerializer fills each from a child
 * element of the same name.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdateRecipeItem {
    private decimal quantityField;
    
    private int recipeField;
    
    private string stocknoField;
    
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
    /// Parsed with invariant XML rules, so "0.25" gives 0.25, and an empty element fails
    /// deserialization rather than giving 0.
    /// </summary>
    public decimal Quantity {
        get {
            return this.quantityField;
        }
        set {
            this.quantityField = value;
        }
    }
    
    public int Recipe {
        get {
            return this.recipeField;
        }
        set {
            this.recipeField = value;
        }
    }
    
    /// <summary>
    /// Stays as text, so leading zeros such as "007" are kept as written.
    /// </summary>
    public string Stockno {
        get {
            return this.stocknoField;
        }
        set {
            this.stocknoField = value;
        }
    }
}
