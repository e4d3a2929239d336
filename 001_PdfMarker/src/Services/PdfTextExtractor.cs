/*
 * Returns a new list of text features for the PDF at a path.
 */
using PdfMarker.Models;

namespace PdfMarker.Services;

public class PdfTextExtractor
{
    public List<TextFeature> Extract(string filePath)
    {
        var list = new List<TextFeature>();

        return list;
    }
}
