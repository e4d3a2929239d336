/*
 * Builds one-page A4 PDFs with text at chosen positions, saves them to temporary files, and posts
 * them as multipart uploads to the app's PDF endpoint. AppFactory runs the real app against its
 * own temporary web root.
 */
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;

namespace PdfMarker.Tests;

/// <summary>Draws A4 test drawings: each word at (x, y) in points from the bottom-left, 10 pt DejaVu Sans.</summary>
public static class Drawing
{
    public static byte[] Pdf(params (string Text, double X, double Y)[] words)
    {
        var builder = new PdfDocumentBuilder();
        // The font is read from a fixed system path on every call, so that file must exist or
        // ReadAllBytes throws.
        var font = builder.AddTrueTypeFont(File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"));
        var page = builder.AddPage(PageSize.A4);
        foreach (var (text, x, y) in words)
            page.AddText(text, 10, new PdfPoint(x, y), font);
        return builder.Build();
    }

    public static string Save(byte[] pdf)
    {
        // Each call makes a new temporary directory, so saved drawings never overwrite each other
        // despite the fixed file name.
        var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "drawing.pdf");
        File.WriteAllBytes(path, pdf);
        return path;
    }

    /// <summary>Posts the PDF to the upload API as the form field "file".</summary>
    public static Task<HttpResponseMessage> Upload(HttpClient client, byte[] pdf, string name)
    {
        var form = new MultipartFormDataContent();
        var file = new ByteArrayContent(pdf);
        file.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
        form.Add(file, "file", name);
        return client.PostAsync("api/upload/pdf", form);
    }

    /// <summary>
    /// Built once, on first use of the class. For example, "+0,1" at (402, 490) sits 2 pt right of
    /// and 10 pt below "12,5" at (400, 500).
    /// </summary>
    public static readonly byte[] Example = Pdf(
        ("Ø20", 100, 400), ("Ø8", 120, 380), ("R5", 300, 300), ("45°", 200, 200), ("2x2", 250, 600),
        ("12,5", 400, 500), ("+0,1", 402, 490), ("30", 450, 250), ("TITLE 2026", 100, 800), ("99", 10, 400), ("H7", 140, 400));
}

/// <summary>The real app over a temporary web root.</summary>
public class AppFactory : WebApplicationFactory<Program>
{
    /// <summary>
    /// Each factory instance gets its own directory, which ConfigureWebHost sets as the app's web
    /// root.
    /// </summary>
    public string WebRoot { get; } = Directory.CreateTempSubdirectory().FullName;

    protected override void ConfigureWebHost(IWebHostBuilder builder) => builder.UseWebRoot(WebRoot);
}
