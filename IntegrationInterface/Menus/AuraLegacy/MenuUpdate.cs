/*
 * Describes the layout of a menu update XML document so XmlSerializer can read it into objects and
 * write it back. MenuUpdate is the root. Each of its array properties becomes a wrapper element
 * holding rows of one row class, and each single-object property becomes one nested element. The
 * row classes are plain field-backed holders with no logic apart from the Priority_Value
 * conversion on MenuUpdateDiscountItem, and they share no state. Values that point from one row
 * set to another, such as Fkitemid or Fkpricescode, are stored exactly as read, and nothing here
 * checks that the rows they name exist.
 */
namespace IntegrationInterface.Menus.AuraLegacy
{
    
    /// <summary>
    /// XmlRoot with an empty namespace means the root element must be named MenuUpdate and must
    /// carry no default namespace; if the root declares one, Deserialize throws an
    /// InvalidOperationException saying the element was not expected. IsNullable=false stops the
    /// serializer from ever writing an xsi:nil root. AnonymousType only affects generated schemas.
    /// Serializable matters to formatter-based serializers, not to XmlSerializer.
    /// DesignerCategory("code") makes Visual Studio open the class as code rather than in a
    /// designer.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class MenuUpdate
    {
        
        /// <summary>
        /// Every property below is a plain pass-through to a private field like this one.
        /// XmlSerializer works only through the public properties, so renaming a field is harmless,
        /// but renaming a property changes the element name the XML must use.
        /// </summary>
        private decimal activationDateField;
        
        /// <summary>
        /// Array fields start out null, not empty. If the matching wrapper element is missing from
        /// the XML they stay null, so any loop over them must check for null first.
        /// </summary>
        private MenuUpdateAutoapplyitemsItem[] autoApplyItemsField;
        
        private MenuUpdateCatmenuItem[] catMenuField;
        
        private MenuUpdateCatstockItem[] catStockField;
        
        private MenuUpdateCompany companyField;
        
        /// <summary>
        /// Typed as object, so the serializer maps it to no known class. When the element has
        /// content, the value comes back as raw XML nodes rather than a typed object, so callers
        /// must test its runtime type before using it.
        /// </summary>
        private object customerSurveyField;
        
        private MenuUpdateDepartmentsItem[] departmentsField;
        
        private MenuUpdateDictionaryItem[] dictionaryField;
        
        private MenuUpdateDiscountItem[] discountField;
        
        private MenuUpdateDiscountruleItem[] discountRuleField;
        
        private object discountTimeTableField;
        
        private object expenseField;
        
        private object expenseCatField;
        
        private MenuUpdateLinkpricesanddepartmentsItem[] linkPricesAndDepartmentsField;
        
        /// <summary>
        /// Parsed as xs:int. A value with a decimal point, such as 3.0, or one outside the signed
        /// 32-bit range makes Deserialize throw for the whole document.
        /// </summary>
        private int menuVersionField;
        
        private MenuUpdatePicklistitemsItem[] pickListItemsField;
        
        private MenuUpdatePicklistsItem[] picklistsField;
        
        private object picklistsLinkCatMenuField;
        
        private MenuUpdatePicklistslinkpricesItem[] picklistsLinkPricesField;
        
        private MenuUpdatePricesItem[] pricesField;
        
        private MenuUpdatePriceslinkprintersItem[] pricesLinkPrintersField;

        private MenuUpdateRecipeItem[] recipeField;

        private MenuUpdateRecipeEatInItem[] recipeEatInField;

        private MenuUpdateReportGroup reportGroupField;

        private MenuUpdateStockItem[] stockField;

        private MenuUpdateStockLocationItem[] stockLocationField;

        private MenuUpdateStockLocationMappingItem[] stockLocationMappingField;

        private MenuUpdateStockrecipeItem[] stockRecipeField;

        /// <summary>
        /// Read as xs:decimal in invariant format: 12.50 loads but 12,50 throws. When the element
        /// is absent the value stays 0. Because it is a value type with no Specified companion, it
        /// is always written back, so after a round trip an absent value and an explicit 0 look the
        /// same.
        /// </summary>
        public decimal ActivationDate {
            get {
                return this.activationDateField;
            }
            set {
                this.activationDateField = value;
            }
        }
        
        /// <summary>
        /// With no XmlArray attribute, the wrapper element takes the property name, AutoApplyItems,
        /// and each row inside must be named AutoapplyitemsItem as given here. Both names are
        /// case-sensitive, and rows under any other name are skipped without error rather than
        /// rejected. IsNullable=false means a null entry in the array is left out on writing
        /// instead of being emitted as an xsi:nil element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("AutoapplyitemsItem", IsNullable=false)]
        public MenuUpdateAutoapplyitemsItem[] AutoApplyItems {
            get {
                return this.autoApplyItemsField;
            }
            set {
                this.autoApplyItemsField = value;
            }
        }
        
        /// <summary>
        /// Rows are filled in document order. Any ordering by Sortorder or Newsortorder is left to
        /// the caller.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("CatmenuItem", IsNullable=false)]
        public MenuUpdateCatmenuItem[] CatMenu {
            get {
                return this.catMenuField;
            }
            set {
                this.catMenuField = value;
            }
        }
        
        /// <summary>
        /// Code is an int in these rows, so one non-numeric code in any CatstockItem makes the
        /// whole Deserialize call throw, not just that row.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("CatstockItem", IsNullable=false)]
        public MenuUpdateCatstockItem[] CatStock {
            get {
                return this.catStockField;
            }
            set {
                this.catStockField = value;
            }
        }
        /// <summary>
        /// A single nested element rather than a list. If it is absent the property stays null.
        /// </summary>
        public MenuUpdateCompany Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        public object CustomerSurvey {
            get {
                return this.customerSurveyField;
            }
            set {
                this.customerSurveyField = value;
            }
        }

        /// <summary>
        /// Department rows keep Code as a string, unlike the int codes in CatStock and Discount.
        /// Values such as 007 therefore keep their leading zeros and are never range-checked.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DepartmentsItem", IsNullable=false)]
        public MenuUpdateDepartmentsItem[] Departments {
            get {
                return this.departmentsField;
            }
            set {
                this.departmentsField = value;
            }
        }
        
        /// <summary>
        /// Despite the name, this is an array of rows rather than a lookup. A duplicate Code or Id
        /// stays as a separate entry, because nothing here indexes the rows.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DictionaryItem", IsNullable=false)]
        public MenuUpdateDictionaryItem[] Dictionary {
            get {
                return this.dictionaryField;
            }
            set {
                this.dictionaryField = value;
            }
        }
        
        /// <summary>
        /// Each row keeps its flags as strings and only Code and Discountamount as parsed numbers.
        /// A malformed flag loads as text, while a malformed number fails the whole document.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DiscountItem", IsNullable=false)]
        public MenuUpdateDiscountItem[] Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        /// <summary>
        /// Rule rows carry Fkdiscountid and Discountruleid as ints. These values and the ids in
        /// AutoApplyItems are not cross-checked here, so a rule whose Fkdiscountid matches no
        /// discount still loads.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DiscountruleItem", IsNullable=false)]
        public MenuUpdateDiscountruleItem[] DiscountRule {
            get {
                return this.discountRuleField;
            }
            set {
                this.discountRuleField = value;
            }
        }
        /// <summary>
        /// When writing an object-typed member, the serializer adds an xsi:type naming the value's
        /// runtime type. Strings and other primitives work, but assigning a class the serializer
        /// was not told about makes Serialize throw an InvalidOperationException.
        /// </summary>
        public object DiscountTimeTable {
            get {
                return this.discountTimeTableField;
            }
            set {
                this.discountTimeTableField = value;
            }
        }
        public object Expense {
            get {
                return this.expenseField;
            }
            set {
                this.expenseField = value;
            }
        }
        public object ExpenseCat {
            get {
                return this.expenseCatField;
            }
            set {
                this.expenseCatField = value;
            }
        }
        
        /// <summary>
        /// Each row pairs two string values, Fkdepartmentscode and Fkpricescode. The department
        /// side is a string like MenuUpdateDepartmentsItem.Code, so leading zeros survive on both.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("LinkpricesanddepartmentsItem", IsNullable=false)]
        public MenuUpdateLinkpricesanddepartmentsItem[] LinkPricesAndDepartments {
            get {
                return this.linkPricesAndDepartmentsField;
            }
            set {
                this.linkPricesAndDepartmentsField = value;
            }
        }
        public int MenuVersion {
            get {
                return this.menuVersionField;
            }
            set {
                this.menuVersionField = value;
            }
        }
        
        /// <summary>
        /// The wrapper is PickListItems with a capital L, while the row element is
        /// PicklistitemsItem. Each spelling must appear in the XML exactly as written here.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("PicklistitemsItem", IsNullable=false)]
        public MenuUpdatePicklistitemsItem[] PickListItems {
            get {
                return this.pickListItemsField;
            }
            set {
                this.pickListItemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PicklistsItem", IsNullable=false)]
        public MenuUpdatePicklistsItem[] Picklists {
            get {
                return this.picklistsField;
            }
            set {
                this.picklistsField = value;
            }
        }
        public object PicklistsLinkCatMenu {
            get {
                return this.picklistsLinkCatMenuField;
            }
            set {
                this.picklistsLinkCatMenuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PicklistslinkpricesItem", IsNullable=false)]
        public MenuUpdatePicklistslinkpricesItem[] PicklistsLinkPrices {
            get {
                return this.picklistsLinkPricesField;
            }
            set {
                this.picklistsLinkPricesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PricesItem", IsNullable=false)]
        public MenuUpdatePricesItem[] Prices {
            get {
                return this.pricesField;
            }
            set {
                this.pricesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PriceslinkprintersItem", IsNullable=false)]
        public MenuUpdatePriceslinkprintersItem[] PricesLinkPrinters {
            get {
                return this.pricesLinkPrintersField;
            }
            set {
                this.pricesLinkPrintersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("RecipeItem", IsNullable=false)]
        public MenuUpdateRecipeItem[] Recipe {
            get {
                return this.recipeField;
            }
            set {
                this.recipeField = value;
            }
        }
        
        /// <summary>
        /// The row element name comes from this attribute, RecipeeatinItem, not from the class name
        /// MenuUpdateRecipeEatInItem. Renaming the class therefore leaves the XML unchanged, while
        /// editing the attribute breaks reading of existing documents.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("RecipeeatinItem", IsNullable=false)]
        public MenuUpdateRecipeEatInItem[] RecipeEatIn {
            get {
                return this.recipeEatInField;
            }
            set {
                this.recipeEatInField = value;
            }
        }
        /// <summary>
        /// Like Company, this is one nested element, and it stays null when absent.
        /// </summary>
        public MenuUpdateReportGroup ReportGroup {
            get {
                return this.reportGroupField;
            }
            set {
                this.reportGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("StockItem", IsNullable=false)]
        public MenuUpdateStockItem[] Stock {
            get {
                return this.stockField;
            }
            set {
                this.stockField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("StockLocationItem", IsNullable=false)]
        public MenuUpdateStockLocationItem[] StockLocation {
            get {
                return this.stockLocationField;
            }
            set {
                this.stockLocationField = value;
            }
        }
        
        /// <summary>
        /// This row name keeps the capitalised form StockLocationMappingItem, while the stock
        /// recipe rows below use the lower-cased StockrecipeItem. Each must match the XML exactly.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("StockLocationMappingItem", IsNullable=false)]
        public MenuUpdateStockLocationMappingItem[] StockLocationMapping {
            get {
                return this.stockLocationMappingField;
            }
            set {
                this.stockLocationMappingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("StockrecipeItem", IsNullable=false)]
        public MenuUpdateStockrecipeItem[] StockRecipe {
            get {
                return this.stockRecipeField;
            }
            set {
                this.stockRecipeField = value;
            }
        }
    }
    
    /// <summary>
    /// The row classes rely on the implicit public parameterless constructor, which XmlSerializer
    /// needs to create them. Adding a constructor with parameters without also keeping a
    /// parameterless one stops deserialization. The element name for these rows comes from the
    /// XmlArrayItem attribute on MenuUpdate.AutoApplyItems.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateAutoapplyitemsItem {
        
        /// <summary>
        /// Missing elements leave 0 here. Since each row is just two ints with no id of its own,
        /// the same pair appearing twice gives two identical rows.
        /// </summary>
        private int fkdiscountruleidField;
        
        private int fkitemidField;

        public int Fkdiscountruleid {
            get {
                return this.fkdiscountruleidField;
            }
            set {
                this.fkdiscountruleidField = value;
            }
        }

        public int Fkitemid {
            get {
                return this.fkitemidField;
            }
            set {
                this.fkitemidField = value;
            }
        }
    }
    
    /// <summary>
    /// Mixes parsed and unparsed members. Catmenucode, Clrbrush, Clrfont, Sortorder,
    /// Transactionfontclr, Transactionindent and Groupmenuversionid are parsed as numbers and can
    /// make Deserialize throw. Categorytype, Hotkey, Newsortorder and Todelete are untyped objects,
    /// and Hidden, Description, Updatedby and Updateddate are kept as text.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateCatmenuItem {
        
        private object categorytypeField;
        
        private int catmenucodeField;
        
        /// <summary>
        /// Clrbrush is an int, but Clrfont and Transactionfontclr are longs. A value such as
        /// 3000000000 loads into either long member, yet makes Deserialize throw if it appears in
        /// Clrbrush.
        /// </summary>
        private int clrbrushField;
        
        private long clrfontField;
        
        private string descriptionField;
        
        /// <summary>
        /// Kept as raw text rather than bool, so whatever flag spelling the source sends survives
        /// unchanged and callers must interpret it themselves.
        /// </summary>
        private string hiddenField;
        
        private object hotkeyField;
        
        private object newsortorderField;
        
        private int sortorderField;
        
        private object todeleteField;
        
        private long transactionfontclrField;
        
        private int transactionindentField;
        
        private int groupmenuversionidField;
        
        private string updatedbyField;
        
        /// <summary>
        /// Held as text, not DateTime. No date parsing happens, so a badly formed value does not
        /// stop deserialization.
        /// </summary>
        private string updateddateField;
        /// <summary>
        /// The properties are declared in a different order from the fields. Written output follows
        /// the properties, so moving them changes the element order in the XML.
        /// </summary>
        public object Categorytype {
            get {
                return this.categorytypeField;
            }
            set {
                this.categorytypeField = value;
            }
        }
        public int Groupmenuversionid {
            get {
                return this.groupmenuversionidField;
            }
            set {
                this.groupmenuversionidField = value;
            }
        }
        public string Updatedby {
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
        public int Catmenucode {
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
        public long Clrfont {
            get {
                return this.clrfontField;
            }
            set {
                this.clrfontField = value;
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
        public string Hidden {
            get {
                return this.hiddenField;
            }
            set {
                this.hiddenField = value;
            }
        }
        public object Hotkey {
            get {
                return this.hotkeyField;
            }
            set {
                this.hotkeyField = value;
            }
        }
        public object Newsortorder {
            get {
                return this.newsortorderField;
            }
            set {
                this.newsortorderField = value;
            }
        }
        public int Sortorder {
            get {
                return this.sortorderField;
            }
            set {
                this.sortorderField = value;
            }
        }
        public object Todelete {
            get {
                return this.todeleteField;
            }
            set {
                this.todeleteField = value;
            }
        }
        public long Transactionfontclr {
            get {
                return this.transactionfontclrField;
            }
            set {
                this.transactionfontclrField = value;
            }
        }
        public int Transactionindent {
            get {
                return this.transactionindentField;
            }
            set {
                this.transactionindentField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateCatstockItem {
        
        private int codeField;
        
        private string descriptionField;
        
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
        public int Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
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
        public string Updatedby {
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
    }
    
    /// <summary>
    /// Groups two nested objects with the same audit values the other rows carry. CoItem has an int
    /// Companyno, while CompanyItem uses the narrower byte and ushort types below.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateCompany {
        
        private MenuUpdateCompanyCoItem coItemField;
        
        private MenuUpdateCompanyCompanyItem companyItemField;
        
        private int groupmenuversionidField;
        
        private string updatedbyField;
        
        private string updateddateField;
        public MenuUpdateCompanyCompanyItem CompanyItem {
            get {
                return this.companyItemField;
            }
            set {
                this.companyItemField = value;
            }
        }
        public MenuUpdateCompanyCoItem CoItem {
            get {
                return this.coItemField;
            }
            set {
                this.coItemField = value;
            }
        }
        public int Groupmenuversionid {
            get {
                return this.groupmenuversionidField;
            }
            set {
                this.groupmenuversionidField = value;
            }
        }
        public string Updatedby {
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
    }
    
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateCompanyCoItem {
        
        private string companyField;
        
        private int companynoField;

        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }

        public int Companyno {
            get {
                return this.companynoField;
            }
            set {
                this.companynoField = value;
            }
        }
    }

    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateCompanyCompanyItem {
        
        /// <summary>
        /// A ushort accepts only 0 to 65535. Both 70000 and -1 make Deserialize throw, although the
        /// int Groupmenuversionid on the other rows would take them.
        /// </summary>
        private ushort groupmenuversionidField;
        
        /// <summary>
        /// A byte accepts only 0 to 255, so a Companyno of 300 fails here but would load into the
        /// int Companyno of MenuUpdateCompanyCoItem.
        /// </summary>
        private byte companynoField;
        
        private string companyField;
        
        /// <summary>
        /// Updatedby is a byte in this class but a string in the other rows. Only a number from 0
        /// to 255 loads here, and any text makes Deserialize throw.
        /// </summary>
        private byte updatedbyField;
        
        private string updateddateField;
        public ushort Groupmenuversionid {
            get {
                return this.groupmenuversionidField;
            }
            set {
                this.groupmenuversionidField = value;
            }
        }
        public byte Companyno {
            get {
                return this.companynoField;
            }
            set {
                this.companynoField = value;
            }
        }
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        public byte Updatedby {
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
    }
    
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateDepartmentsItem {
        
        private string codeField;
        
        private string descriptionField;
        
        private int systemField;
        
        private int groupmenuversionidField;
        
        private object singlestorelinkField;
        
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
        public string Updatedby {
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
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        public object Singlestorelink {
            get {
                return this.singlestorelinkField;
            }
            set {
                this.singlestorelinkField = value;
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

        /// <summary>
        /// Because this class has a member called System, any code added inside the class body that
        /// refers to the System namespace must write global::System, or it will bind to this
        /// property.
        /// </summary>
        public int System {
            get {
                return this.systemField;
            }
            set {
                this.systemField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateDictionaryItem {
        
        private string codeField;
        
        private string definitionField;
        
        private int idField;

        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }

        public string Definition {
            get {
                return this.definitionField;
            }
            set {
                this.definitionField = value;
            }
        }

        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateDiscountItem {
        
        private string activeField;
        
        private string autoapplyField;
        
        private int codeField;
        
        private string descriptionField;
        
        /// <summary>
        /// Parsed as xs:decimal in invariant format, so 10.5 loads and 10,5 throws. When absent it
        /// stays 0, which is indistinguishable from a real zero amount.
        /// </summary>
        private decimal discountamountField;
        
        private string discrefField;
        
        private string fixedField;
        
        private string groupingField;
        
        private string islatedeliveryField;
        
        private string ispercentField;
        
        private string isstaffmealField;
        
        private object lockedoutField;
        
        private string overrideField;
        
        /// <summary>
        /// Stored as text and exposed twice: Priority reads and writes it for the serializer, and
        /// Priority_Value converts it on demand.
        /// </summary>
        private string priorityField;
        
        private string timebasedField;
        
        private string voucherField;
        public string Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        public string Autoapply {
            get {
                return this.autoapplyField;
            }
            set {
                this.autoapplyField = value;
            }
        }
        public int Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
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
        public decimal Discountamount {
            get {
                return this.discountamountField;
            }
            set {
                this.discountamountField = value;
            }
        }
        public string Discref {
            get {
                return this.discrefField;
            }
            set {
                this.discrefField = value;
            }
        }
        public string Fixed {
            get {
                return this.fixedField;
            }
            set {
                this.fixedField = value;
            }
        }
        public string Grouping {
            get {
                return this.groupingField;
            }
            set {
                this.groupingField = value;
            }
        }
        public string Islatedelivery {
            get {
                return this.islatedeliveryField;
            }
            set {
                this.islatedeliveryField = value;
            }
        }
        public string Ispercent {
            get {
                return this.ispercentField;
            }
            set {
                this.ispercentField = value;
            }
        }
        public string Isstaffmeal {
            get {
                return this.isstaffmealField;
            }
            set {
                this.isstaffmealField = value;
            }
        }
        public object Lockedout {
            get {
                return this.lockedoutField;
            }
            set {
                this.lockedoutField = value;
            }
        }
        public string Override {
            get {
                return this.overrideField;
            }
            set {
                this.overrideField = value;
            }
        }
        /// <summary>
        /// Converts the stored text each time it is read, using Convert.ToInt32 with the current
        /// culture. For example, "3" gives 3, " 12 " gives 12 because surrounding spaces are
        /// allowed, and a null Priority gives 0. "abc" throws FormatException and "9999999999"
        /// throws OverflowException. Having no setter, it is ignored by XmlSerializer, so it never
        /// appears in the XML and cannot be filled from it.
        /// </summary>
        public int Priority_Value {
            get {
                return System.Convert.ToInt32(this.priorityField);
            }
        }

        public string Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        public string Timebased {
            get {
                return this.timebasedField;
            }
            set {
                this.timebasedField = value;
            }
        }
        public string Voucher {
            get {
                return this.voucherField;
            }
            set {
                this.voucherField = value;
            }
        }
    }
    
    /// <summary>
    /// The counts Applycount, Freecount and Quantity are ints and default to 0 when absent.
    /// Applytocheapest and Pricegrouping are untyped objects that come back as raw XML content.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateDiscountruleItem {
        
        private int applycountField;
        
        private object applytocheapestField;
        
        private string descriptionField;
        
        private int discountruleidField;
        
        private int discountrulerefField;
        
        private int fkdiscountidField;
        
        private int freecountField;
        
        private int itemtypeField;
        
        private object pricegroupingField;
        
        private int quantityField;
        public int Applycount {
            get {
                return this.applycountField;
            }
            set {
                this.applycountField = value;
            }
        }
        public object Applytocheapest {
            get {
                return this.applytocheapestField;
            }
            set {
                this.applytocheapestField = value;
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
        public int Discountruleid {
            get {
                return this.discountruleidField;
            }
            set {
                this.discountruleidField = value;
            }
        }
        public int Discountruleref {
            get {
                return this.discountrulerefField;
            }
            set {
                this.discountrulerefField = value;
            }
        }
        public int Fkdiscountid {
            get {
                return this.fkdiscountidField;
            }
            set {
                this.fkdiscountidField = value;
            }
        }
        public int Freecount {
            get {
                return this.freecountField;
            }
            set {
                this.freecountField = value;
            }
        }
        public int Itemtype {
            get {
                return this.itemtypeField;
            }
            set {
                this.itemtypeField = value;
            }
        }
        public object Pricegrouping {
            get {
                return this.pricegroupingField;
            }
            set {
                this.pricegroupingField = value;
            }
        }
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
    }

    /// <summary>
    /// Both link values are strings while Linkpricesanddepartmentsid is an int. A missing id
    /// element leaves 0, which cannot be told apart from a real id of 0.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class MenuUpdateLinkpricesanddepartmentsItem {
        
        private string fkdepartmentscodeField;
        
        private string fkpricescodeField;
        
        private int linkpricesanddepartmentsidField;
        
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
        public string Updatedby {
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
        public string Fkdepartmentscode {
            get {
                return this.fkdepartmentscodeField;
            }
            set {
                this.fkdepartmentscodeField = value;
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
        public int Linkpricesanddepartmentsid {
            get {
                return this.linkpricesanddepartmentsidField;
            }
            set {
                this.linkpricesanddepartmentsidField = value;
            }
        }
    }
}
