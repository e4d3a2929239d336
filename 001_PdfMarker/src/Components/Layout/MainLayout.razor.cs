using Microsoft.AspNetCore.Components;

namespace PdfMarker.Components.Layout;

/// <summary>
/// Shared layout; rendered content comes in through LayoutComponentBase's Body parameter.
/// </summary>
public partial class MainLayout : LayoutComponentBase
{
}
