// Stand-in for the servers the app talks to: main API, session gateway ("Gelada"), content API
// and the S3 storage of the content files, in one program on 127.0.0.1.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace MeldeNo.Backend
{
    public static class BackendApp
    {
        public const string ApiPath = "/api/graphql";
        public const string GeladaPath = "/gelada/graphql";
        public const string ContentPath = "/content/graphql";
        public const string S3Path = "/s3";

        public static void Main(string[] args) => Build(args).Run();

        /// <summary>
        /// The backend on 127.0.0.1 with an empty store. Port: "--port N", else the environment
        /// variable MELDENO_BACKEND_PORT, else 5080; 0 picks a free port (see app.Urls once started).
        /// </summary>
        public static WebApplication Build(params string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            var at = Array.IndexOf(args, "--port");
            var port = at >= 0 && at + 1 < args.Length ? args[at + 1] : Environment.GetEnvironmentVariable("MELDENO_BACKEND_PORT") ?? "5080";
            builder.WebHost.UseUrls($"http://127.0.0.1:{int.Parse(port)}");
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var store = new Store(Path.Combine(AppContext.BaseDirectory, "data.json"));
            builder.Services.AddSingleton(store);

            var app = builder.Build();
            var main = MainApi.Create(store);
            var gelada = ContentApi.Gateway(store);
            var content = ContentApi.Create(store);
            app.MapPost(ApiPath, http => Gql.Serve(http, main, store, "api"));
            app.MapPost(GeladaPath, http => Gql.Serve(http, gelada, store, "gelada"));
            app.MapPost(ContentPath, http => Gql.Serve(http, content, store, "content"));

            // S3, path style: GET /s3/{bucket}/{key} returns s3/{bucket}/{key} beside the program;
            // signature query parameters are ignored.
            var s3Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "s3"));
            app.MapMethods(S3Path + "/{bucket}/{**key}", new[] { "GET", "HEAD" }, (string bucket, string key) =>
            {
                var file = Path.GetFullPath(Path.Combine(s3Root, bucket, key ?? ""));
                if (!file.StartsWith(s3Root + Path.DirectorySeparatorChar) || !File.Exists(file))
                    return Results.Content($"<?xml version=\"1.0\" encoding=\"UTF-8\"?><Error><Code>NoSuchKey</Code><Message>The specified key does not exist.</Message><Key>{key}</Key></Error>",
                        "application/xml", statusCode: 404);
                if (!new FileExtensionContentTypeProvider().TryGetContentType(file, out var type))
                    type = "application/octet-stream";
                Console.WriteLine($"[s3] {bucket}/{key}");
                return Results.File(file, type);
            });
            app.Lifetime.ApplicationStarted.Register(() =>
                Console.WriteLine($"MeldeNo backend stand-in on {string.Join(", ", app.Urls)}: {ApiPath} (main API), {GeladaPath} (gateway), {ContentPath} (content API), {S3Path}/{{bucket}}/{{key}} (S3)"));
            return app;
        }
    }
}
