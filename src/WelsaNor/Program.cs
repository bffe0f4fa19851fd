/*
 * Sets up and runs the web app. It registers Blazor components with interactive server rendering,
 * a shared PostgreSQL data source for Dapper, and an image store. It then serves images and
 * node_modules as static files and maps the ads API.
 */
using Dapper;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.FileProviders;
using Npgsql;
using WelsaNor.Api;
using WelsaNor.Components;
using WelsaNor.Components.Pages;
using WelsaNor.Models;

var builder = WebApplication.CreateBuilder(args);
var contentRoot = builder.Environment.ContentRootPath;
// The configured folder is resolved relative to the content root. If the setting is an absolute
// path, Path.Combine returns it unchanged.
var imagesFolder = Path.Combine(contentRoot, builder.Configuration["ImagesFolder"] ?? ConstantVars.FolderPathActive);

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
// The pages call the app's own API with relative URLs.
builder.Services.AddScoped(sp => new HttpClient { BaseAddress = new Uri(sp.GetRequiredService<NavigationManager>().BaseUri) });
builder.Services.AddSingleton(NpgsqlDataSource.Create(builder.Configuration.GetConnectionString("WelsaNor")!));
builder.Services.AddSingleton(new ImageStore(imagesFolder));
// Lets Dapper map snake_case columns such as created_at onto properties like CreatedAt. The
// setting is global and is set before any query runs.
DefaultTypeMap.MatchNamesWithUnderscores = true;

var app = builder.Build();

// Files in the images folder are served under /lib, so a stored a.jpg is reached at /lib/a.jpg.
app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(imagesFolder), RequestPath = "/lib" });
app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.Combine(contentRoot, "node_modules")), RequestPath = "/node_modules" });
app.UseAntiforgery();

app.MapStaticAssets();
app.MapAdsApi();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(typeof(Home).Assembly);

app.Run();
