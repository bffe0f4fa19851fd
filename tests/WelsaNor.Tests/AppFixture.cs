using Bunit;
using Dapper;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

namespace WelsaNor.Tests;

// The app as Program.cs joins it, on the test database (scripts/setup-db.sh welsanor_test) and a fresh images folder.
public class AppFixture : WebApplicationFactory<Program>
{
    /// <summary>
    /// CreateFailingClient swaps the database name in this string, so the name must appear in it
    /// exactly once.
    /// </summary>
    public const string ConnectionString = "Host=127.0.0.1;Port=5432;Database=welsanor_test;Username=welsanor;Password=welsanor";

    /// <summary>
    /// One folder per fixture, and xUnit shares the fixture across the "app" collection, so every
    /// test writes into the same folder.
    /// </summary>
    public string ImagesFolder { get; } = Directory.CreateTempSubdirectory("welsanor-images").FullName;

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:WelsaNor", ConnectionString);
        builder.UseSetting("ImagesFolder", ImagesFolder);
    }

    // The same app on a database that does not exist: its API answers with server errors.
    public HttpClient CreateFailingClient() => WithWebHostBuilder(builder =>
        builder.UseSetting("ConnectionStrings:WelsaNor", ConnectionString.Replace("welsanor_test", "welsanor_missing"))).CreateClient();

    protected override void Dispose(bool disposing)
    {
        // The server is shut down first, so the app stops using the folder before it is deleted
        // with all its contents.
        base.Dispose(disposing);
        if (Directory.Exists(ImagesFolder))
            Directory.Delete(ImagesFolder, true);
    }
}

/// <summary>
/// Classes in one collection share the fixture and never run in parallel, which the per-test
/// TRUNCATE relies on.
/// </summary>
[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<AppFixture> { }

// Renders the app's pages with bUnit; their HttpClient calls the app's own API. Every test starts on empty tables.
[Collection("app")]
public abstract class PageTest : BunitContext
{
    protected AppFixture App { get; }

    protected PageTest(AppFixture app)
    {
        App = app;
        // Loose mode gives default results to JS calls no test has set up, instead of failing the
        // render.
        JSInterop.Mode = JSRuntimeMode.Loose;
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        // The client comes from the test server, so pages reach the app's API in memory.
        Services.AddSingleton(app.CreateClient());
        // RESTART IDENTITY makes every test's inserts get ids 1, 2, … again, and the tests
        // hard-code those ids. CASCADE lets the truncate pass foreign keys.
        Sql("TRUNCATE persons, companies, rooms, properties, carpooling, contactmessages, roommatesques RESTART IDENTITY CASCADE");
    }

    // Finds the element and fires its event on the renderer's thread, where no render can land in between.
    protected static void Fire<T>(IRenderedComponent<T> page, string selector, Action<AngleSharp.Dom.IElement> fire, int index = 0) where T : IComponent
        => page.InvokeAsync(() => fire(page.FindAll(selector)[index])).GetAwaiter().GetResult();

    // A list page renders its spinner, then its cards from OnInitializedAsync and once more when that returns.
    protected static IRenderedComponent<T> Loaded<T>(IRenderedComponent<T> page) where T : IComponent
    {
        page.WaitForState(() => page.RenderCount >= 3);
        return page;
    }

    protected static int Sql(string sql, object? param = null)
    {
        // A new connection per statement, opened and closed by Dapper.
        using var conn = new NpgsqlConnection(AppFixture.ConnectionString);
        return conn.ExecuteScalar<int>(sql, param);
    }

    protected void AddImage(string advType, int id, string file)
    {
        var dir = Directory.CreateDirectory(Path.Combine(App.ImagesFolder, advType, id.ToString()));
        // Tests check only paths, so one byte is enough content.
        File.WriteAllBytes(Path.Combine(dir.FullName, file), new byte[] { 1 });
    }
}
