/*
 * Used by the upload endpoint to store an uploaded PDF form file.
 */
using Microsoft.AspNetCore.Http;

namespace PdfMarker.Services;

public class PdfStorageService
{
    public async Task SaveAsync(IFormFile file)
    {
        return;
    }
}
