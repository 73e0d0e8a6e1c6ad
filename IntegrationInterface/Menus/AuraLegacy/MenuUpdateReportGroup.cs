/*
 * Wraps a single MenuUpdateReportGroupReportGroupItem together with Groupmenuversionid and the
 * update strings, so XmlSerializer reads the item from a nested ReportGroupItem element.
 */
namespace IntegrationInterface.Menus.AuraLegacy;

using System;
using System.Xml.Serialization;

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MenuUpdateReportGroup {
    private int groupmenuversionidField;

    private string updatedbyField;

    private string updateddateField;

    private MenuUpdateReportGroupReportGroupItem reportGroupItemField;

    /// <summary>
    /// This wrapper and the nested item each carry their own Groupmenuversionid, typed int here and
    /// ushort there, and nothing keeps the two equal.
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

    /// <summary>
    /// Null when the ReportGroupItem element is absent, so callers must check it before reading its
    /// members.
    /// </summary>
    public MenuUpdateReportGroupReportGroupItem ReportGroupItem {
        get {
            return this.reportGroupItemField;
        }
        set {
            this.reportGroupItemField = value;
        }
    }
}
