/*
 * Finds dimension annotations in a PDF's text layer with PdfPig. Each word on every page is tested
 * for dimension-like text and classified into a type. It is then positioned as a fraction of the
 * page with Y measured from the top, dropped if it lies in the top band or near a side edge, and
 * scored. Words of the same type that lie very close together are merged into one candidate, so a
 * value split over several words comes back as a single quote. Candidates from all pages share one
 * list, and no page index is kept.
 */
using PdfMarker.Models;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace PdfMarker.Services;

public class PdfQuotaExtractor
{
    /// <summary>
    /// Words whose bottom edge lies in the top 15% of the page, meaning a normalized Y below 0.15,
    /// are dropped.
    /// </summary>
    private const double CartiglioCutoffY = 0.15; // fascia del 15% di pagina esclusa
    /// <summary>
    /// Words whose left edge is within 5% of the left side are dropped; the matching right cutoff
    /// of 0.95 is written inline in Extract.
    /// </summary>
    private const double CartiglioMarginX = 0.05; // margine laterale escluso

    public List<QuotaCandidate> Extract(string filePath)
    {

        var results = new List<QuotaCandidate>();

        // The document is disposed when Extract returns, after every page has been read and
        // merged.
        using var document = PdfDocument.Open(filePath);

        foreach (var page in document.GetPages())
        {
            var pageWidth = page.Width;
            var pageHeight = page.Height;

            var words = page.GetWords();

            foreach (var word in words)
            {
                if (!IsQuotaLikeText(word.Text))
                    continue;

                var type = ClassifyQuota(word.Text);
                if (type == QuotaType.Unknown)
                    continue;

                var bbox = word.BoundingBox;

                // PdfPig's origin is the bottom-left corner, so Y is flipped to count from the
                // top. On an 800-point-high page, a word with bottom 680 gets 1 - 0.85 = 0.15; on
                // a 600-point-wide page, left 30 gives X 0.05.
                var normalizedX = bbox.Left / pageWidth;
                var normalizedY = 1 - (bbox.Bottom / pageHeight);

                var normalizedWidth = bbox.Width / pageWidth;
                var normalizedHeight = bbox.Height / pageHeight;

                // fascia alta della pagina
                if (normalizedY < CartiglioCutoffY)
    continue;

                // margini laterali della pagina
                if (normalizedX < CartiglioMarginX || normalizedX > 0.95)
                    continue;

                // rumore testo piccolo/vuoto
                string raw = word.Text.Trim();
                // Only single-character words reach this check, and IsQuotaLikeText already
                // required a digit. So a lone "0" is kept, while any other single digit such as
                // "5" is dropped.
                if (raw.Length <= 1 && !raw.Contains("Ø") && !raw.Contains("R") && !raw.Contains("0"))
                    continue;

                // Orientation comes from the box shape; a square box counts as horizontal only.
                results.Add(new QuotaCandidate
                {
                    RawText = word.Text,
                    Type = type,

                    X = normalizedX,
                    Y = normalizedY,

                    Width = normalizedWidth,
                    Height = normalizedHeight,

                    IsHorizontal = bbox.Width >= bbox.Height,
                    IsVertical = bbox.Height > bbox.Width,

                    Confidence = ComputeConfidence(type, word)
                });
            }
        }

        // Merging runs once over the candidates of all pages together.
        return MergeSplitTexts(results);
       
    }

    /// <summary>
    /// Spaces are ignored and at least one digit is required, so "R" or "Ø" alone is rejected while
    /// "R5" or "Ø10" passes.
    /// </summary>
    private bool IsQuotaLikeText(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return false;

        text = text.Replace(" ", "");

        if (!text.Any(char.IsDigit))
            return false;

        return
            text.Contains("Ø")
            || text.StartsWith("R")
            || text.Contains("°")
            || text.Contains("x")
            || text.Contains("×")
            || IsNumeric(text);
    }

    /// <summary>
    /// The checks run in a fixed order and the first match wins, so "Ø10x2" is a diameter and "R2°"
    /// is a radius.
    /// </summary>
    private QuotaType ClassifyQuota(string text)
    {
        text = text.Replace(" ", "");

        if (text.Contains("Ø"))
            return QuotaType.Diameter;

        if (text.StartsWith("R"))
            return QuotaType.Radius;

        if (text.Contains("°"))
            return QuotaType.Angle;

        if (text.Contains("x") || text.Contains("×"))
            return QuotaType.Chamfer;

        if (IsNumeric(text))
            return QuotaType.Linear;

        return QuotaType.Unknown;
    }

