using Microsoft.AspNetCore.Components;

namespace PdfMarker.Components;

/// <summary>
/// Routing component class; it declares no members of its own.
/// </summary>
public partial class Routes : ComponentBase
{
}
