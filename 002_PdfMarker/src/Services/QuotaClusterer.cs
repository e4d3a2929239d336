/*
 * Groups quote candidates into features. Each unprocessed quote, in list order, seeds a group and
 * pulls in every unprocessed quote of the same type and orientation that lies less than 0.05 away.
 * Each group becomes one feature with its averaged center and confidence. Features come out in
 * seed order, and a lone quote still forms its own feature.
 */
using PdfMarker.Models;

namespace PdfMarker.Services;

public class QuotaClusterer
{
    /// <summary>
    /// Distance is straight-line on page fractions, so 0.05 spans 5% of the width horizontally but
    /// 5% of the height vertically.
    /// </summary>
    private const double MaxDistance = 0.05;

    public List<FeatureCandidate> Cluster(List<QuotaCandidate> quotes)
    {
        var features = new List<FeatureCandidate>();

        var processed = new HashSet<QuotaCandidate>();

        foreach (var quote in quotes)
        {
            if (processed.Contains(quote))
                continue;

            var cluster = new List<QuotaCandidate>
            {
                quote
            };

            processed.Add(quote);

            foreach (var other in quotes)
            {
                if (processed.Contains(other))
                    continue;

                if (IsSameFeature(quote, other))
                {
                    cluster.Add(other);
                    processed.Add(other);
                }
            }

            features.Add(BuildFeature(cluster));
        }

        return features;
    }

    /// <summary>
    /// Distance is measured from the seed only. Quotes on one line at X 0, 0.04 and 0.08 give two
    /// features, because 0.08 is too far from the seed at 0 and then seeds its own group.
    /// </summary>
    private bool IsSameFeature(
        QuotaCandidate a,
        QuotaCandidate b)
    {
        if (a.Type != b.Type)
            return false;

        if (a.IsHorizontal != b.IsHorizontal ||
            a.IsVertical != b.IsVertical)
            return false;

        var dx = a.X - b.X;
        var dy = a.Y - b.Y;

        var distance = Math.Sqrt(dx * dx + dy * dy);

        return distance < MaxDistance;
    }

    /// <summary>
    /// The feature type is the seed's type, which every member shares. Quotes keeps the cluster
    /// list itself.
    /// </summary>
    private FeatureCandidate BuildFeature(
        List<QuotaCandidate> cluster)
    {
        var avgX = cluster.Average(q => q.X);
        var avgY = cluster.Average(q => q.Y);

        var confidence = cluster.Average(q => q.Confidence);

        return new FeatureCandidate
        {
            Type = cluster.First().Type,
            Quotes = cluster,

            CenterX = avgX,
            CenterY = avgY,

            Confidence = confidence
        };
    }

}
