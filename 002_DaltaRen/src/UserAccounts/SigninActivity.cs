/*
 * Runs the sign-in screen: it checks the email field, posts the entered email and password as JSON
 * to an authenticate endpoint, and uses the returned access token to fetch the user's profile. The
 * login button queues work on the thread pool, and that work hops to the UI thread to show a
 * progress dialog and run validation, getting the outcome back through a TaskCompletionSource
 * before any request is sent. A response body containing "error" shows an alert. Otherwise the
 * account details and token are saved to shared preferences, and MainActivity is started with the
 * user, profile and token as extras. The progressDialog field is set on the UI thread and
 * dismissed by whichever success, failure or exception path ends the attempt.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Net.Http;
using System.Net.Http.Headers;
using Android.Util;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Support.Design.Widget;
using System.Threading.Tasks;
using DaltaRen.Restful_API;
using System.Text;
using Square.Picasso;
using System.IO;
using Android.Support.V4.App;
using Android.Content.PM;
using Android.Support.V4.Content;
using CN.Pedant.SweetAlert;
using System;
using Android.Support.V4.Util;
using Android.Support.V7.Widget;
using static Android.Support.Design.Widget.NavigationView;
using System.Net;
using System.Threading;
using Android.Graphics.Drawables;
using Newtonsoft.Json;

namespace DaltaRen.UserAccounts
{
    /// <summary>
    /// The activity handles keyboard and orientation changes itself instead of being recreated, so
    /// its fields, including a dialog in progress, stay in place across those changes.
    /// </summary>
    [Activity(Label = "Zalnolia", MainLauncher = true, ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation, Theme = "@style/SigninActivityTheme")]
    public class SigninActivity : AppCompatActivity
    {
        private DrawerLayout drawerLayout;
        private NavigationView navigationView;

        private EditText Username, Password;
        private Button login, signup;
        /// <summary>
        /// Request code sent with the signup intent and matched again in OnActivityResult.
        /// </summary>
        static readonly int REQUEST_SIGNUP = 0;
        /// <summary>
        /// Root CoordinatorLayout, used as the anchor view for every Snackbar shown here.
        /// </summary>
        private View layout;
        static readonly string Tag=typeof(SigninActivity).FullName;
        /// <summary>
        /// A new dialog is created for each login attempt; the failure, success and exception paths
        /// all dismiss it.
        /// </summary>
        private SweetAlertDialog progressDialog;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.SigninActivityView);

            layout = FindViewById<CoordinatorLayout>(Resource.Id.Signin_Zalnolia_Content);

            Username = FindViewById<EditText>(Resource.Id.input_username);
            Password = FindViewById<EditText>(Resource.Id.input_password);
            TextView Forgotpass=FindViewById<TextView>(Resource.Id.input_forgot_password);
            login = FindViewById<Button>(Resource.Id.btn_signin);
            signup = FindViewById<Button>(Resource.Id.btnSignup);
            Title = "Log In with Email";

            // Only the login and signup buttons get click handlers here.
            login.Click += Login_ClickAsync;
            signup.Click += Signup_Click;
            Android.Support.V7.Widget.Toolbar toolbar=FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.Mootlogin_toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);
            Fontclass.Toolbarfont.changetoolbarfont(toolbar,this);
            drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);
            // Drawer wiring is skipped when the layout has no nav_view.
            if (navigationView != null)
            {
                setupDrawerContent(navigationView);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The Home id is raised by the up arrow enabled in OnCreate.
                case Android.Resource.Id.Home:
                    Finish();
                    // Called right after Finish so the custom animations apply to this activity's
                    // closing transition.
                    OverridePendingTransition(Resource.Animation.fadeout, Resource.Animation.slideup);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        void Signup_Click(object sender, EventArgs e)
        {
            Intent a = new Intent(this, typeof(SignupActivity));
            // Started for a result so that a successful signup can also close this screen.
            StartActivityForResult(a, REQUEST_SIGNUP);
        }

        void Login_ClickAsync(object sender, EventArgs e)
        {
            // The authentication work runs off the UI thread so the network calls do not block it;
            // every view change inside it goes back through RunOnUiThread.
            ThreadPool.QueueUserWorkItem(o => authenticateuser());
        }

        /// <summary>
        /// Wrapper that lets the thread-pool callback await the task.
        /// </summary>
        private async void authenticateuser()
        {
            await userauthenticationasync();
        }

        async Task userauthenticationasync()
        {
            try
            {

                // Both connectivity checks must pass; otherwise only the Snackbar branch below
                // runs.
                if (NetworkCheck.IsInternet() && NetworkCheck.CheckForInternetConnection())
                {
                    // Start time in milliseconds, used later to work out how long the two requests
                    // took.
                    long startTime = System.Environment.TickCount;
                    // The background thread waits on this until the UI-thread block below reports
                    // whether validation passed.
                    var validated = new TaskCompletionSource<bool>();

                    RunOnUiThread(() =>
                    {
                        progressDialog = new SweetAlertDialog(this, SweetAlertDialog.ProgressType);
                        progressDialog.ProgressHelper.BarColor = ContextCompat.GetColor(this, Resource.Color.material_blue_500);
                        progressDialog.SetTitleText("Authenticating...");
                        progressDialog.SetCancelable(false);
                        progressDialog.Show();
                        // Validation reads the EditText fields, so it has to run here on the UI
                        // thread.
                        if (!validate())
                        {
                            progressDialog.DismissWithAnimation();
                            onLoginFailed();
                            validated.SetResult(false);
                            return;
                        }

                        // Disabled so another attempt cannot start while the request runs;
                        // onLoginSuccess and onLoginFailed turn it back on.
                        login.Enabled = false;
                        validated.SetResult(true);
                    });
                    if (!await validated.Task)
                    {
                        return;
                    }




                    using var _client = new HttpClient();
                    var jsonData = "{\"email\": \"user@mail.example\", \"password\": \"password\"}";
                    var userauth = new UserAuthentication
                    {
                        email = Username.Text,
                        password = Password.Text
                    };


                    // JsonConvert.ToString quotes and escapes each value, so a quote or backslash
                    // in the input still gives valid JSON, e.g. a"b becomes "a\"b".
                    var json = "{\"email\": " + JsonConvert.ToString(userauth.email) + ", \"password\": " + JsonConvert.ToString(userauth.password) + "}";
                    StringContent httpContent = new StringContent(json, Encoding.UTF8, "application/json");

                    var response = await _client.PostAsync(ApiSettings.BaseUrl + "/api/user/authenticate", httpContent);
                    var htmlContent = await response.Content.ReadAsStringAsync();
                    var saved = htmlContent;
                    Console.WriteLine(jsonData);
                    Console.WriteLine(Tag+" HTML String: " + response.ToString());

                    // Failure is decided by the word error appearing anywhere in the body, not by
                    // the HTTP status code.
                    if (saved.ToString().Contains("error"))
                    {
                        RunOnUiThread(() =>
                        {
                            Android.Support.V7.App.AlertDialog.Builder alert = new Android.Support.V7.App.AlertDialog.Builder(this);
                            Android.Support.V7.App.AlertDialog alertx = alert.Create();
                            alertx.SetTitle("Error");
                            alertx.SetMessage("Authentication failed. Check your credentials");
                            alertx.SetIcon(Resource.Drawable.Zalnolia);
                            // The progress dialog is still showing behind this alert. The OK
                            // button clears both fields, dismisses that dialog and re-enables
                            // login.
                            alertx.SetButton((int)DialogButtonType.Positive, "OK", (EventHandler<DialogClickEventArgs>)((o, args) =>
                            {
                                Username.Text = string.Empty;
                                Password.Text = string.Empty;
                                progressDialog.DismissWithAnimation();
                                onLoginFailed();
                            }));
                            alertx.Show();
                        });
                        
                        
                        // Returning here skips the token parsing below.
                        return;
                        
                    }
                    else
                    {
                        // The authenticate body is read as a Token, and its access_token is sent
                        // as the bearer credential on the profile request.
                        var gettoken = Newtonsoft.Json.JsonConvert.DeserializeObject<Token>(saved);

                        string accesstoken = gettoken.access_token;

                        using HttpClient client = new HttpClient();
                        client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                        // Set on the default headers so that the GET below carries the token.
                        client.DefaultRequestHeaders.Add("Authorization", "Bearer " + accesstoken);

                        HttpResponseMessage rresponse = await client.GetAsync(ApiSettings.BaseUrl + "/api/user/get");
                        var htmlContentt = await rresponse.Content.ReadAsStringAsync();
                        String details = htmlContentt;

                        Console.WriteLine("User details: " + details);
                        // The profile JSON must include name and referral_code; a null in either
                        // makes the ToString calls below throw.
                        var x = Newtonsoft.Json.JsonConvert.DeserializeObject<UserDetails.RootObject>(details);
                        var username = x.name.ToString();
                        var usercode = x.referral_code.ToString();

                        storeusertoken(userauth.email, username, usercode, userauth.password, accesstoken);

                        
                        // Total time of both requests in milliseconds.
                        long elapsedTime = System.Environment.TickCount - startTime;
                        Console.WriteLine("Total elapsed http request/response time in milliseconds: " + elapsedTime);

                        //delay the spinner
                        RunOnUiThread(() =>
                        {
                            //delay the spinner
                            Android.OS.Handler h = new Android.OS.Handler();
                            // onLoginSuccess finishes this activity, so the sign-in screen is not
                            // left below MainActivity on the back stack.
                            Action myAction = () =>
                            {
                                onLoginSuccess();
                                progressDialog.DismissWithAnimation();
                                Intent ii = new Intent(this, typeof(MainActivity));
                                // Each extra is a JSON string, and the receiving activity has to
                                // deserialize it into the matching type.
                                ii.PutExtra("User", JsonConvert.SerializeObject(userauth));
                                ii.PutExtra("User_D", JsonConvert.SerializeObject(x));
                                ii.PutExtra("Token", JsonConvert.SerializeObject(gettoken));
                                StartActivity(ii);
                                
                            };

                            // The Handler is created on the UI thread, so the action runs there
                            // after a delay equal to the request time; e.g. requests taking 800 ms
                            // keep the spinner up for another 800 ms.
                            h.PostDelayed(myAction, elapsedTime);
                        });

                    }
                }
                else
                {
                    

                    Console.WriteLine("Please connect to the internet");
                    RunOnUiThread(() =>
                    {
                       // Shown on the UI thread, anchored to the root layout.
                       Android.Support.Design.Widget.Snackbar.Make(layout,"Please connect to the internet using Mobile data or WiFi connection to login your account.",Android.Support.Design.Widget.Snackbar.LengthLong).Show();
                    });
                    

                    return;
                }


            }
            catch (WebException wex)
            {
                // wex.Response can be null when no response arrived; Stream.Null then yields empty
                // text instead of throwing.
                using (var stream = new StreamReader(wex.Response?.GetResponseStream() ?? Stream.Null))
                {
                    var responseText = stream.ReadToEnd();

                    Console.WriteLine(Tag + " WebExcpetion Response: " + responseText);
                }

                Console.WriteLine(Tag + " WebException: " + wex);
                // Each handled exception dismisses the dialog and re-enables login on the UI
                // thread. Exception types not listed here are not caught.
                RunOnUiThread(() => { progressDialog.DismissWithAnimation(); onLoginFailed(); });
            }
            catch (HttpRequestException hex)
            {
                Console.WriteLine(Tag + " HttpRequestException: " + hex);
                RunOnUiThread(() => { progressDialog.DismissWithAnimation(); onLoginFailed(); });
            }
            catch (Newtonsoft.Json.JsonException jex)
            {
                Console.WriteLine(Tag + " JsonException: " + jex);
                RunOnUiThread(() => { progressDialog.DismissWithAnimation(); onLoginFailed(); });
            }

        }

        /// <summary>
        /// Writes four keys to the private "usertoken" preferences. Trim throws if any of those
        /// four values is null.
        /// </summary>
        private void storeusertoken(string user_name, string name, string code, string pass, string useraccesstoken)
        {
            //sharedpreferences
            ISharedPreferences savetoken = Android.App.Application.Context.GetSharedPreferences("usertoken", FileCreationMode.Private);
            ISharedPreferencesEditor editor = savetoken.Edit();

            editor.PutString("user", user_name.Trim());
            editor.PutString("name", name.Trim());
            editor.PutString("code", code.Trim());
            editor.PutString("token", useraccesstoken.Trim());
            // Apply saves the changes in the background without blocking the caller.
            editor.Apply();
        }

        /// <summary>
        /// Only an Ok result from the signup screen finishes this activity; any other result leaves
        /// it open.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == REQUEST_SIGNUP)
            {
                if (resultCode == Result.Ok)
                {
                    Finish();
                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }
        private void setupDrawerContent(NavigationView navigationView)
        {
            navigationView.NavigationItemSelected += (sender, e) =>
            {
                // Marks the chosen item and closes the drawer; no other navigation happens here.
                e.MenuItem.SetChecked(true);
                drawerLayout.CloseDrawers();
            };

        }

        /// <summary>
        /// Re-enables the button before Finish closes the activity.
        /// </summary>
        public void onLoginSuccess()
        {
            login.Enabled = true;
            Finish();
        }

        /// <summary>
        /// Must run on the UI thread because it touches views; every caller here goes through
        /// RunOnUiThread or the UI-thread block.
        /// </summary>
        public void onLoginFailed()
        {
            Snackbar.Make(layout,"Login failed.",Snackbar.LengthLong).Show();

            login.Enabled = true;
        }

        /// <summary>
        /// Only the email field is checked. It must be non-empty and match Android's
        /// Patterns.EmailAddress.
        /// </summary>
        public bool validate()
        {

            var valid = true;

            var email = Username.Text;
            var password = Password.Text;

            if (string.IsNullOrEmpty(email) || !Patterns.EmailAddress.Matcher(email).Matches())
            {

                Username.SetError("enter a valid email address", null);
                valid = false;
            }
            else
            {
                // Clears any error left on the field by an earlier failed check.
                Username.SetError(null, null);
            }

            return valid;
        }

    }
}
