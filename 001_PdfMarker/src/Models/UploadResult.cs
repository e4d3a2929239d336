/*
 * Upload reply that Home deserializes to get the stored file name.
 */
namespace PdfMarker.Models;

public class UploadResult
{
    public string FileName { get; set; }
}
