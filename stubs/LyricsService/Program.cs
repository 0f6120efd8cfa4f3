// Stand-in for the lyrics web service the app reads: GET /api/v2/years and GET /api/v2/lyrics/
// answer the JSON arrays in data/, and any request without the right X-API-KEY gets 401.
namespace LyricsService;

public static class Program
{
    public static void Main(string[] args) => Build(args).Run();

    /// <summary>
    /// The service, ready to start; the key is the ApiKey setting (default INSERT_API_KEY_HERE) and
    /// the address comes from --urls.
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var app = WebApplication.Create(args);
        var key = app.Configuration["ApiKey"] ?? "INSERT_API_KEY_HERE";

        app.Use(async (context, next) =>
        {
            if (context.Request.Headers["X-API-KEY"] != key)
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }
            await next();
        });

        app.MapGet("/api/v2/years", () => Data("years.json"));
        app.MapGet("/api/v2/lyrics/", () => Data("lyrics.json"));
        return app;
    }

    static IResult Data(string file) =>
        Results.Text(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file)), "application/json");
}
