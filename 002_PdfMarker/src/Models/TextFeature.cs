/*
 * A matched word with its page-fraction position and raw text.
 */
namespace PdfMarker.Models
{
    public class TextFeature
    {
        public double X { get; set; }
        public double Y { get; set; }

        public string Text { get; set; } = "";
    }
}
