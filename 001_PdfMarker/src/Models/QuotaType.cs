/*
 * Kinds a quota candidate or feature candidate can be classified as.
 */
namespace PdfMarker.Models;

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
