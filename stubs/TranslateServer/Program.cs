// Stand-in for the online translation service the app calls; it cannot translate, so it answers
// GET /translate_a/single?sl=..&tl=..&q=.. with q marked by its target language ("[pl] " + q),
// in the JSON shape TranslateFinalCutPro reads. Port: first argument, else TRANSLATE_PORT, else 5055.
// Runs until killed.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;

var port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("TRANSLATE_PORT") ?? "5055";
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"TranslateServer listening on http://127.0.0.1:{port}/");

while (true)
{
    var context = listener.GetContext();
    if (context.Request.HttpMethod != "GET" || context.Request.Url.AbsolutePath != "/translate_a/single")
    {
        context.Response.StatusCode = 404;
        context.Response.Close();
        continue;
    }
    var query = HttpUtility.ParseQueryString(context.Request.Url.Query);
    string q = query["q"] ?? "", sl = query["sl"] ?? "", tl = query["tl"] ?? "";
    // [[[translated, original, null, null, 10]], null, source language]: one sentence entry of five elements.
    var body = JsonSerializer.Serialize(new object[] { new object[] { new object[] { $"[{tl}] {q}", q, null, null, 10 } }, null, sl });
    Console.WriteLine($"{sl}->{tl}: {q}");
    var bytes = Encoding.UTF8.GetBytes(body);
    context.Response.ContentType = "application/json; charset=utf-8";
    context.Response.OutputStream.Write(bytes);
    context.Response.Close();
}
