/*
 * Web API endpoint that saves an uploaded PDF form file and replies 200 with a JSON object holding
 * its file name.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using PdfMarker.Services;

namespace PdfMarker.Controllers;

[ApiController]
[Route("api/upload")]
public class UploadController : ControllerBase
{
    [HttpPost("pdf")]
    public async Task<IActionResult> UploadPdf(IFormFile file)
    {
        await new PdfStorageService().SaveAsync(file);
        return Ok(new { file.FileName });
    }
}
