/*
 * Request body naming a previously uploaded PDF.
 */
namespace PdfMarker.Models
{
    public class AutoBalloonRequest
    {
        public string FileName { get; set; } = string.Empty;
    }
}
