/*
 * Checks two pieces of plumbing: UpdateIdValues copying the app's resource ids into the libraries'
 * Resource classes, and RawJsonConverter writing a string property into JSON unquoted.
 */
using DaltaRen.Restful_API;
using Newtonsoft.Json;
using Xunit;

namespace DaltaRen.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void UpdateIdValuesGivesTheLibraryResourceClassesTheAppsIds()
        {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
            // Same requires the very same styleable array instance, and the non-zero check shows a
            // value was really assigned.
            Assert.Equal(DaltaRen.Resource.Animation.abc_fade_in, AppIntro.Resource.Animation.abc_fade_in);
            Assert.Equal(DaltaRen.Resource.Drawable.abc_btn_check_material, AppIntro.Resource.Drawable.abc_btn_check_material);
            Assert.Equal(DaltaRen.Resource.Layout.zxingscanneractivitylayout, ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout);
            Assert.Equal(DaltaRen.Resource.Attribute.actionBarSize, Xamarin.Forms.Platform.Android.Resource.Attribute.actionBarSize);
            Assert.Same(DaltaRen.Resource.Styleable.ActionBar, AppIntro.Resource.Styleable.ActionBar);
            Assert.NotEqual(0, AppIntro.Resource.Animation.abc_fade_in);
        }

        class Reply
        {
            [JsonConverter(typeof(RawJsonConverter))]
            public string categories { get; set; }
        }

        [Fact]
        public void RawJsonConverterWritesAStringMemberAsRawJson()
        {
            // The string is written as is, spacing included, instead of as a quoted JSON string.
            var json = JsonConvert.SerializeObject(new Reply { categories = "{\"1\": \"2\"}" });
            Assert.Equal("{\"categories\":{\"1\": \"2\"}}", json);
        }
    }
}
