// Stand-in for the sign-in server that EnsureConnexion checks. GET /connexion answers {"isConnected":true}
// when the request carries the session cookie; otherwise it sets that cookie (the hidden iframe's visit
// signs in) and answers {"isConnected":false}. Every response allows the requesting origin with credentials.
const string SessionCookie = "signin-session";

var app = WebApplication.Create(args);

app.Use(async (context, next) =>
{
    var origin = context.Request.Headers.Origin.ToString();
    if (origin != "")
    {
        context.Response.Headers.AccessControlAllowOrigin = origin;
        context.Response.Headers.AccessControlAllowCredentials = "true";
        context.Response.Headers.Vary = "Origin";
    }
    await next();
});

app.MapGet("/connexion", (HttpContext context) =>
{
    var connected = context.Request.Cookies.ContainsKey(SessionCookie);
    if (!connected)
        context.Response.Cookies.Append(SessionCookie, Guid.NewGuid().ToString(), new CookieOptions { HttpOnly = true });
    return Results.Json(new { isConnected = connected });
});

app.Run();
