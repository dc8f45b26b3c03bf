// Stand-in of the app's web API (BeaconPortal): its in-memory state, seeded from portal-data.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace BeaconPortal
{
    public class User
    {
        public int id { get; set; }
        public string email { get; set; }
        public string password { get; set; }
        public string name { get; set; }
        public string referral_code { get; set; }
        public int points { get; set; }
    }

    public class Category
    {
        public int id { get; set; }
        public string content_category_name { get; set; }
        public string content_category_description { get; set; }
    }

    /// <summary>
    /// content_media_type: 1 image, 2 video. Points are null when the vendor offers none.
    /// </summary>
    public class ContentItem
    {
        public int id { get; set; }
        public string content_title { get; set; }
        public string content_body { get; set; }
        public int content_media_type { get; set; }
        public int content_category_id { get; set; }
        public List<string> content_media { get; set; } = new List<string>();
        public int vendor_id { get; set; }
        public string campaign_start { get; set; }
        public string campaign_end { get; set; }
        public int? vendor_barcode_points { get; set; }
        public int? vendor_receipt_points { get; set; }
        public string barcode_number { get; set; }
    }

    public class Beacon
    {
        public string beacon_uuid { get; set; }
        public int beacon_major { get; set; }
        public int beacon_minor { get; set; }
        public List<int> content_ids { get; set; } = new List<int>();
    }

    public class Vendor
    {
        public int id { get; set; }
        public string vendor_name { get; set; }
        public string vendor_description { get; set; }
        public string vendor_logo { get; set; }
        public string vendor_physical_address { get; set; }
        public double vendor_latitude { get; set; }
        public double vendor_longitude { get; set; }
    }

    /// <summary>
    /// A user's mark on a content item: a favourite or a like.
    /// </summary>
    public class UserContent
    {
        public int user_id { get; set; }
        public int content_id { get; set; }
    }

    public class Review
    {
        public int id { get; set; }
        public int user_id { get; set; }
        public int content_id { get; set; }
        public int consumer_review_rating { get; set; }
        public int consumer_review_likes { get; set; }
        public string consumer_review_body { get; set; }
        public string created_at { get; set; }
    }

    public class RecentView
    {
        public int user_id { get; set; }
        public int content_id { get; set; }
        public string viewed_at { get; set; }
    }

    public class UserCategory
    {
        public int user_id { get; set; }
        public int category_id { get; set; }
    }

    public class Receipt
    {
        public int id { get; set; }
        public int user_id { get; set; }
        public int content_id { get; set; }
        public string product_name { get; set; }
        public int image_bytes { get; set; }
        public int points { get; set; }
        public string created_at { get; set; }
    }

    /// <summary>
    /// Everything the portal knows. Handlers take Gate while they read or change it.
    /// </summary>
    public class PortalState
    {
        public List<User> users { get; set; } = new List<User>();
        public List<Category> categories { get; set; } = new List<Category>();
        public List<ContentItem> contents { get; set; } = new List<ContentItem>();
        public List<Beacon> beacons { get; set; } = new List<Beacon>();
        public List<Vendor> vendors { get; set; } = new List<Vendor>();
        public List<UserContent> favourites { get; set; } = new List<UserContent>();
        public List<UserContent> likes { get; set; } = new List<UserContent>();
        public List<Review> reviews { get; set; } = new List<Review>();
        public List<RecentView> recent_views { get; set; } = new List<RecentView>();
        public List<UserCategory> user_categories { get; set; } = new List<UserCategory>();
        public List<Receipt> receipts { get; set; } = new List<Receipt>();

        /// <summary>
        /// Bearer tokens issued at sign-in, each to a user id.
        /// </summary>
        public Dictionary<string, int> tokens { get; set; } = new Dictionary<string, int>();

        public readonly object Gate = new object();

        public static PortalState Load(string path)
        {
            return JsonSerializer.Deserialize<PortalState>(File.ReadAllText(path)) ?? new PortalState();
        }

        public static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public User UserById(int id) => users.FirstOrDefault(u => u.id == id);
        public ContentItem ContentById(int id) => contents.FirstOrDefault(c => c.id == id);
        public Category CategoryById(int id) => categories.FirstOrDefault(c => c.id == id);
        public Vendor VendorById(int id) => vendors.FirstOrDefault(v => v.id == id);
    }
}
