using Microsoft.AspNetCore.Components;

namespace PdfMarker.Components;

/// <summary>
/// Component class for the imports file; it declares no members.
/// </summary>
public partial class _Imports
{
}
