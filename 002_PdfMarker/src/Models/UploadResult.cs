/*
 * Response carrying the stored name of an uploaded file.
 */
namespace PdfMarker.Models;

public class UploadResult
{
    public string FileName { get; set; } = string.Empty;
}
