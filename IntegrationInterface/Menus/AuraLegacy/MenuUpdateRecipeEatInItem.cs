/*
 * Holds one record of the menu-update XML with a recipe, a stock number and a quantity, plus an
 * EatIn flag kept as raw text. IsEatIn converts that text to a bool through the ParseBool
 * extension on every read. Being get-only, IsEatIn is not written by XmlSerializer, so only EatIn
 * round-trips.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;
using global::Aura.Common.Extensions;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdateRecipeEatInItem {
    private string eatInStringField;
    
    private decimal quantityField;
    
    private int recipeField;
    
    private string stocknoField;
    
    /// <summary>
    /// This type carries RecipeEatInId where the sibling types carry Groupmenuversionid.
    /// </summary>
    private int recipeEatInIdField;

    private string updatedbyField;

    private string updateddateField;

    public int RecipeEatInId {
        get {
            return this.recipeEatInIdField;
        }
        set {
            this.recipeEatInIdField = value;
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
    
    public string Stockno {
        get {
            return this.stocknoField;
        }
        set {
            this.stocknoField = value;
        }
    }
    
    public string EatIn {
        get {
            return this.eatInStringField;
        }
        set {
            this.eatInStringField = value;
        }
    }

    /// <summary>
    /// Extension calls accept a null receiver, so a null EatIn reaches ParseBool, and the outcome
    /// is whatever that method returns or throws.
    /// </summary>
    public bool IsEatIn => this.eatInStringField.ParseBool();
}
