/*
 * Response body holding the balloons generated for one PDF.
 */
namespace PdfMarker.Models;

public class AutoBalloonResult
{
    public List<BalloonVm> Balloons { get; set; }
}
