/*
 * XML-serialisation model for eSocket.POS messages, read and written with XmlSerializer. The root
 * Interface has four optional child elements, and each one's scalar values travel as attributes
 * rather than nested elements. Every type shares the eSocket.POS namespace, so elements must carry
 * that namespace to bind on reading. A null reference property or null string attribute is left
 * out when writing. An int attribute is always written, with 0 if unset, and reads as 0 when
 * absent.
 */
using System.Xml.Serialization;

namespace Aura.Manager.InStore.PaymentMethods.EftCorp
{
    /// <summary>
    /// eSocket.POS message: the root element Esp:Interface, holding one admin, transaction, error or
    /// event element, whose fields are XML attributes.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.mosaicsoftware.com/Postilion/eSocket.POS/")]
    [XmlRoot(Namespace = "http://www.mosaicsoftware.com/Postilion/eSocket.POS/", IsNullable = false)]
    public class Interface
    {
        /// <summary>
        /// Each property binds to a child element of the same name, and one not present in the
        /// message stays null after deserialising.
        /// </summary>
        public InterfaceAdmin Admin { get; set; }
        public InterfaceTransaction Transaction { get; set; }
        public InterfaceError Error { get; set; }
        public InterfaceEvent Event { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.mosaicsoftware.com/Postilion/eSocket.POS/")]
    public class InterfaceAdmin
    {
        /// <summary>
        /// XmlElement on an array makes each entry a repeated Register element directly under
        /// Admin, with no wrapping array element around them.
        /// </summary>
        [XmlElement("Register")]
        public InterfaceAdminRegister[] Register { get; set; }
        [XmlAttribute]
        public string TerminalId { get; set; }
        [XmlAttribute]
        public string Action { get; set; }
        [XmlAttribute]
        public string ActionCode { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.mosaicsoftware.com/Postilion/eSocket.POS/")]
    public class InterfaceAdminRegister
    {
        [XmlAttribute]
        public string Type { get; set; }
        [XmlAttribute]
        public string EventId { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.mosaicsoftware.com/Postilion/eSocket.POS/")]
    public class InterfaceTransaction
    {
        [XmlAttribute]
        public string TerminalId { get; set; }
        [XmlAttribute]
        public string TransactionId { get; set; }
        [XmlAttribute]
        public string Type { get; set; }
        /// <summary>
        /// In cents.
        /// </summary>
        [XmlAttribute]
        public int TransactionAmount { get; set; }
        [XmlAttribute]
        public string ActionCode { get; set; }
        [XmlAttribute]
        public string ResponseCode { get; set; }
        [XmlAttribute]
        public string MessageReasonCode { get; set; }
        [XmlAttribute]
        public string MerchantId { get; set; }
        [XmlAttribute]
        public string CardNumber { get; set; }
        [XmlAttribute]
        public string Track2 { get; set; }
        [XmlAttribute]
        public string CardProductName { get; set; }
        [XmlAttribute]
        public string RetrievalRefNr { get; set; }
        [XmlAttribute]
        public string PanEntryMode { get; set; }
        [XmlAttribute]
        public string ServiceRestrictionCode { get; set; }
        [XmlAttribute]
        public string EmvApplicationLabel { get; set; }
        [XmlAttribute]
        public string EmvApplicationIdentifier { get; set; }
        [XmlAttribute]
        public string EmvTerminalVerificationResult { get; set; }
        [XmlAttribute]
        public string EmvTransactionStatusInformation { get; set; }
        [XmlAttribute]
        public string EmvCryptogram { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.mosaicsoftware.com/Postilion/eSocket.POS/")]
    public class InterfaceError
    {
        [XmlAttribute]
        public string TerminalId { get; set; }
        /// <summary>
        /// Unlike the transaction's string TransactionId, this one is an int. A value that is not a
        /// whole number makes deserialising the whole message throw, and a missing attribute reads
        /// as 0.
        /// </summary>
        [XmlAttribute]
        public int TransactionId { get; set; }
        [XmlAttribute]
        public string Description { get; set; }
    }

    /// <summary>
    /// Has no members, so XmlSerializer skips any attributes or children of an Event element on
    /// reading and writes it back as an empty element.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.mosaicsoftware.com/Postilion/eSocket.POS/")]
    public class InterfaceEvent
    {
    }
}
