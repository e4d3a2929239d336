/*
 * PDF currently shown on the page, with its name and preview URL.
 */
namespace PdfMarker.Models;

public class UploadedPdf
{
    public string File { get; set; }
    public string FileName { get; set; }
    public string PreviewUrl { get; set; }
}
