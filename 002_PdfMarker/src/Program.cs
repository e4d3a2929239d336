/*
 * Configures the web host with Razor components in interactive server mode, API controllers and
 * Radzen. It registers the PDF services once per scope, then maps the controllers and the App
 * component before running.
 */
using Microsoft.AspNetCore.Components;
using PdfMarker.Components;
using PdfMarker.Services;
using Radzen;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorComponents()
    .AddInteractiveServerComponents();
builder.Services.AddControllers();
builder.Services.AddRadzenComponents();
// Each scope gets an HttpClient based at the app's own base URI, so components can call its API
// with relative paths.
builder.Services.AddScoped(sp => new HttpClient { BaseAddress = new Uri(sp.GetRequiredService<NavigationManager>().BaseUri) });

builder.Services.AddScoped<PdfQuotaExtractor>();
builder.Services.AddScoped<QuotaClusterer>();
builder.Services.AddScoped<BallooningService>();
builder.Services.AddScoped<PdfStorageService>();
builder.Services.AddScoped<PdfTextExtractor>();

var app = builder.Build();

app.UseStaticFiles();
app.UseAntiforgery();

app.MapControllers();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode();

app.Run();
