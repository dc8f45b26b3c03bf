/*
 * Covers sign-in from SigninActivity and registration from SignupActivity. A successful sign-in
 * leaves only MainActivity on the stack, carrying the reply's user, details and token as JSON
 * extras. It also saves the name and token in the usertoken preferences. Failure tests check that
 * the spinner ends, the button is usable again and the screen stays on sign-in. Intercept counts
 * or answers authenticate requests, returning false to let them reach the portal.
 */
using System.Linq;
using System.Threading;
using Microsoft.AspNetCore.Http;
using Android.App;
using Android.Host;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DaltaRen.Tests
{
    public class SignInTests
    {
        [Fact]
        public void GoodCredentialsOpenMainActivityWithTheExtrasAndSaveThePreferences()
        {
            using var app = new AppSession();
            app.SignIn();
            // Single confirms the sign-in activity has finished, leaving MainActivity alone on the
            // stack.
            var main = Device.Ui.Invoke(() => Device.Stack.Single());
            Assert.IsType<MainActivity>(main);
            Assert.Equal("ada@mail.example", (string)JObject.Parse(main.Intent.GetStringExtra("User"))["email"]);
            Assert.Equal("ADA-1815", (string)JObject.Parse(main.Intent.GetStringExtra("User_D"))["referral_code"]);
            // The token extra is a JSON object whose access_token is what getToken returns and
            // what the preferences save.
            var token = (string)JObject.Parse(main.Intent.GetStringExtra("Token"))["access_token"];
            Assert.Equal(token, ((MainActivity)main).getToken());
            Assert.Equal("Ada Lovelace", MainActivity.getname());
            var prefs = Application.Context.GetSharedPreferences("usertoken", Android.Content.FileCreationMode.Private);
            Assert.Equal("Ada Lovelace", prefs.GetString("name", null));
            Assert.Equal(token, prefs.GetString("token", null));
            // The preferences hold the name and token but no userpass entry.
            Assert.Null(prefs.GetString("userpass", null));
        }

        [Fact]
        public void AWrongPasswordShowsTheAlertWhoseOkClearsBothFields()
        {
            using var app = new AppSession();
            // Launch with no Intent opens the sign-in screen.
            Device.Launch();
            User.Type("input_username", "ada@mail.example");
            User.Type("input_password", "wrong");
            User.Tap("btn_signin");
            app.See("Authentication failed. Check your credentials");
            // OK clears both fields; a snackbar then reports the failure and the app stays on
            // sign-in.
            User.Button("OK");
            app.See("snackbar: Login failed.");
            Assert.DoesNotContain("ada@mail.example", app.Screen);
            Assert.DoesNotContain("Authentication failed", app.Screen);
            Assert.IsType<UserAccounts.SigninActivity>(Device.Top);
        }

        [Fact]
        public void AnAddressThatIsNoEmailMarksTheFieldError()
        {
            using var app = new AppSession();
            int sent = 0;
            // Counts authenticate requests without answering them, so any request sent would still
            // reach the portal.
            app.Intercept = c => { if (c.Request.Path == "/api/user/authenticate") sent++; return false; };
            Device.Launch();
            User.Type("input_username", "ada-at-mail");
            User.Type("input_password", "secret123");
            User.Tap("btn_signin");
            app.See("(error enter a valid email address)");
            // The login stops there: no spinner stays up and nothing is sent.
            app.See("snackbar: Login failed.");
            Assert.DoesNotContain("Authenticating", app.Screen);
            // The pause gives a stray request time to arrive before the count is checked.
            Thread.Sleep(500);
            Assert.Equal(0, sent);
        }

        [Fact]
        public void ADroppedConnectionOrAReplyThatIsNoJsonEndsTheSpinnerAndLoginWorksAgain()
        {
            using var app = new AppSession();
            Device.Launch();
            User.Type("input_username", "ada@mail.example");
            User.Type("input_password", "secret123");
            // A dropped connection must end the spinner and leave the button enabled.
            app.Drop("/api/user/authenticate");
            User.Tap("btn_signin");
            app.See("snackbar: Login failed.");
            Assert.True(SpinWait.SpinUntil(() => !app.Screen.Contains("Authenticating"), 5000), app.Screen);
            Assert.DoesNotContain("disabled", app.Screen);

            int odd = 0;
            // A 502 with an HTML body is answered here; a reply that is no JSON must also end the
            // spinner.
            app.Intercept = c =>
            {
                if (c.Request.Path != "/api/user/authenticate") return false;
                odd++;
                c.Response.StatusCode = 502;
                c.Response.WriteAsync("<html>Bad gateway</html>").GetAwaiter().GetResult();
                return true;
            };
            User.Tap("btn_signin");
            Assert.True(SpinWait.SpinUntil(() => odd == 1 && !app.Screen.Contains("Authenticating"), 5000), app.Screen);
            Assert.DoesNotContain("disabled", app.Screen);

            // With the intercept cleared, the same fields sign in.
            app.Intercept = null;
            User.Tap("btn_signin");
            app.See("== MainActivity");
        }

        [Fact]
        public void OfflineSignInShowsTheSnackbar()
        {
            using var app = new AppSession();
            Device.Launch();
            // The network is cut after launch and before the tap.
            Device.Network = false;
            User.Type("input_username", "ada@mail.example");
            User.Type("input_password", "secret123");
            User.Tap("btn_signin");
            app.See("snackbar: Please connect to the internet");
        }

        [Fact]
        public void ANewAccountIsRegisteredAndThenSignsIn()
        {
            using var app = new AppSession();
            Device.Launch();
            User.Tap("btnSignup");
            app.See("== SignupActivity");
            User.Type("txtName", "Katherine Johnson");
            User.Type("txtEmail", "kath@mail.example");
            User.Type("txtPassword", "orbit1962");
            // Registration returns to SigninActivity; the new account then signs in, and its name
            // is the one registered.
            User.Tap("btnSignup");
            app.See("== SigninActivity");
            app.SignIn("kath@mail.example", "orbit1962");
            Assert.Equal("Katherine Johnson", MainActivity.getname());
        }

        [Fact]
        public void ATakenEmailShowsTheError()
        {
            using var app = new AppSession();
            Device.Launch();
            User.Tap("btnSignup");
            User.Type("txtName", "Ada Again");
            User.Type("txtEmail", "ada@mail.example");
            User.Type("txtPassword", "x");
            // A taken email shows the portal's message and keeps SignupActivity on top.
            User.Tap("btnSignup");
            app.See("Registration failed. The email has already been taken.");
            Assert.IsType<UserAccounts.SignupActivity>(Device.Top);
        }
    }
}
