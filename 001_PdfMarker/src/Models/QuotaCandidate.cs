/*
 * Single quota found on a drawing, with its type, raw text, bounding box, orientation flags and
 * confidence, which starts at 0.
 */
namespace PdfMarker.Models;

public class QuotaCandidate
{
    public QuotaType Type { get; set; }
    public string RawText { get; set; } = "";

    public double X { get; set; }
    public double Y { get; set; }
    public double Width { get; set; }
    public double Height { get; set; }

    public bool IsHorizontal { get; set; }
    public bool IsVertical { get; set; }

    public double Confidence { get; set; } = 0;
}
