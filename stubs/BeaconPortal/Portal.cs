// Stand-in of the app's web API (BeaconPortal): the routes the app calls, answered from PortalState.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace BeaconPortal
{
    /// <summary>
    /// Builds the portal. Each Build has its own state, freshly seeded from the data file.
    /// Start it with app.StartAsync() (or RunAsync) and read the bound address from app.Urls.
    /// </summary>
    public static class Portal
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        /// <summary>
        /// portal-data.json next to this assembly.
        /// </summary>
        public static string DefaultDataPath
        {
            get
            {
                var dir = Path.GetDirectoryName(typeof(Portal).Assembly.Location);
                if (string.IsNullOrEmpty(dir))
                {
                    dir = AppContext.BaseDirectory;
                }
                return Path.Combine(dir, "portal-data.json");
            }
        }

        /// <summary>
        /// args are the usual host arguments (--urls ...; --data PATH picks the seed file when
        /// dataPath is null). Without --urls it listens on http://127.0.0.1:5080. Logs go to
        /// standard error, warnings and worse only.
        /// </summary>
        public static WebApplication Build(string[] args, string dataPath = null)
        {
            var allArgs = (args ?? new string[0]).Concat(new[] { "--hostBuilder:reloadConfigOnChange=false" }).ToArray();
            var builder = WebApplication.CreateBuilder(allArgs);

            builder.Logging.ClearProviders();
            builder.Logging.AddConsole(o => o.LogToStandardErrorThreshold = LogLevel.Trace);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls(DefaultUrl);
            }

            var state = PortalState.Load(dataPath ?? builder.Configuration["data"] ?? DefaultDataPath);
            builder.Services.AddSingleton(state);
            var app = builder.Build();
            Map(app, state);
            return app;
        }

        static void Map(WebApplication app, PortalState s)
        {
            app.MapGet("/", () => Results.Text("DaltaRen BeaconPortal is up\n"));

            // ---- accounts ----

            app.MapPost("/api/user/authenticate", async (HttpRequest req) =>
            {
                var body = await ReadBody(req);
                var email = Str(body, "email");
                var password = Str(body, "password");
                lock (s.Gate)
                {
                    var user = s.users.FirstOrDefault(u => string.Equals(u.email, email, StringComparison.OrdinalIgnoreCase) && u.password == password);
                    if (user == null || string.IsNullOrEmpty(password))
                    {
                        return Error("invalid_credentials", 401);
                    }
                    var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(20)).ToLowerInvariant();
                    s.tokens[token] = user.id;
                    return Results.Json(new { access_token = token });
                }
            });

            app.MapPost("/api/user/register", async (HttpRequest req) =>
            {
                var body = await ReadBody(req);
                var name = Str(body, "name")?.Trim();
                var email = Str(body, "email")?.Trim();
                var password = Str(body, "password");
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
                {
                    return Error("The name, email and password fields are required.", 422);
                }
                lock (s.Gate)
                {
                    if (s.users.Any(u => string.Equals(u.email, email, StringComparison.OrdinalIgnoreCase)))
                    {
                        return Error("The email has already been taken.", 422);
                    }
                    var id = s.users.Count == 0 ? 1 : s.users.Max(u => u.id) + 1;
                    var letters = new string(name.Where(char.IsLetter).Take(4).ToArray()).ToUpperInvariant();
                    var user = new User { id = id, name = name, email = email, password = password, points = 0, referral_code = (letters.Length > 0 ? letters : "USER") + "-" + (1000 + id) };
                    s.users.Add(user);
                    return Results.Json(new { success = "User registered", name = user.name, referral_code = user.referral_code }, statusCode: 201);
                }
            });

            app.MapGet("/api/user/get", (HttpContext ctx) =>
            {
                lock (s.Gate)
                {
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    return Results.Json(new { name = user.name, email = user.email, referral_code = user.referral_code, points = user.points });
                }
            });

            app.MapGet("/api/user/get/favourite/content", (HttpContext ctx) =>
            {
                lock (s.Gate)
                {
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    var list = s.favourites.Where(f => f.user_id == user.id)
                        .Select(f => s.ContentById(f.content_id)).Where(c => c != null)
                        .Select(c => new
                        {
                            id = c.id,
                            content_title = c.content_title,
                            content_body = c.content_body,
                            content_media_type = c.content_media_type,
                            content_category_id = c.content_category_id,
                            content_category = CategoryJson(s, c.content_category_id),
                            content_media = MediaJson(c)
                        }).ToList();
                    if (list.Count == 0) return Info("No favourite content found");
                    return Results.Json(list);
                }
            });

            app.MapGet("/api/user/get/recent/views", (HttpContext ctx) =>
            {
                lock (s.Gate)
                {
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    // Newest first; of two views in the same second, the later recorded one.
                    var list = s.recent_views.Select((v, i) => new { v, i }).Where(x => x.v.user_id == user.id)
                        .OrderByDescending(x => x.v.viewed_at, StringComparer.Ordinal).ThenByDescending(x => x.i)
                        .Select(x => new { view = x.v, content = s.ContentById(x.v.content_id) })
                        .Where(x => x.content != null)
                        .Select(x => new
                        {
                            content_title = x.content.content_title,
                            vendor = s.VendorById(x.content.vendor_id)?.vendor_name ?? "",
                            campaign_start = x.content.campaign_start ?? "",
                            campaign_end = x.content.campaign_end ?? "",
                            viewed_at = x.view.viewed_at
                        }).ToList();
                    if (list.Count == 0) return Info("No recent content views found");
                    return Results.Json(list);
                }
            });

            // ---- content ----

            app.MapGet("/api/content/categories", (HttpContext ctx) =>
            {
                lock (s.Gate)
                {
                    // The categories this user has not chosen yet.
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    return Results.Json(s.categories.Where(c => !s.user_categories.Any(u => u.user_id == user.id && u.category_id == c.id)).Select(c => CategoryJson(s, c.id)).ToList());
                }
            });

            app.MapPost("/api/beacons/content/request", async (HttpContext ctx) =>
            {
                var body = await ReadBody(ctx.Request);
                lock (s.Gate)
                {
                    if (Caller(ctx, s) == null) return Unauthenticated();
                    var uuid = Str(body, "beacon_uuid");
                    var major = Int(body, "beacon_major");
                    var minor = Int(body, "beacon_minor");
                    if (string.IsNullOrEmpty(uuid) || major == null || minor == null)
                    {
                        return Error("beacon_uuid, beacon_major and beacon_minor are required", 422);
                    }
                    var beacon = s.beacons.FirstOrDefault(b => string.Equals(b.beacon_uuid, uuid.Trim(), StringComparison.OrdinalIgnoreCase) && b.beacon_major == major && b.beacon_minor == minor);
                    if (beacon == null) return Error("beacon_not_found", 404);
                    var content = beacon.content_ids.Select(s.ContentById).Where(c => c != null).Select(c => new
                    {
                        id = c.id,
                        content_title = c.content_title,
                        content_body = c.content_body,
                        content_media_type = c.content_media_type,
                        content_media = MediaJson(c)
                    }).ToList();
                    return Results.Json(new { content });
                }
            });

            app.MapGet("/api/content/get/{id}", (HttpContext ctx, string id) =>
            {
                lock (s.Gate)
                {
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    var c = ParseInt(id) is int n ? s.ContentById(n) : null;
                    if (c == null) return Error("content_not_found", 404);
                    s.recent_views.RemoveAll(v => v.user_id == user.id && v.content_id == c.id);
                    s.recent_views.Add(new RecentView { user_id = user.id, content_id = c.id, viewed_at = PortalState.Now() });
                    return Results.Json(new
                    {
                        id = c.id,
                        content_title = c.content_title,
                        content_body = c.content_body,
                        content_media_type = c.content_media_type,
                        content_category = CategoryJson(s, c.content_category_id),
                        content_media = MediaJson(c)
                    });
                }
            });

            app.MapGet("/api/content/get/{id}/reviews", (HttpContext ctx, string id) =>
            {
                lock (s.Gate)
                {
                    if (Caller(ctx, s) == null) return Unauthenticated();
                    var c = ParseInt(id) is int n ? s.ContentById(n) : null;
                    if (c == null) return Error("content_not_found", 404);
                    return Results.Json(s.reviews.Where(r => r.content_id == c.id).Select(r => new
                    {
                        id = r.id,
                        user_id = r.user_id,
                        consumer_review_rating = r.consumer_review_rating,
                        consumer_review_likes = r.consumer_review_likes,
                        consumer_review_body = r.consumer_review_body,
                        created_at = r.created_at,
                        user = new { id = r.user_id, name = s.UserById(r.user_id)?.name ?? "", profile_image_url = (string)null }
                    }).ToList());
                }
            });

            app.MapPost("/api/user/store/favourite/content", async (HttpContext ctx) =>
            {
                var body = await ReadBody(ctx.Request);
                lock (s.Gate)
                {
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    var c = Int(body, "content_id") is int n ? s.ContentById(n) : null;
                    if (c == null) return Error("content_not_found", 404);
                    if (s.favourites.Any(f => f.user_id == user.id && f.content_id == c.id))
                    {
                        return Info("Content is already in your favourites");
                    }
                    s.favourites.Add(new UserContent { user_id = user.id, content_id = c.id });
                    return Results.Json(new { success = "Content saved to favourites" });
                }
            });

            app.MapPost("/api/user/store/content/like", async (HttpContext ctx) =>
            {
                var body = await ReadBody(ctx.Request);
                lock (s.Gate)
                {
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    var c = Int(body, "content_id") is int n ? s.ContentById(n) : null;
                    if (c == null) return Error("content_not_found", 404);
                    var removed = s.likes.RemoveAll(l => l.user_id == user.id && l.content_id == c.id) > 0;
                    if (!removed) s.likes.Add(new UserContent { user_id = user.id, content_id = c.id });
                    var count = s.likes.Count(l => l.content_id == c.id);
                    return Results.Json(new { success = removed ? "Content unliked" : "Content liked", likes = count });
                }
            });

            app.MapPost("/api/user/store/content/review", async (HttpContext ctx) =>
            {
                var body = await ReadBody(ctx.Request);
                lock (s.Gate)
                {
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    var c = Int(body, "content_id") is int n ? s.ContentById(n) : null;
                    if (c == null) return Error("content_not_found", 404);
                    if (!double.TryParse(Str(body, "review_rating"), NumberStyles.Float, CultureInfo.InvariantCulture, out var rating) || rating < 0 || rating > 10)
                    {
                        return Error("review_rating must be a number from 0 to 10", 422);
                    }
                    if (s.reviews.Any(r => r.user_id == user.id && r.content_id == c.id))
                    {
                        return Info("You have already reviewed this content");
                    }
                    var id = s.reviews.Count == 0 ? 1 : s.reviews.Max(r => r.id) + 1;
                    s.reviews.Add(new Review
                    {
                        id = id,
                        user_id = user.id,
                        content_id = c.id,
                        consumer_review_rating = (int)Math.Round(rating, MidpointRounding.AwayFromZero),
                        consumer_review_likes = 0,
                        consumer_review_body = Str(body, "review_body") ?? "",
                        created_at = PortalState.Now()
                    });
                    return Results.Json(new { success = "Review saved" });
                }
            });

            app.MapPost("/api/user/store/content/categories", async (HttpContext ctx) =>
            {
                var body = await ReadBody(ctx.Request);
                lock (s.Gate)
                {
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    var chosen = body?["categories"] as JsonObject;
                    if (chosen == null || chosen.Count == 0) return Error("categories are required", 422);
                    var ids = new List<int>();
                    foreach (var pair in chosen)
                    {
                        var id = NodeInt(pair.Value);
                        if (id == null || s.CategoryById(id.Value) == null) return Error("unknown_category", 422);
                        ids.Add(id.Value);
                    }
                    foreach (var id in ids.Distinct())
                    {
                        if (!s.user_categories.Any(u => u.user_id == user.id && u.category_id == id))
                        {
                            s.user_categories.Add(new UserCategory { user_id = user.id, category_id = id });
                        }
                    }
                    return Results.Json(new { success = "Content categories saved", categories = s.user_categories.Where(u => u.user_id == user.id).Select(u => u.category_id).ToList() });
                }
            });

            app.MapPost("/api/user/store/content/receipt/scan", async (HttpContext ctx) =>
            {
                var body = await ReadBody(ctx.Request);
                lock (s.Gate)
                {
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    var c = Int(body, "content_id") is int n ? s.ContentById(n) : null;
                    if (c == null) return Error("content_not_found", 404);
                    var image = Str(body, "receipt_image");
                    if (string.IsNullOrWhiteSpace(image)) return Error("receipt_image is required", 422);
                    // The app sends a data URI: data:image/jpeg;base64,....
                    var comma = image.IndexOf(',');
                    if (image.StartsWith("data:", StringComparison.OrdinalIgnoreCase) && comma >= 0) image = image.Substring(comma + 1);
                    byte[] bytes;
                    try { bytes = Convert.FromBase64String(image.Trim()); }
                    catch (FormatException) { return Error("receipt_image is not base64", 422); }
                    if (bytes.Length == 0) return Error("receipt_image is empty", 422);
                    var points = c.vendor_receipt_points ?? 0;
                    user.points += points;
                    s.receipts.Add(new Receipt
                    {
                        id = s.receipts.Count == 0 ? 1 : s.receipts.Max(r => r.id) + 1,
                        user_id = user.id,
                        content_id = c.id,
                        product_name = Str(body, "product_name") ?? "",
                        image_bytes = bytes.Length,
                        points = points,
                        created_at = PortalState.Now()
                    });
                    return Results.Json(new { success = "Receipt received", points = points.ToString(CultureInfo.InvariantCulture) });
                }
            });

            app.MapPost("/api/user/store/content/barcode/scan", async (HttpContext ctx) =>
            {
                var body = await ReadBody(ctx.Request);
                lock (s.Gate)
                {
                    var user = Caller(ctx, s);
                    if (user == null) return Unauthenticated();
                    var c = Int(body, "content_id") is int n ? s.ContentById(n) : null;
                    if (c == null) return Error("content_not_found", 404);
                    // The content's own barcode earns its barcode points; another number, or a
                    // content without barcode points, earns nothing.
                    if (Str(body, "barcode_number") != c.barcode_number) return Error("barcode does not match the content", 422);
                    var points = c.vendor_barcode_points ?? 0;
                    if (points == 0) return Error("no barcode points for this content", 422);
                    user.points += points;
                    return Results.Json(new { success = "Barcode scanned", points = points.ToString(CultureInfo.InvariantCulture) });
                }
            });

            // ---- vendors ----

            app.MapGet("/api/vendors", () =>
            {
                lock (s.Gate)
                {
                    return Results.Json(s.vendors.Select(v => new
                    {
                        id = v.id,
                        vendor_name = v.vendor_name,
                        vendor_logo = v.vendor_logo,
                        vendor_physical_address = v.vendor_physical_address
                    }).ToList());
                }
            });

            app.MapGet("/api/vendors/{id}", (string id) =>
            {
                lock (s.Gate)
                {
                    var v = ParseInt(id) is int n ? s.VendorById(n) : null;
                    if (v == null) return Error("vendor_not_found", 404);
                    return Results.Json(new
                    {
                        id = v.id,
                        vendor_name = v.vendor_name,
                        vendor_description = v.vendor_description,
                        vendor_logo = v.vendor_logo,
                        vendor_physical_address = v.vendor_physical_address,
                        vendor_latitude = v.vendor_latitude,
                        vendor_longitude = v.vendor_longitude,
                        content = s.contents.Where(c => c.vendor_id == v.id).Select(c => new
                        {
                            id = c.id,
                            content_title = c.content_title,
                            content_media_type = c.content_media_type,
                            content_category = CategoryJson(s, c.content_category_id),
                            content_media = MediaJson(c),
                            vendor_barcode_points = c.vendor_barcode_points,
                            vendor_receipt_points = c.vendor_receipt_points
                        }).ToList()
                    });
                }
            });

            app.MapFallback(() => Error("not_found", 404));
        }

        // ---- helpers ----

        static object CategoryJson(PortalState s, int id)
        {
            var c = s.CategoryById(id);
            return new { id = id, content_category_name = c?.content_category_name ?? "", content_category_description = c?.content_category_description ?? "" };
        }

        /// <summary>
        /// Media ids are derived from the content id and the URL's place: content 3's second URL
        /// is media 302.
        /// </summary>
        static object MediaJson(ContentItem c)
        {
            return c.content_media.Select((url, i) => new { id = c.id * 100 + i + 1, content_id = c.id, content_media_url = url }).ToList();
        }

        static User Caller(HttpContext ctx, PortalState s)
        {
            var header = ctx.Request.Headers.Authorization.ToString();
            if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return null;
            var token = header.Substring(7).Trim();
            return s.tokens.TryGetValue(token, out var id) ? s.UserById(id) : null;
        }

        static IResult Error(string message, int status) => Results.Json(new { error = message }, statusCode: status);

        static IResult Info(string message) => Results.Json(new { info = message });

        static IResult Unauthenticated() => Error("unauthenticated", 401);

        static async Task<JsonObject> ReadBody(HttpRequest req)
        {
            try
            {
                using var reader = new StreamReader(req.Body);
                return JsonNode.Parse(await reader.ReadToEndAsync()) as JsonObject;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A member as text, whether the JSON holds a string or a number (the app sends ids and
        /// ratings as strings).
        /// </summary>
        static string Str(JsonObject o, string key)
        {
            var node = o?[key] as JsonValue;
            if (node == null) return null;
            if (node.TryGetValue<string>(out var text)) return text;
            return node.ToJsonString();
        }

        static int? Int(JsonObject o, string key) => ParseInt(Str(o, key));

        static int? NodeInt(JsonNode node)
        {
            var v = node as JsonValue;
            if (v == null) return null;
            return v.TryGetValue<string>(out var text) ? ParseInt(text) : ParseInt(v.ToJsonString());
        }

        static int? ParseInt(string text)
        {
            return int.TryParse(text?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : (int?)null;
        }
    }
}
