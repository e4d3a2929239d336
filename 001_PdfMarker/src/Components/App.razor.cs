using Microsoft.AspNetCore.Components;

namespace PdfMarker.Components;

/// <summary>
/// Root component class; it declares no members of its own.
/// </summary>
public partial class App : ComponentBase
{
}
