/*
 * A dimension-like word found in a PDF and classified by type. Its position and size are fractions
 * of the page, with Y measured from the top, and it carries a heuristic confidence between 0 and
 * 1.
 */
namespace PdfMarker.Models
{
    public enum QuotaType
    {
        Linear,
        Diameter,
        Radius,
        Angle,
        Chamfer,
        Depth,
        Unknown
    }

    public class QuotaCandidate
    {
        public string RawText { get; set; } = string.Empty;

        public QuotaType Type { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public bool IsHorizontal { get; set; }

        public bool IsVertical { get; set; }

        public double Confidence { get; set; }
    }
}
