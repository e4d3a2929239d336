/*
 * Collects words from every page of a PDF that match simple feature patterns. Each match is
 * recorded with its position as page fractions, with Y measured from the top.
 */
using PdfMarker.Models;

using UglyToad.PdfPig;

using UglyToad.PdfPig.Content;

namespace PdfMarker.Services;

public class PdfTextExtractor
{
    public List<TextFeature> Extract(string filePath)
    {
        using var document = PdfDocument.Open(filePath);

        var features = new List<TextFeature>();

        foreach (var page in document.GetPages())
        {
            foreach (var word in page.GetWords())
            {
                if (IsTechnicalFeature(word.Text))
                {
                    features.Add(new TextFeature
                    {
                        X = word.BoundingBox.Left / page.Width,
                        Y = 1 - (word.BoundingBox.Bottom / page.Height),
                        Text = word.Text
                    });
                }
            }
        }

        return features;
    }

    /// <summary>
    /// Matches a diameter sign, "R" followed by a digit such as "R5", or "x45" or "H7" anywhere in
    /// the word. Case and spacing are not normalized.
    /// </summary>
    private bool IsTechnicalFeature(string text)
    {
        return
            text.Contains("Ø")
            || (text.StartsWith("R") && text.Length > 1 && char.IsDigit(text[1]))
            || text.Contains("x45")
            || text.Contains("H7");
    }
}
