/*
 * Holds one record of the menu-update XML, which XmlSerializer fills from child elements named
 * like its public read/write properties. Most flags and several amounts, among them Active,
 * Grosscost and Unitcost, stay as raw strings, and a handful of members are typed object, so their
 * content is left unparsed. Only Unitcost gets a typed view: UnitCost_Value parses it through the
 * ParseNullableDecimal extension on each read and, having no setter, is not serialized. Catcode,
 * Stocktype and the decimal members VATRate, Wastage and Yield are parsed by the serializer, so
 * bad text in any of them fails the whole deserialization.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;
using global::Aura.Common.Extensions;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdateStockItem {
    /// <summary>
    /// Kept as text; unlike EatIn on MenuUpdateRecipeEatInItem, no bool view is offered for it.
    /// </summary>
    private string activeField;
    
    private string automanufactureField;
    
    private string canbemanufacturedField;
    
    private string canbeprocessedField;
    
    /// <summary>
    /// Int members default to 0 when their element is absent, and make deserialization throw when
    /// the element holds non-numeric text.
    /// </summary>
    private int catcodeField;
    
    private string coField;
    
    private string controllabField;
    
    /// <summary>
    /// Object-typed members receive the raw XML node form from XmlSerializer, not a string or
    /// number, unless the element carries an xsi:type.
    /// </summary>
    private object depositvalueField;
    
    private object excludeworksheetField;
    
    /// <summary>
    /// Held as a string while Wastage and Yield are decimals, so Grosscost is never validated as a
    /// number here.
    /// </summary>
    private string grosscostField;
    
    private string hOCodeField;
    
    private string itemdescField;
    
    private object lastmanufdateField;
    
    private object lastpurchasedateField;
    
    private string measureField;
    
    private string optionalField;
    
    private object optionalinuseField;
    
    private string optlevelField;
    
    private object orderpackdescField;
    
    private string orderpacksizeField;
    
    private object pricelockField;
    
    private string processedmeasureField;
    
    private string stocknoField;
    
    private int stocktypeField;
    
    private string submenuField;
    
    private string unitcostField;
    
    private string vatexemptField;
    
    private decimal vATRateField;
    
    private decimal wastageField;
    
    private decimal yieldField;

    private int groupmenuversionidField;

    private string updatedbyField;

    private string updateddateField;

    /// <summary>
    /// An absent element leaves 0; this value is not compared with any other record here.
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

    public string Active {
        get {
            return this.activeField;
        }
        set {
            this.activeField = value;
        }
    }
    
    public string Automanufacture {
        get {
            return this.automanufactureField;
        }
        set {
            this.automanufactureField = value;
        }
    }
    
    /// <summary>
    /// The attribute pins the element name to Canbemanufactured, so the property can be renamed or
    /// recased without changing the XML it reads; the other members have no such attribute and bind
    /// by property name.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Canbemanufactured")]
    public string CanBeManufactured {
        get {
            return this.canbemanufacturedField;
        }
        set {
            this.canbemanufacturedField = value;
        }
    }
    
    public string Canbeprocessed {
        get {
            return this.canbeprocessedField;
        }
        set {
            this.canbeprocessedField = value;
        }
    }
    
    public int Catcode {
        get {
            return this.catcodeField;
        }
        set {
            this.catcodeField = value;
        }
    }
    
    public string Co {
        get {
            return this.coField;
        }
        set {
            this.coField = value;
        }
    }
    
    public string Controllab {
        get {
            return this.controllabField;
        }
        set {
            this.controllabField = value;
        }
    }
    
    public object Depositvalue {
        get {
            return this.depositvalueField;
        }
        set {
            this.depositvalueField = value;
        }
    }
    
    public object Excludeworksheet {
        get {
            return this.excludeworksheetField;
        }
        set {
            this.excludeworksheetField = value;
        }
    }
    
    public string Grosscost {
        get {
            return this.grosscostField;
        }
        set {
            this.grosscostField = value;
        }
    }
    
    /// <summary>
    /// The element name is HOCode exactly, matching the property's casing.
    /// </summary>
    public string HOCode {
        get {
            return this.hOCodeField;
        }
        set {
            this.hOCodeField = value;
        }
    }
    
    /// <summary>
    /// An absent element leaves null, so callers reading it must allow for that.
    /// </summary>
    public string Itemdesc {
        get {
            return this.itemdescField;
        }
        set {
            this.itemdescField = value;
        }
    }
    
    public object Lastmanufdate {
        get {
            return this.lastmanufdateField;
        }
        set {
            this.lastmanufdateField = value;
        }
    }
    
    public object Lastpurchasedate {
        get {
            return this.lastpurchasedateField;
        }
        set {
            this.lastpurchasedateField = value;
        }
    }
    
    public string Measure {
        get {
            return this.measureField;
        }
        set {
            this.measureField = value;
        }
    }
    
    public string Optional {
        get {
            return this.optionalField;
        }
        set {
            this.optionalField = value;
        }
    }
    
    public object Optionalinuse {
        get {
            return this.optionalinuseField;
        }
        set {
            this.optionalinuseField = value;
        }
    }
    
    public string Optlevel {
        get {
            return this.optlevelField;
        }
        set {
            this.optlevelField = value;
        }
    }
    
    public object Orderpackdesc {
        get {
            return this.orderpackdescField;
        }
        set {
            this.orderpackdescField = value;
        }
    }
    
    public string Orderpacksize {
        get {
            return this.orderpacksizeField;
        }
        set {
            this.orderpacksizeField = value;
        }
    }
    
    public object Pricelock {
        get {
            return this.pricelockField;
        }
        set {
            this.pricelockField = value;
        }
    }
    
    public string Processedmeasure {
        get {
            return this.processedmeasureField;
        }
        set {
            this.processedmeasureField = value;
        }
    }
    
    /// <summary>
    /// Kept as text, so a value such as "00123" keeps its leading zeros.
    /// </summary>
    public string Stockno {
        get {
            return this.stocknoField;
        }
        set {
            this.stocknoField = value;
        }
    }
    
    /// <summary>
    /// An int, so its element must hold whole-number text; "2.0" fails deserialization.
    /// </summary>
    public int Stocktype {
        get {
            return this.stocktypeField;
        }
        set {
            this.stocktypeField = value;
        }
    }
    
    public string Submenu {
        get {
            return this.submenuField;
        }
        set {
            this.submenuField = value;
        }
    }

    /// <summary>
    /// Computed from the Unitcost text on every read, so a change to Unitcost shows up on the next
    /// read; the field is left untouched, and what null, empty or malformed text gives depends on
    /// ParseNullableDecimal.
    /// </summary>
    public decimal? UnitCost_Value => this.unitcostField.ParseNullableDecimal();

    /// <summary>
    /// Only this text is serialized; UnitCost_Value is a read-only view over it.
    /// </summary>
    public string Unitcost {
        get {
            return this.unitcostField;
        }
        set {
            this.unitcostField = value;
        }
    }
    
    public string Vatexempt {
        get {
            return this.vatexemptField;
        }
        set {
            this.vatexemptField = value;
        }
    }
    
    /// <summary>
    /// Parsed with invariant formatting, so "17.5" gives 17.5 and "17,5" makes XmlSerializer throw.
    /// </summary>
    public decimal VATRate {
        get {
            return this.vATRateField;
        }
        set {
            this.vATRateField = value;
        }
    }
    
    public decimal Wastage {
        get {
            return this.wastageField;
        }
        set {
            this.wastageField = value;
        }
    }
    
    /// <summary>
    /// No range check is made: zero, negative values or values above 100 pass through as read.
    /// </summary>
    public decimal Yield {
        get {
            return this.yieldField;
        }
        set {
            this.yieldField = value;
        }
    }
}
