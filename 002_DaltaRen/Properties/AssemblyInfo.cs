// The link from the host to the app's generated Resource class, as Xamarin's build writes it.
[assembly: Android.Runtime.ResourceDesigner("DaltaRen.Resource", IsApplication = true)]
