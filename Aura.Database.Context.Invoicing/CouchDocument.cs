/*
 * Entity that pairs a DocumentId with a RevisionId. Cashup data, employee cashups, employee
 * shifts, invoices, kitchen steps and till cashups refer to it through their own CouchDocumentId
 * links.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CouchDocument
{

    public long Id { get; set; }
    public string DocumentId { get; set; } = null!;
    /// <summary>
    /// Both strings are required, so a row needs a revision id as well as a document id.
    /// </summary>
    public string RevisionId { get; set; } = null!;
    public virtual ICollection<CashupDatum> CashupData { get; set; } = new List<CashupDatum>();
    public virtual ICollection<EmployeeCashup> EmployeeCashups { get; set; } = new List<EmployeeCashup>();
    public virtual ICollection<EmployeeShift> EmployeeShifts { get; set; } = new List<EmployeeShift>();
    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
    public virtual ICollection<KitchenStep> KitchenSteps { get; set; } = new List<KitchenStep>();
    public virtual ICollection<TillCashup> TillCashups { get; set; } = new List<TillCashup>();
}
