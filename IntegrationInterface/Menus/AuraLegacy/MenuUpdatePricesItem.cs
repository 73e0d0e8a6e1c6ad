/*
 * Holds one item's data as XmlSerializer reads it from or writes it to XML. The serializer creates
 * instances through the implicit parameterless constructor and fills them through the public
 * setters. Each read-write property maps to a child element named exactly like the property, and
 * matching is case-sensitive, so renaming a property changes which element it accepts. Members
 * typed int, long or decimal need parseable text: an absent element leaves 0, while an empty or
 * malformed one makes the whole Deserialize call throw. String and object members accept any
 * content.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;
using global::Aura.Common.Extensions;

/// <summary>
/// Maps one priced menu item from a menu update document. Numeric values that may arrive empty are
/// kept as strings and parsed on demand by the _Value properties.
/// </summary>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdatePricesItem {
    /// <summary>
    /// Typed as object, so XmlSerializer fills it with whatever content the element carries rather
    /// than a typed value; callers must inspect the runtime type.
    /// </summary>
    private object allowpriceoverrideField;
    
    /// <summary>
    /// String members like this one hold the element text exactly as read. This class applies no
    /// trimming, conversion or validation to them, so any interpretation happens in the caller.
    /// </summary>
    private string applyAutomaticChargeField;
    
    private string barcodeField;
    
    /// <summary>
    /// With no xsi:type attribute on the element, XmlSerializer fills an object member with an
    /// XmlNode array holding the element's content, not with a string. Callers reading the value
    /// must unwrap those nodes.
    /// </summary>
    private object barcodequantityField;
    
    private string bkprintField;
    
    private string canBeManufacturedField;
    
    private string catmenucodeField;
    
    /// <summary>
    /// Absent gives 0, and an empty element such as &lt;Clrbrush/&gt; throws during deserialization
    /// because an empty string is not a valid int.
    /// </summary>
    private int clrbrushField;
    
    private long clrfontField;
    
    private string coField;
    
    private string codeField;
    
    private object commissionField;
    
    /// <summary>
    /// When the element is missing, this stays 0, which cannot be told apart from an explicit 0 in
    /// the XML.
    /// </summary>
    private int fkreportgroupidField;
    
    private int fkstocklocationidField;
    
    private string hOCodeField;
    
    private string inactiveField;
    
    private int inoroutField;
    
    private object invpathtofileField;
    
    private string ischildField;
    
    private object iscommissionpercentField;
    
    private string isspecialField;
    
    private string itemdescField;
    
    private string labeldescField;
    
    private object newsortorderField;
    
    private string noinvprintField;
    
    private string optionalField;
    
    private string optionalinuseField;
    
    private object pathtofileField;
    
    private string pick1Field;
    
    private string pick2Field;
    
    private string pick3Field;
    
    private string pick4Field;
    
    private string pick5Field;
    
    private string pick6Field;
    
    private string priceField;
    
    /// <summary>
    /// Price2 and Price3 have no _Value counterpart, so code that needs them as numbers must parse
    /// the raw strings itself.
    /// </summary>
    private string price2Field;
    
    private string price2exclField;
    
    private string price3Field;
    
    private string price3exclField;
    
    private object pricelockField;
    
    private object quantitypromptField;
    
    private int recipeField;
    
    private object screensaverField;
    
    private int shelfLifeField;
    
    private string sizeField;
    
    private int sortorderField;
    
    /// <summary>
    /// UnitCost_Value reads this field directly, so it always reflects the most recent value
    /// assigned through Unitcost.
    /// </summary>
    private string unitcostField;
    
    private string unitfcpField;
    
    private string vatexclField;
    
    private string vatexemptField;
    
    private decimal vATRateField;
    
    private string typeField;
    
    private string displayOnScreenField;

    /// <summary>
    /// An int like the other id members, so a missing element yields 0 rather than null.
    /// </summary>
    private int groupmenuversionidField;

    private string updatedbyField;

    /// <summary>
    /// The update date is kept as text, so no date format or culture is applied when reading.
    /// Comparing or sorting dates needs explicit parsing by the caller.
    /// </summary>
    private string updateddateField;

    /// <summary>
    /// Declared as a plain get/set pair with no validation, so negative or zero ids are stored as
    /// given.
    /// </summary>
    public int Groupmenuversionid {
        get {
            return this.groupmenuversionidField;
        }
        set {
            this.groupmenuversionidField = value;
        }
    }

    /// <summary>
    /// XmlSerializer omits a string element entirely when its value is null on output, so a null
    /// Updatedby disappears from the written XML.
    /// </summary>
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

    public object Allowpriceoverride {
        get {
            return this.allowpriceoverrideField;
        }
        set {
            // Any object can be assigned here, but serializing a runtime type the serializer was
            // not told about throws InvalidOperationException. Strings and primitive values write
            // normally.
            this.allowpriceoverrideField = value;
        }
    }
    
    /// <summary>
    /// The element must be named ApplyAutomaticCharge with this exact casing; a lowercase variant
    /// is ignored as unknown and leaves the property null.
    /// </summary>
    public string ApplyAutomaticCharge {
        get {
            return this.applyAutomaticChargeField;
        }
        set {
            this.applyAutomaticChargeField = value;
        }
    }

    /// <summary>
    /// Auto-property with no backing field, but XmlSerializer still maps it to an element named
    /// Dwcode.
    /// </summary>
    public string Dwcode { get; set; }
    
    public string Barcode {
        get {
            return this.barcodeField;
        }
        set {
            this.barcodeField = value;
        }
    }
    
    /// <summary>
    /// After deserialization this holds whatever the serializer produced for the element's content,
    /// so numeric use needs a runtime type check first.
    /// </summary>
    public object Barcodequantity {
        get {
            return this.barcodequantityField;
        }
        set {
            this.barcodequantityField = value;
        }
    }
    
    public string Bkprint {
        get {
            return this.bkprintField;
        }
        set {
            this.bkprintField = value;
        }
    }
    
    public string CanBeManufactured {
        get {
            return this.canBeManufacturedField;
        }
        set {
            this.canBeManufacturedField = value;
        }
    }
    
    public string Catmenucode {
        get {
            return this.catmenucodeField;
        }
        set {
            this.catmenucodeField = value;
        }
    }
    
    public int Clrbrush {
        get {
            return this.clrbrushField;
        }
        set {
            this.clrbrushField = value;
        }
    }
    
    /// <summary>
    /// long rather than int, so values above Int32.MaxValue deserialize without overflow.
    /// </summary>
    public long Clrfont {
        get {
            return this.clrfontField;
        }
        set {
            this.clrfontField = value;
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
    
    /// <summary>
    /// An empty &lt;Code/&gt; element yields an empty string, while a missing element leaves null.
    /// Code comparing codes should treat both cases.
    /// </summary>
    public string Code {
        get {
            return this.codeField;
        }
        set {
            this.codeField = value;
        }
    }
    
    public object Commission {
        get {
            return this.commissionField;
        }
        set {
            this.commissionField = value;
        }
    }
    
    public int Fkreportgroupid {
        get {
            return this.fkreportgroupidField;
        }
        set {
            this.fkreportgroupidField = value;
        }
    }
    
    public int Fkstocklocationid {
        get {
            return this.fkstocklocationidField;
        }
        set {
            this.fkstocklocationidField = value;
        }
    }
    
    /// <summary>
    /// The element name is HOCode with two capitals; XML produced with other casing does not bind
    /// here.
    /// </summary>
    public string HOCode {
        get {
            return this.hOCodeField;
        }
        set {
            this.hOCodeField = value;
        }
    }
    
    public string Inactive {
        get {
            return this.inactiveField;
        }
        set {
            this.inactiveField = value;
        }
    }
    
    /// <summary>
    /// Absent or zero both read as 0; no range is enforced, so any int value is accepted.
    /// </summary>
    public int Inorout {
        get {
            return this.inoroutField;
        }
        set {
            this.inoroutField = value;
        }
    }
    
    /// <summary>
    /// Object-typed like Pathtofile, so a file path arrives as raw node content rather than a
    /// string.
    /// </summary>
    public object Invpathtofile {
        get {
            return this.invpathtofileField;
        }
        set {
            this.invpathtofileField = value;
        }
    }
    
    public string Ischild {
        get {
            return this.ischildField;
        }
        set {
            this.ischildField = value;
        }
    }
    
    public object Iscommissionpercent {
        get {
            return this.iscommissionpercentField;
        }
        set {
            this.iscommissionpercentField = value;
        }
    }
    
    public string Isspecial {
        get {
            return this.isspecialField;
        }
        set {
            this.isspecialField = value;
        }
    }
    
    public string Itemdesc {
        get {
            return this.itemdescField;
        }
        set {
            this.itemdescField = value;
        }
    }
    
    public string Labeldesc {
        get {
            return this.labeldescField;
        }
        set {
            this.labeldescField = value;
        }
    }
    
    /// <summary>
    /// Newsortorder is object while Sortorder is int, so only Sortorder rejects empty or
    /// non-numeric text.
    /// </summary>
    public object Newsortorder {
        get {
            return this.newsortorderField;
        }
        set {
            this.newsortorderField = value;
        }
    }
    
    public string Noinvprint {
        get {
            return this.noinvprintField;
        }
        set {
            this.noinvprintField = value;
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
    
    public string Optionalinuse {
        get {
            return this.optionalinuseField;
        }
        set {
            this.optionalinuseField = value;
        }
    }
    
    public object Pathtofile {
        get {
            return this.pathtofileField;
        }
        set {
            this.pathtofileField = value;
        }
    }
    
    /// <summary>
    /// Pick1 through Pick6 are six independent string elements with no shared storage. Setting one
    /// never affects another.
    /// </summary>
    public string Pick1 {
        get {
            return this.pick1Field;
        }
        set {
            this.pick1Field = value;
        }
    }
    
    public string Pick2 {
        get {
            return this.pick2Field;
        }
        set {
            this.pick2Field = value;
        }
    }
    
    public string Pick3 {
        get {
            return this.pick3Field;
        }
        set {
            this.pick3Field = value;
        }
    }
    
    public string Pick4 {
        get {
            return this.pick4Field;
        }
        set {
            this.pick4Field = value;
        }
    }
    
    public string Pick5 {
        get {
            return this.pick5Field;
        }
        set {
            this.pick5Field = value;
        }
    }
    
    public string Pick6 {
        get {
            return this.pick6Field;
        }
        set {
            this.pick6Field = value;
        }
    }
    
    /// <summary>
    /// Raw text of the price; use Price_Value for arithmetic so that an empty element does not fail
    /// deserialization.
    /// </summary>
    public string Price {
        get {
            return this.priceField;
        }
        set {
            this.priceField = value;
        }
    }

    /// <summary>
    /// Read-only, so it is never written to XML; it recomputes on every read from the raw Price
    /// string by ParseNullableDecimal.
    /// </summary>
    public decimal? Price_Value => this.priceField.ParseNullableDecimal();

    public string Price2 {
        get {
            return this.price2Field;
        }
        set {
            this.price2Field = value;
        }
    }
    
    public string Price2excl {
        get {
            return this.price2exclField;
        }
        set {
            this.price2exclField = value;
        }
    }
    
    public string Price3 {
        get {
            return this.price3Field;
        }
        set {
            this.price3Field = value;
        }
    }
    
    public string Price3excl {
        get {
            return this.price3exclField;
        }
        set {
            this.price3exclField = value;
        }
    }

    /// <summary>
    /// Auto-property with no backing field; XmlSerializer maps it to an element named Lockedout.
    /// </summary>
    public string Lockedout {
        get;
        set;
    }
    
    /// <summary>
    /// Pricelock is object-typed, so a flag value here must be read from the deserialized nodes
    /// rather than tested as a string.
    /// </summary>
    public object Pricelock {
        get {
            return this.pricelockField;
        }
        set {
            this.pricelockField = value;
        }
    }
    
    public object Quantityprompt {
        get {
            return this.quantitypromptField;
        }
        set {
            this.quantitypromptField = value;
        }
    }
    
    /// <summary>
    /// An int, so the element must hold whole-number text; a value such as 1.5 throws during
    /// deserialization.
    /// </summary>
    public int Recipe {
        get {
            return this.recipeField;
        }
        set {
            this.recipeField = value;
        }
    }
    
    public object Screensaver {
        get {
            return this.screensaverField;
        }
        set {
            this.screensaverField = value;
        }
    }
    
    /// <summary>
    /// Maps to an element named ShelfLife with that casing. A missing element reads as 0, the same
    /// as an explicit zero.
    /// </summary>
    public int ShelfLife {
        get {
            return this.shelfLifeField;
        }
        set {
            this.shelfLifeField = value;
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
    
    /// <summary>
    /// Absent elements leave 0, so items without a sort order all share the same position value.
    /// </summary>
    public int Sortorder {
        get {
            return this.sortorderField;
        }
        set {
            this.sortorderField = value;
        }
    }

    /// <summary>
    /// Read-only parse of Unitcost by ParseNullableDecimal, recomputed on each read and ignored by
    /// XmlSerializer.
    /// </summary>
    public decimal? UnitCost_Value => this.unitcostField.ParseNullableDecimal();

    public string Unitcost {
        get {
            return this.unitcostField;
        }
        set {
            this.unitcostField = value;
        }
    }
    
    public string Unitfcp {
        get {
            return this.unitfcpField;
        }
        set {
            this.unitfcpField = value;
        }
    }

    /// <summary>
    /// Read-only parse of Vatexcl by ParseNullableDecimal. Price2excl and Price3excl have no parsed
    /// counterpart.
    /// </summary>
    public decimal? VatExcl_Value => this.vatexclField.ParseNullableDecimal();

    /// <summary>
    /// VatExcl_Value parses this raw string on each read, so changing it here changes the parsed
    /// value at once.
    /// </summary>
    public string Vatexcl {
        get {
            return this.vatexclField;
        }
        set {
            this.vatexclField = value;
        }
    }
    
    /// <summary>
    /// Vatexempt stays a raw string; no boolean conversion is made in this class, unlike the
    /// ParseBool use elsewhere.
    /// </summary>
    public string Vatexempt {
        get {
            return this.vatexemptField;
        }
        set {
            this.vatexemptField = value;
        }
    }
    
    /// <summary>
    /// Unlike the price strings this is a decimal, so the element must hold a parseable value or
    /// deserialization fails.
    /// </summary>
    public decimal VATRate {
        get {
            return this.vATRateField;
        }
        set {
            this.vATRateField = value;
        }
    }
    
    /// <summary>
    /// Named Type, so it maps to an element called Type. It is a plain string and unrelated to
    /// System.Type.
    /// </summary>
    public string Type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    /// <summary>
    /// The element name contains dots, which cannot appear in a C# identifier, so the attribute
    /// maps it explicitly. Renaming the property leaves the XML name unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Display.On.Screen")]
    public string DisplayOnScreen {
        // Returns the raw text, which is null when the Display.On.Screen element was absent from
        // the input.
        get {
            return this.displayOnScreenField;
        }
        set {
            this.displayOnScreenField = value;
        }
    }
}
