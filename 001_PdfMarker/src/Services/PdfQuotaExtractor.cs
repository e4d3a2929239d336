/*
 * Returns a new list of quota candidates for the PDF at a path.
 */
using PdfMarker.Models;

namespace PdfMarker.Services;

public class PdfQuotaExtractor
{
    public List<QuotaCandidate> Extract(string filePath)
    {
        var list = new List<QuotaCandidate>();

        return list;
    }
}
