/*
 * Group of quota candidates taken as one feature, with its type, center point and confidence.
 */
namespace PdfMarker.Models;

public class FeatureCandidate
{
    public QuotaType Type { get; set; }
    public List<QuotaCandidate> Quotes { get; set; } = new();

    public double CenterX { get; set; }
    public double CenterY { get; set; }

    public double Confidence { get; set; }
}
