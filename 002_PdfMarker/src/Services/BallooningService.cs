/*
 * Turns a PDF into balloon view models. It extracts dimension-like words, groups nearby ones into
 * features, and turns each feature into one balloon. When no quotes are found, the result is an
 * empty list. Otherwise balloons follow the clusterer's order and are numbered from 1.
 */
using PdfMarker.Models;

namespace PdfMarker.Services
{
    public class BallooningService
    {
        private readonly PdfQuotaExtractor _quotaExtractor;
        private readonly QuotaClusterer _clusterer;
        private readonly IWebHostEnvironment _env;

        public BallooningService(
            PdfQuotaExtractor quotaExtractor,
            QuotaClusterer clusterer,
            IWebHostEnvironment env)
        {
            _quotaExtractor = quotaExtractor;
            _clusterer = clusterer;
             _env = env;
        }

        public async Task<AutoBalloonResult> GenerateAsync(string fileName)
        {
            // If fileName is already a rooted path, Path.Combine returns it unchanged; a bare name
            // is looked up in the web root's pdf folder instead.
            var pdfPath = Path.Combine(_env.WebRootPath, "pdf", fileName);
             var quotes = _quotaExtractor.Extract(pdfPath);

            if (quotes.Count == 0)
            {
                return new AutoBalloonResult
                {
                    Balloons = new List<BalloonVm>()
                };
            }

            var features = _clusterer.Cluster(quotes);

            var balloons = new List<BalloonVm>();

            int index = 1;

            foreach (var feature in features)
            {
                // Numbers run 1, 2, 3 in feature order. The description joins the feature's quote
                // texts, so "Ø10" and "Ø12" give "Ø10 | Ø12", and the balloon sits at the
                // feature's averaged center.
                balloons.Add(new BalloonVm
                {
                    Number = index++,
                    Description = string.Join(" | ",
                        feature.Quotes.Select(q => q.RawText)),
                    X = feature.CenterX,
                    Y = feature.CenterY,
                    Selected = false
                });
            }

            return new AutoBalloonResult
            {
                Balloons = balloons
            };
        }
    }
}
