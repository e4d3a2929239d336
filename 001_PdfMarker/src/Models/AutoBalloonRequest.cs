/*
 * Request body naming the uploaded PDF to generate balloons for.
 */
namespace PdfMarker.Models;

public class AutoBalloonRequest
{
    public string FileName { get; set; }
}
