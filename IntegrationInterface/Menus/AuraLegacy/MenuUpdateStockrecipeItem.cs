/*
 * Holds one record of the menu-update XML that pairs two stock number strings, Fkstockstockno and
 * Fkstockstockno_ingredient, with a decimal Qtystockitem and an int Stockrecipeid, plus
 * Groupmenuversionid and the update strings. XmlSerializer binds each to a same-named element.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdateStockrecipeItem {
    /// <summary>
    /// Nothing here stops the two stock numbers from being equal or either from being null.
    /// </summary>
    private string fkstockstocknoField;
    
    private string fkstockstockno_ingredientField;
    
    private decimal qtystockitemField;
    
    private int stockrecipeidField;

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

    public string Fkstockstockno {
        get {
            return this.fkstockstocknoField;
        }
        set {
            this.fkstockstocknoField = value;
        }
    }
    
    /// <summary>
    /// The underscore is part of the element name that XmlSerializer looks for.
    /// </summary>
    public string Fkstockstockno_ingredient {
        get {
            return this.fkstockstockno_ingredientField;
        }
        set {
            this.fkstockstockno_ingredientField = value;
        }
    }
    
    /// <summary>
    /// Invariant decimal parsing: "1.5" gives 1.5, while an empty or comma-decimal element makes
    /// deserialization throw. No sign or range check is made.
    /// </summary>
    public decimal Qtystockitem {
        get {
            return this.qtystockitemField;
        }
        set {
            this.qtystockitemField = value;
        }
    }
    
    public int Stockrecipeid {
        get {
            return this.stockrecipeidField;
        }
        set {
            this.stockrecipeidField = value;
        }
    }
}
