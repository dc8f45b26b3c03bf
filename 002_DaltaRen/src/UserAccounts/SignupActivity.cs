/*
 * Registers an account. The button's handler validates the three fields on the UI thread, disables
 * the button and starts registeruserasync on a pool thread. registeruserasync checks connectivity
 * and posts the trimmed name and email and the untrimmed password as JSON. The reply handling
 * returns to the UI thread, where it enables the button again and then either shows the reply's
 * error or finishes. An unreachable server is turned into an error-shaped reply, so one branch
 * handles both kinds of failure.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using DaltaRen.Restful_API;
using Newtonsoft.Json;

namespace DaltaRen.UserAccounts
{
    /// <summary>
    /// Registers a new account (name, email, password) at the portal. On success it returns to
    /// sign-in, where the new account can sign in; an error reply shows an alert.
    /// </summary>
    [Activity(Label = "Sign Up")]
    public class SignupActivity : AppCompatActivity
    {
        /// <summary>
        /// Prefix for this screen's console log lines.
        /// </summary>
        static readonly string Tag = typeof(SignupActivity).FullName;
        private EditText Name, Email, Password;
        private Button signup;
        private View layout;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.userregistrationlayout);

            layout = FindViewById<CoordinatorLayout>(Resource.Id.signup_layout);
            Name = FindViewById<EditText>(Resource.Id.txtName);
            Email = FindViewById<EditText>(Resource.Id.txtEmail);
            Password = FindViewById<EditText>(Resource.Id.txtPassword);
            signup = FindViewById<Button>(Resource.Id.btnSignup);
            Title = "Create an Account";

            Android.Support.V7.Widget.Toolbar toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            Fontclass.Toolbarfont.changetoolbarfont(toolbar, this);

            signup.Click += (sender, e) =>
            {
                if (!validate())
                {
                    return;
                }
                // Disabled so a second tap cannot start a second registration while one runs. Both
                // the offline path and the reply path enable it again.
                signup.Enabled = false;
                ThreadPool.QueueUserWorkItem(o => registeruser());
            };
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// An async void wrapper gives QueueUserWorkItem a plain method that starts the
        /// Task-returning registration.
        /// </summary>
        private async void registeruser()
        {
            await registeruserasync();
        }

        async Task registeruserasync()
        {
            if (!(NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection()))
            {
                RunOnUiThread(() =>
                {
                    Snackbar.Make(layout, "Please connect to the internet using Mobile data or WiFi connection to create your account.", Snackbar.LengthLong).Show();
                    signup.Enabled = true;
                });
                return;
            }

            // The password is sent exactly as typed, so leading or trailing spaces are part of it.
            var json = JsonConvert.SerializeObject(new { name = Name.Text.Trim(), email = Email.Text.Trim(), password = Password.Text });
            string reply;
            try
            {
                var response = await new HttpClient().PostAsync(ApiSettings.BaseUrl + "/api/user/register", new StringContent(json, Encoding.UTF8, "application/json"));
                reply = await response.Content.ReadAsStringAsync();
            }
            catch (HttpRequestException ex)
            {
                Console.WriteLine(Tag + " HttpRequestException: " + ex);
                // Turned into the same {"error": ...} shape a server error has, so the branch
                // below shows "Registration failed. The server could not be reached."
                reply = "{\"error\": \"The server could not be reached.\"}";
            }

            RunOnUiThread(() =>
            {
                signup.Enabled = true;
                // Any reply that contains "error" counts as a failure. Example: {"error": "The
                // email has already been taken."} shows "Registration failed. The email has
                // already been taken."
                if (reply.Contains("error"))
                {
                    var alert = new Android.Support.V7.App.AlertDialog.Builder(this).Create();
                    alert.SetTitle("Error");
                    alert.SetMessage("Registration failed. " + (string)Newtonsoft.Json.Linq.JObject.Parse(reply)["error"]);
                    alert.SetIcon(Resource.Drawable.Zalnolia);
                    alert.SetButton((int)DialogButtonType.Positive, "OK", (EventHandler<DialogClickEventArgs>)((o, args) => { }));
                    alert.Show();
                    return;
                }
                Toast.MakeText(this, "Account created. Log in with your email and password.", ToastLength.Long).Show();
                // Closing this screen returns to the one that started it.
                Finish();
            });
        }

        /// <summary>
        /// Checks all three fields without stopping at the first bad one, so each wrong field shows
        /// its own message. A good field gets SetError(null, null), which clears a message left
        /// from an earlier try.
        /// </summary>
        public bool validate()
        {
            var valid = true;
            // A name of only spaces is rejected.
            if (string.IsNullOrWhiteSpace(Name.Text))
            {
                Name.SetError("enter your name", null);
                valid = false;
            }
            else
            {
                Name.SetError(null, null);
            }
            if (string.IsNullOrEmpty(Email.Text) || !Patterns.EmailAddress.Matcher(Email.Text).Matches())
            {
                Email.SetError("enter a valid email address", null);
                valid = false;
            }
            else
            {
                Email.SetError(null, null);
            }
            // Any non-empty password passes, including one made only of spaces.
            if (string.IsNullOrEmpty(Password.Text))
            {
                Password.SetError("enter a password", null);
                valid = false;
            }
            else
            {
                Password.SetError(null, null);
            }
            return valid;
        }
    }
}
