using Microsoft.AspNetCore.Components;

namespace PdfMarker.Components.Layout;

/// <summary>
/// Navigation menu component class; it declares no members of its own.
/// </summary>
public partial class NavMenu : ComponentBase
{
}
