/*
 * Exposes a POST endpoint that takes an uploaded file name, places it in the web root's uploads
 * folder and returns the numbered balloons the ballooning service builds from that PDF.
 */
using Microsoft.AspNetCore.Mvc;
using PdfMarker.Services;
using PdfMarker.Models;

namespace PdfMarker.Controllers
{
    [ApiController]
    [Route("api/ballooning")]
    public class BallooningController : ControllerBase
    {
        private readonly BallooningService _ballooningService;
        private readonly IWebHostEnvironment _env;

        public BallooningController(BallooningService ballooningService, IWebHostEnvironment env)
        {
            _ballooningService = ballooningService;
            _env = env;
        }

        [HttpPost("process")]
        public async Task<ActionResult<AutoBalloonResult>> Process([FromBody] AutoBalloonRequest request)
        {
            // A missing, empty or whitespace-only name gets a 400 before any path is built.
            if (string.IsNullOrWhiteSpace(request.FileName))
                return BadRequest("FileName is required");

            var uploadsPath = Path.Combine(_env.WebRootPath, "uploads");
            // Path.GetFileName keeps only the last segment, so "a/b/part.pdf" becomes "part.pdf"
            // inside uploads.
            var filePath = uploadsPath + "/" + Path.GetFileName(request.FileName);
            var result = await _ballooningService.GenerateAsync(filePath);

            return Ok(result);
        }
    }
}
