/*
 * Unit tests build small PDFs with Drawing.Pdf, placing each text at (x, y) points, and run the
 * services directly. They cover the text extractor's filtering and page fractions, the storage
 * service resolved from an app scope, the quota extractor's classification, filtering and
 * confidence, and the clusterer's grouping rule.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using PdfMarker.Models;
using PdfMarker.Services;

namespace PdfMarker.Tests;

public class ServiceTests : IClassFixture<AppFactory>
{
    private readonly AppFactory _app;

    public ServiceTests(AppFactory app) => _app = app;

    [Fact]
    public void TextExtractor_finds_technical_words_with_page_fractions()
    {
        var path = Drawing.Save(Drawing.Pdf(("Ø20", 119, 421), ("R5", 300, 300), ("2x45", 200, 200), ("H7", 400, 500), ("30", 450, 250), ("DRAWING", 100, 100)));

        var features = new PdfTextExtractor().Extract(path);

        // The plain word DRAWING and the bare number 30 are left out.
        Assert.Equal(new[] { "2x45", "H7", "Ø20", "R5" }, features.Select(f => f.Text).Order());
        var d = features.Single(f => f.Text == "Ø20");
        // Here 119/595 ≈ 0.2 and 421/842 = 0.5, so these values don't show whether Y is flipped.
        Assert.Equal(0.2, d.X, 0.01);
        Assert.Equal(0.5, d.Y, 0.01);
    }

    [Fact]
    public async Task StorageService_saves_under_pdf_by_bare_name()
    {
        using var scope = _app.Services.CreateScope();
        var bytes = Drawing.Pdf(("R5", 300, 300));

        await scope.ServiceProvider.GetRequiredService<PdfStorageService>()
            .SaveAsync(new FormFile(new MemoryStream(bytes), 0, bytes.Length, "file", "../dir/part.pdf"));

        Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(_app.WebRoot, "pdf", "part.pdf")));
    }

    [Fact]
    public void QuotaExtractor_classifies_filters_and_scores()
    {
        var path = Drawing.Save(Drawing.Pdf(
            ("Ø10", 100, 600), ("R3", 200, 600), ("30°", 300, 600), ("3x3", 400, 600), ("15", 100, 400), ("12.5", 200, 400),
            ("0", 300, 400), ("7", 400, 400), ("ABC", 100, 300), ("H7", 200, 300), ("50", 300, 800), ("40", 10, 300), ("60", 580, 300),
            ("R4", 300, 200), ("16", 303, 195)));

        var quotas = new PdfQuotaExtractor().Extract(path);

        // Confidence is rounded to three places and ordering is ordinal, so the expected string is
        // exact.
        var got = quotas.OrderBy(q => q.RawText, StringComparer.Ordinal).Select(q => (q.RawText, q.Type, Math.Round(q.Confidence, 3)));
        // "0" stays though one character, with both penalties (vertical, whole); "7", ABC, H7, the top band and the margins go;
        // R4 and 16 lie within 0.02 but differ in type, so they are not merged.
        Assert.Equal("(0, Linear, 0.294);(12.5, Linear, 0.6);(15, Linear, 0.42);(16, Linear, 0.42);(30°, Angle, 0.85);"
            + "(3x3, Chamfer, 0.8);(R3, Radius, 0.85);(R4, Radius, 0.85);(Ø10, Diameter, 0.9)", string.Join(";", got));
    }

    [Fact]
    public void Clusterer_groups_same_type_and_orientation_within_distance()
    {
        // Each candidate sets exactly one orientation flag, so the fifth differs from the first
        // only in being vertical.
        QuotaCandidate Q(QuotaType type, double x, double y, bool horizontal = true) =>
            new() { RawText = $"{type}{x}", Type = type, X = x, Y = y, IsHorizontal = horizontal, IsVertical = !horizontal };

        var features = new QuotaClusterer().Cluster([
            Q(QuotaType.Diameter, 0.5, 0.5), Q(QuotaType.Diameter, 0.53, 0.53),
            Q(QuotaType.Diameter, 0.5, 0.56), Q(QuotaType.Radius, 0.51, 0.5), Q(QuotaType.Diameter, 0.49, 0.5, horizontal: false)]);

        // Only the first two diameters, 0.03 apart on each axis, merge. The third is 0.06 away in
        // Y, and the radius and the vertical diameter differ in type or orientation, which leaves
        // four features.
        Assert.Equal(4, features.Count);
        Assert.Equal(2, features[0].Quotes.Count);
        // The centre is the mean X of the pair: (0.5 + 0.53) / 2 = 0.515.
        Assert.Equal(0.515, features[0].CenterX, 6);
        Assert.All(features.Skip(1), f => Assert.Single(f.Quotes));
    }
}
