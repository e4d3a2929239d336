/*
 * Renders the Home page with bUnit, using the real app's HTTP client. It feeds the page a genuine
 * upload reply, then checks the PDF preview, the auto-ballooning overlay and grid, and the
 * selection link between a balloon and its row.
 */
using Bunit;
using Microsoft.Extensions.DependencyInjection;
using PdfMarker.Components.Pages;
using Radzen;
using Radzen.Blazor;

namespace PdfMarker.Tests;

public class HomeTests : BunitContext, IClassFixture<AppFactory>
{
    private readonly AppFactory _app;

    public HomeTests(AppFactory app) => _app = app;

    [Fact]
    public async Task Upload_then_auto_balloon_lists_draws_and_selects_balloons()
    {
        // Loose mode makes unconfigured JS interop calls return defaults instead of failing the
        // render.
        JSInterop.Mode = JSRuntimeMode.Loose;
        var client = _app.CreateClient();
        Services.AddRadzenComponents();
        Services.AddSingleton(client);
        var cut = Render<Home>();

        var reply = await (await Drawing.Upload(client, Drawing.Example, "page.pdf")).Content.ReadAsStringAsync();
        var upload = cut.FindComponent<RadzenUpload>();
        // No browser upload runs here, so the upload component's Complete event is raised directly
        // with the server's real JSON reply.
        await cut.InvokeAsync(() => upload.Instance.Complete.InvokeAsync(new UploadCompleteEventArgs { RawResponse = reply }));
        Assert.Equal("uploads/page.pdf#toolbar=0&navpanes=0&view=Fit", cut.Find("iframe").GetAttribute("src"));

        // This selects the button that is not the upload button.
        cut.Find("button.rz-button:not(.rz-upload-button)").Click();

        // The ballooning call is asynchronous, so the assertion is retried until six balloons have
        // rendered.
        cut.WaitForAssertion(() => Assert.Equal(6, cut.FindAll(".balloon").Count));
        Assert.Equal(6, cut.FindAll(".rz-data-grid tbody tr").Count);
        Assert.Contains("Ø20 | Ø8", cut.FindAll(".rz-data-grid tbody tr")[2].TextContent);

        // Clicking the fourth balloon selects number 4 and highlights the R5 row in the grid.
        cut.FindAll(".balloon")[3].Click();
        Assert.Equal("4", Assert.Single(cut.FindAll(".balloon.selected")).TextContent);
        Assert.Contains("R5", Assert.Single(cut.FindAll("tr.rz-state-highlight")).TextContent);
    }
}
