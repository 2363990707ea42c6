// Stand-in for the game's screenshot upload server (upload_png.php), which can't be had: it keeps
// the PNG posted as "fileToUpload", answers the address where it can be fetched, and serves it
// there. The game reaches it through the http_proxy setting (see README.md).
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class UploadServer
{
    public static WebApplication Create (string url, string folder)
    {
        var builder = WebApplication.CreateSlimBuilder ();
        builder.WebHost.UseUrls (url);
        builder.Logging.ClearProviders ();
        var app = builder.Build ();
        folder = Path.GetFullPath (folder);
        Directory.CreateDirectory (folder);
        app.MapPost ("/Connect3Pro/upload_png.php", async (HttpRequest request) => {
            var file = (await request.ReadFormAsync ()).Files ["fileToUpload"];
            if (file == null)
                return Results.BadRequest ("no fileToUpload");
            string name = Guid.NewGuid ().ToString ("N") + ".png";
            using (var stored = File.Create (Path.Combine (folder, name)))
                await file.CopyToAsync (stored);
            return Results.Text (request.Scheme + "://" + request.Host + "/Connect3Pro/Uploads/" + name);
        });
        app.MapGet ("/Connect3Pro/Uploads/{name}", (string name) => {
            string path = Path.Combine (folder, Path.GetFileName (name));
            return File.Exists (path) ? Results.File (path, "image/png") : Results.NotFound ();
        });
        return app;
    }
}
