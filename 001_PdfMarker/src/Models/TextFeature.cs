/*
 * Piece of text read from a PDF, with its position.
 */
namespace PdfMarker.Models;

public class TextFeature
{
    public double X { get; set; }
    public double Y { get; set; }
    public string Text { get; set; } = "";
}
