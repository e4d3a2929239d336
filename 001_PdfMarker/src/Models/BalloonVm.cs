/*
 * Balloon drawn over the PDF preview, with number, position, description and selection flag.
 */
namespace PdfMarker.Models;

public class BalloonVm
{
    public int Number { get; set; }
    public double? X { get; set; }
    public double? Y { get; set; }

    public string Description { get; set; }
    public bool Selected { set; get; }
}
