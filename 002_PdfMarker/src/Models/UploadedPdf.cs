/*
 * Holds a file reference, its name and a preview URL.
 */
namespace PdfMarker.Models
{
    public class UploadedPdf
    {
        public string File { get; set; }
        public string FileName { get; set; }
        public string PreviewUrl { get; set; }
    }
}
