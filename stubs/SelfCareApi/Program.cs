// Stand-in for the operator's self-care web API and the survey service the app calls (neither can
// be had here): a plain ASP.NET Core minimal API written from this project's web client routes and
// model classes. State is in memory, seeded from seed.json. Start it with
//   dotnet run --project stubs/SelfCareApi -- --urls http://127.0.0.1:5080
// The web API answers under /api/, the survey service under /voc/.
using System;
using System.IO;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using SelfCareApi;
using SelfCareApi.Routes;

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
WebApplication app = builder.Build();

ApiState state = ApiState.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
if (int.TryParse(app.Configuration["TokenMinutes"], out int tokenMinutes))
{
    state.TokenMinutes = tokenMinutes;
}

Api api = new Api(state, app.Logger);
app.Logger.LogInformation("Self-care API stand-in: {Users} users, {Lines} lines, tokens valid {Minutes} min.", state.Users.Count, state.Lines.Count, state.TokenMinutes);

// One request at a time: the state is plain collections.
SemaphoreSlim gate = new SemaphoreSlim(1);
app.Use(async (HttpContext c, RequestDelegate next) =>
{
    await gate.WaitAsync();
    try
    {
        await next(c);
    }
    catch (ApiError e)
    {
        await Api.WriteErrorAsync(c, e.Status, e.Code, e.Message, e.ValidationErrors);
    }
    catch (JsonException e)
    {
        await Api.WriteErrorAsync(c, 400, "ModelStateNotValid", e.Message, null);
    }
    catch (Exception e)
    {
        app.Logger.LogError(e, "{Method} {Path}", c.Request.Method, c.Request.Path);
        await Api.WriteErrorAsync(c, 500, "TechnicalError", e.Message, null);
    }
    finally
    {
        gate.Release();
    }
});

RouteGroupBuilder web = app.MapGroup("/api");
AuthRoutes.Map(web, api);
AccountRoutes.Map(web, api);
UsageRoutes.Map(web, api);
PackageRoutes.Map(web, api);
BillRoutes.Map(web, api);
ServiceRoutes.Map(web, api);
SurveyRoutes.Map(app.MapGroup("/voc"), api);

app.MapFallback((HttpContext c) => Api.WriteErrorAsync(c, 404, "NotFound", $"No route {c.Request.Method} {c.Request.Path}.", null));

app.Run();
