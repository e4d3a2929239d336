/*
 * Accepts one PDF as a multipart form file and stores it in the web root's uploads folder, which
 * is the folder the ballooning controller reads from. It returns the name the file was actually
 * saved under.
 */
using Microsoft.AspNetCore.Mvc;
using PdfMarker.Models;

namespace PdfMarker.Controllers;

[ApiController]
[Route("api/upload")]
public class UploadController : ControllerBase
{
    private readonly IWebHostEnvironment _env;

    public UploadController(IWebHostEnvironment env)
    {
        _env = env;
    }

    [HttpPost("pdf")]
    public async Task<IActionResult> UploadPdf(IFormFile file)
    {
        if (file == null || file.Length == 0)
            return BadRequest("File mancante");

        var uploadsPath = Path.Combine(_env.WebRootPath, "uploads");

        // CreateDirectory does nothing when the folder already exists.
        Directory.CreateDirectory(uploadsPath);

        var fileName = Path.GetFileName(file.FileName);

        if (!Path.GetExtension(fileName).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
            return BadRequest("Il file deve essere un PDF");

        var filePath = Path.Combine(uploadsPath, fileName);

        // On a name clash, 32 hex digits from a new GUID are appended, so "part.pdf" becomes
        // "part-<hex>.pdf" and the earlier upload is kept.
        if (System.IO.File.Exists(filePath))
        {
            fileName = $"{Path.GetFileNameWithoutExtension(fileName)}-{Guid.NewGuid():N}.pdf";
            filePath = Path.Combine(uploadsPath, fileName);
        }

        // CreateNew throws rather than overwrite if a file with this path appeared after the
        // check.
        await using var stream = new FileStream(filePath, FileMode.CreateNew);

        await file.CopyToAsync(stream);

        return Ok(new { FileName = fileName });
    }
}
