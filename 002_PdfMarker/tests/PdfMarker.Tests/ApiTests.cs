/*
 * Integration tests drive the app over HTTP through the AppFactory client. Uploads are stored
 * under the web root's uploads folder, and the ballooning endpoint numbers the features of an
 * uploaded drawing. Both tests share one AppFactory and its web root, so a file uploaded in one
 * test is still on disk for the other.
 */
using System.Net;
using System.Net.Http.Json;
using PdfMarker.Models;

namespace PdfMarker.Tests;

public class ApiTests : IClassFixture<AppFactory>
{
    private readonly AppFactory _app;

    public ApiTests(AppFactory app) => _app = app;

    [Fact]
    public async Task Upload_stores_the_pdf_and_refuses_an_empty_file()
    {
        var client = _app.CreateClient();

        var ok = await Drawing.Upload(client, Drawing.Example, "x.pdf");
        // The reply echoes the name under which the file was stored, as JSON.
        Assert.Equal("{\"fileName\":\"x.pdf\"}", await ok.Content.ReadAsStringAsync());
        Assert.Equal(Drawing.Example, File.ReadAllBytes(Path.Combine(_app.WebRoot, "uploads", "x.pdf")));

        // the same name again keeps the first upload and stores the second under another name
        var again = await (await Drawing.Upload(client, [1, 2], "x.pdf")).Content.ReadFromJsonAsync<UploadResult>();
        Assert.Equal(Drawing.Example, File.ReadAllBytes(Path.Combine(_app.WebRoot, "uploads", "x.pdf")));
        // The second reply carries the other name under which its bytes landed.
        Assert.Equal([1, 2], File.ReadAllBytes(Path.Combine(_app.WebRoot, "uploads", again!.FileName)));

        // A non-PDF extension is refused, and nothing is written.
        var html = await Drawing.Upload(client, [1, 2], "x.html");
        Assert.Equal(HttpStatusCode.BadRequest, html.StatusCode);
        Assert.False(File.Exists(Path.Combine(_app.WebRoot, "uploads", "x.html")));

        var empty = await Drawing.Upload(client, [], "empty.pdf");
        Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
        // An empty file is refused with this plain-text message.
        Assert.Equal("File mancante", await empty.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Process_numbers_the_balloons_of_an_uploaded_drawing()
    {
        var client = _app.CreateClient();
        await Drawing.Upload(client, Drawing.Example, "drawing.pdf");

        var reply = await client.PostAsJsonAsync("api/ballooning/process", new AutoBalloonRequest { FileName = "drawing.pdf" });
        var balloons = (await reply.Content.ReadFromJsonAsync<AutoBalloonResult>())!.Balloons;

        // Balloons come back numbered 1 to 6 in this order. The third joins two diameters into one
        // description with " | ".
        Assert.Equal(new[] { "2x2", "12,5 +0,1", "Ø20 | Ø8", "R5", "30", "45°" }, balloons.Select(b => b.Description));
        Assert.Equal(Enumerable.Range(1, 6), balloons.Select(b => b.Number));
        var r5 = balloons[3];
        // The expected values put R5 at (300, 300) points on a 595 by 842 page. X is 300/595 ≈
        // 0.504, and Y is flipped to count from the top: 1 − 300/842 ≈ 0.644.
        Assert.Equal(300 / 595.0, r5.X!.Value, 0.01);
        Assert.Equal(1 - 300 / 842.0, r5.Y!.Value, 0.01);

        // A whitespace-only name is rejected as if it were missing.
        var blank = await client.PostAsJsonAsync("api/ballooning/process", new AutoBalloonRequest { FileName = " " });
        Assert.Equal(HttpStatusCode.BadRequest, blank.StatusCode);
        Assert.Equal("FileName is required", await blank.Content.ReadAsStringAsync());
    }
}
