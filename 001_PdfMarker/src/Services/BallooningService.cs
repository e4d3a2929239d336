/*
 * Produces the balloon result for an uploaded PDF, given its file name.
 */
using PdfMarker.Models;
using System.Net.Http.Json;

namespace PdfMarker.Services;

public class BallooningService
{
    public async Task<AutoBalloonResult> GenerateAsync(string fileName)
    {
        return new AutoBalloonResult();
    }
}
