/*
 * Pairs a document identifier with its content, both as unchecked strings.
 */
namespace AuraCloudInterface.Stores;

public class CreateDesignDocumentRequest
{
    public string DocumentId { get; set; }
    
    public string Document { get; set; }
}
