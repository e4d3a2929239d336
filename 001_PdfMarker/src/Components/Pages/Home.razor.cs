using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using PdfMarker.Models;
using Radzen;
using System.Runtime.CompilerServices;

namespace PdfMarker.Components.Pages;

/// <summary>
/// The same page answers at both the root path and /ballooning.
/// </summary>
[Route("/")]
[Route("/ballooning")]
[Home.InteractiveServerRenderModeAttribute]
public class Home : ComponentBase
{
    /// <summary>
    /// Nested attribute that applies server-side interactive rendering to this page only.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
