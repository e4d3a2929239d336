/*
 * Response holding numbered balloons, each with an optional page-fraction position, a description
 * and a selection flag.
 */
namespace PdfMarker.Models
{
    public class AutoBalloonResult
    {
        public List<BalloonVm> Balloons { get; set; } = new();
    }

    public class BalloonVm
    {
        public int Number { get; set; }

        public double? X { get; set; }

        public double? Y { get; set; }

        public string? Description { get; set; }

        public bool Selected { get; set; }
    }
}
