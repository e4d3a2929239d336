/*
 * Maps a list of quota candidates to a list of feature candidates.
 */
using PdfMarker.Models;

namespace PdfMarker.Services;

public class QuotaClusterer
{
    public List<FeatureCandidate> Cluster(List<QuotaCandidate> quotes)
    {
        return null;
    }
}
