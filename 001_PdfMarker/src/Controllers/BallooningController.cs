/*
 * Web API endpoint that takes a file name as JSON and returns the balloons generated for it in a
 * 200 response.
 */
using Microsoft.AspNetCore.Mvc;
using PdfMarker.Models;
using PdfMarker.Services;

namespace PdfMarker.Controllers;

[ApiController]
[Route("api/ballooning")]
public class BallooningController : ControllerBase
{
    [HttpPost("process")]
    public async Task<ActionResult<AutoBalloonResult>> Process([FromBody] AutoBalloonRequest request)
    {
        var result = await new BallooningService().GenerateAsync(request.FileName);
        return Ok(result);
    }
}
