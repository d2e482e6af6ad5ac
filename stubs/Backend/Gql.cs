// Stand-in plumbing for the app's GraphQL servers: builds a schema from its SDL file with
// GraphQL.NET and answers POSTed requests ({"query": ...}) the way the app reads them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.Resolvers;
using GraphQL.SystemTextJson;
using GraphQL.Transport;
using GraphQL.Types;
using GraphQL.Utilities;
using Microsoft.AspNetCore.Http;

namespace MeldeNo.Backend
{
    public static class Gql
    {
        private static readonly GraphQLSerializer Serializer = new GraphQLSerializer(o => o.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping);
        private static readonly DocumentExecuter Executer = new DocumentExecuter();

        /// <summary>
        /// Schema from the SDL file beside the program. Fields without a resolver read the source:
        /// a dictionary key or a property of the same name; a missing non-null value becomes its
        /// type's empty value (false, 0, []), except "visible", which is true.
        /// </summary>
        public static ISchema Build(string sdlFile, Action<SchemaBuilder> configure)
        {
            var sdl = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, sdlFile));
            ISchema schema = null;
            schema = Schema.For(sdl, builder =>
            {
                configure(builder);
                // Interfaces and unions pick the concrete type from the value's "__typename".
                foreach (var name in Regex.Matches(sdl, @"^(?:interface|union)\s+(\w+)", RegexOptions.Multiline).Select(m => m.Groups[1].Value))
                    builder.Types.For(name).ResolveType = value => (IObjectGraphType)schema.AllTypes[(string)((IDictionary<string, object>)value)["__typename"]];
            });
            schema.Initialize();
            var read = new FuncFieldResolver<object>(Read);
            foreach (var type in schema.AllTypes.OfType<IObjectGraphType>().Where(t => !t.Name.StartsWith("__")))
                foreach (var field in type.Fields.Where(f => f.Resolver == null))
                    field.Resolver = read;
            return schema;
        }

        private static object Read(IResolveFieldContext context)
        {
            var name = context.FieldDefinition.Name;
            object value = context.Source is IDictionary<string, object> dict
                ? dict.TryGetValue(name, out var v) ? v : null
                : context.Source?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(context.Source);
            if (value == null && context.FieldDefinition.ResolvedType is NonNullGraphType nonNull)
                value = nonNull.ResolvedType switch
                {
                    ListGraphType => new List<object>(),
                    BooleanGraphType => name == "visible",
                    IntGraphType => 0,
                    FloatGraphType => 0.0,
                    _ => null
                };
            return value;
        }

        /// <summary>Sets the resolver of one field.</summary>
        public static void On(this SchemaBuilder builder, string type, string field, Func<IResolveFieldContext, object> resolve) =>
            builder.Types.For(type).FieldFor(field).Resolver = new FuncFieldResolver<object>(resolve);

        /// <summary>An error whose message reaches the app as errors[0].message.</summary>
        public static ExecutionError Fail(string message) => new ExecutionError(message);

        public static string Authorization(this IResolveFieldContext context) =>
            context.UserContext.TryGetValue("Authorization", out var value) ? (value as string)?.Trim() : null;

        /// <summary>
        /// Runs one request. A request with any error answers {"data": null, "errors": [...]}, the
        /// shape the app's clients treat as failure.
        /// </summary>
        public static async Task Serve(HttpContext http, ISchema schema, Store store, string label)
        {
            var request = await Serializer.ReadAsync<GraphQLRequest>(http.Request.Body, http.RequestAborted);
            ExecutionResult result;
            await store.Gate.WaitAsync();
            try
            {
                result = await Executer.ExecuteAsync(options =>
                {
                    options.Schema = schema;
                    options.Query = request?.Query;
                    options.OperationName = request?.OperationName;
                    options.Variables = request?.Variables;
                    options.UserContext = new Dictionary<string, object> { ["Authorization"] = http.Request.Headers.Authorization.ToString() };
                    options.UnhandledExceptionDelegate = context =>
                    {
                        context.ErrorMessage = context.OriginalException.Message;
                        return Task.CompletedTask;
                    };
                });
            }
            finally
            {
                store.Gate.Release();
            }
            if (result.Errors?.Count > 0)
                result.Data = null;
            // One line per request, cut before the first argument list so no password is printed.
            var summary = Regex.Replace(request?.Query ?? "", @"\s+", "");
            var cut = summary.IndexOf('(');
            summary = summary.Substring(0, cut < 0 || cut > 80 ? Math.Min(80, summary.Length) : cut);
            Console.WriteLine($"[{label}] {summary}{(result.Errors?.Count > 0 ? " -> " + result.Errors[0].Message : "")}");
            http.Response.ContentType = "application/json";
            await Serializer.WriteAsync(http.Response.Body, result, http.RequestAborted);
        }

        public static int Int(object value) => Convert.ToInt32(value);
        public static double? Number(object value) => value == null ? null : Convert.ToDouble(value);
        public static IEnumerable<Dictionary<string, object>> Items(object list) =>
            (list as IEnumerable)?.Cast<Dictionary<string, object>>() ?? Enumerable.Empty<Dictionary<string, object>>();
    }
}
