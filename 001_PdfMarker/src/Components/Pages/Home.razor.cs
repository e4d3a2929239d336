/*
 * Razor page, served at "/" and "/ballooning" with interactive server rendering, where a user
 * uploads a PDF and marks it with balloons. A finished upload sets the current PDF and clears old
 * balloons and errors. AutoBalloon needs that PDF, posts its file name and replaces the balloons
 * with the reply.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using PdfMarker.Models;
using Radzen;
using System.Globalization;
using System.Net.Http.Json;
using System.Text.Json;

namespace PdfMarker.Components.Pages;

[Route("/")]
[Route("/ballooning")]
[Home.InteractiveServerRenderModeAttribute]
public partial class Home : ComponentBase
{
    [Inject]
    private HttpClient Http { get; set; } = default!;

    private UploadedPdf? Pdf;
    private List<BalloonVm> Balloons = new();
    private string? Error;

    private void OnUploadError(UploadErrorEventArgs args) => Error = args.Message;

    private void OnUploadComplete(UploadCompleteEventArgs args)
    {
        // Web options match property names case-insensitively, so the camel-cased fileName sent by
        // the upload endpoint fills FileName.
        var result = JsonSerializer.Deserialize<UploadResult>(args.RawResponse, JsonSerializerOptions.Web)!;
        Pdf = new UploadedPdf { File = result.FileName, FileName = result.FileName, PreviewUrl = $"uploads/{result.FileName}" };
        Balloons = new();
        Error = null;
    }

    private async Task AutoBalloon()
    {
        Error = null;
        try
        {
            var reply = await Http.PostAsJsonAsync("api/ballooning/process", new AutoBalloonRequest { FileName = Pdf!.FileName });
            reply.EnsureSuccessStatusCode();
            Balloons = (await reply.Content.ReadFromJsonAsync<AutoBalloonResult>())!.Balloons;
        }
        catch (Exception e)
        {
            // Failures, including non-success status codes, become the shown error, and the
            // previous balloons stay.
            Error = e.Message;
        }
    }

    private void Select(BalloonVm balloon)
    {
        // Reference comparison leaves only the clicked balloon selected and clears every other
        // one.
        Balloons.ForEach(b => b.Selected = b == balloon);
    }

    /// <summary>
    /// Invariant culture keeps the dot separator: X 0.125, Y 0.5 gives left:12.5%;top:50% in any
    /// locale.
    /// </summary>
    private static string Position(BalloonVm balloon) =>
        string.Format(CultureInfo.InvariantCulture, "left:{0}%;top:{1}%", balloon.X * 100, balloon.Y * 100);

    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
