/*
 * Saves an uploaded form file into the web root's pdf folder under its own file name, creating the
 * folder first. File.Create replaces any existing file of that name.
 */
namespace PdfMarker.Services
{
    public class PdfStorageService
    {
        private readonly IWebHostEnvironment _env;

        public PdfStorageService(IWebHostEnvironment env)
        {
            _env = env;
        }

        public async Task SaveAsync(IFormFile file)
        {
            var path = Path.Combine(_env.WebRootPath, "pdf");

            Directory.CreateDirectory(path);

            var filePath = Path.Combine(path, Path.GetFileName(file.FileName));

            using var stream = File.Create(filePath);

            await file.CopyToAsync(stream);
        }
    }
}