    /// <summary>
    /// Commas become dots before parsing with the invariant culture, so "12,5" reads as 12.5.
    /// NumberStyles.Any also admits signs, exponents and currency symbols.
    /// </summary>
    private bool IsNumeric(string text)
    {
        return double.TryParse(
            text.Replace(",", "."),
            System.Globalization.NumberStyles.Any,
            System.Globalization.CultureInfo.InvariantCulture,
            out _);
    }

    /// <summary>
    /// Starts from a per-type base and applies two independent 0.7 penalties: one for a box taller
    /// than it is wide, one for a whole number with no comma or dot. A vertical "25" scores 0.60 ×
    /// 0.7 × 0.7 = 0.294, while a horizontal "Ø10" stays at 0.90.
    /// </summary>
    private double ComputeConfidence(QuotaType type, Word word)
    {
        var baseConfidence = type switch
        {
            QuotaType.Diameter => 0.90,
            QuotaType.Radius => 0.85,
            QuotaType.Angle => 0.85,
            QuotaType.Chamfer => 0.80,
            QuotaType.Linear => 0.60,
            _ => 0.30
        };

        // Penale per testo verticale
        var bbox = word.BoundingBox;

        if (bbox.Height > bbox.Width)
            baseConfidence *= 0.7;

        // Penale per valori interi senza separatore decimale
        var text = word.Text.Replace(" ", "");

        if (IsNumeric(text) && !text.Contains(",") && !text.Contains("."))
            baseConfidence *= 0.7;
        return baseConfidence;
    }
    /// <summary>
    /// True only when the text parses as a number and also contains a comma or a dot.
    /// </summary>
    private bool IsDecimalNumber(string text)
    {
        return double.TryParse(
            text.Replace(",", "."),
            System.Globalization.NumberStyles.Any,
            System.Globalization.CultureInfo.InvariantCulture,
            out _)
            && (text.Contains(",") || text.Contains("."));
    }

    /// <summary>
    /// Greedy grouping: each unused candidate, in input order, becomes a seed. It takes in every
    /// other unused candidate of the same type whose X and Y each differ from the seed's by less
    /// than 0.02. Distances are measured to the seed only, so a chain of near neighbours does not
    /// keep growing. Unmatched candidates pass through unchanged.
    /// </summary>
    private List<QuotaCandidate> MergeSplitTexts(List<QuotaCandidate> input)
    {
        var merged = new List<QuotaCandidate>();
        var used = new HashSet<QuotaCandidate>();

        for (int i = 0; i < input.Count; i++)
        {
            var current = input[i];

            if (used.Contains(current))
                continue;

            var cluster = new List<QuotaCandidate>
        {
            current
        };

            used.Add(current);

            // The scan starts at 0, but earlier seeds and their members are already in used, so
            // only candidates not yet grouped can join.
            for (int j = 0; j < input.Count; j++)
            {
                var candidate = input[j];

                if (used.Contains(candidate))
                    continue;

                if (candidate.Type != current.Type)
                    continue;

                var dx = Math.Abs(current.X - candidate.X);
                var dy = Math.Abs(current.Y - candidate.Y);

                // tolleranza bounding box
                if (dx < 0.02 && dy < 0.02)
                {
                    cluster.Add(candidate);
                    used.Add(candidate);
                }
            }

            if (cluster.Count == 1)
            {
                merged.Add(current);
                continue;
            }

            // Texts are joined shortest first, so "0,05" and "25" become "25 0,05". The sort is
            // stable, so texts of equal length keep their cluster order.
            var joinedText = string.Join(
                " ",
                cluster
                    .Select(q => q.RawText.Trim())
                    .OrderBy(t => t.Length));

            // The merged candidate takes the averaged position, the largest width and height, and
            // each orientation flag if any member has it. A merged quote can therefore be both
            // horizontal and vertical, which QuotaClusterer compares exactly.
            merged.Add(new QuotaCandidate
            {
                RawText = joinedText,
                Type = current.Type,

                X = cluster.Average(q => q.X),
                Y = cluster.Average(q => q.Y),

                Width = cluster.Max(q => q.Width),
                Height = cluster.Max(q => q.Height),

                IsHorizontal = cluster.Any(q => q.IsHorizontal),
                IsVertical = cluster.Any(q => q.IsVertical),

                Confidence = cluster.Average(q => q.Confidence)
            });
        }

        return merged;
    }
}
