/*
 * Shows one store's location on a Google map, with a marker titled with the store's name. OnCreate
 * asks the map fragment for its map and copies the store name and coordinates from the intent.
 * OnMapReady turns on zoom controls, compass and rotation, centres the camera on those coordinates
 * at zoom 15, and adds the marker.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Gms.Maps.Model;
using Android.Gms.Maps;
using Android.Support.V7.App;
using DaltaRen.Fontclass;

namespace DaltaRen.StoreDetails
{
    [Activity(Label = "StoreMapActivity")]
    public class StoreMapActivity : AppCompatActivity, IOnMapReadyCallback
    {
        /// <summary>
        /// Set once the map is ready; SetUpMap asks for the map only while this is null.
        /// </summary>
        GoogleMap google;
        string store_title;

        double store_latitude;
        double store_longitude;

        public void OnMapReady(GoogleMap googleMap)
        {
            google = googleMap;

            google.UiSettings.ZoomControlsEnabled = true;
            google.UiSettings.CompassEnabled = true;
            google.UiSettings.RotateGesturesEnabled = true;

            LatLng loc = new LatLng(Convert.ToDouble(store_latitude), Convert.ToDouble(store_longitude));
            CameraUpdate cameraPosition = CameraUpdateFactory.NewLatLngZoom(loc, 15);

            google.MoveCamera(cameraPosition);

            var markerOptions = new MarkerOptions().SetPosition(loc).SetTitle(store_title);
            google.AddMarker(markerOptions);
        }
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.StoreMapLayout);

            SetUpMap();

            var toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            store_title = Intent.GetStringExtra("StoreName");
            Title = store_title + " Store Location";
            // GetDoubleExtra falls back to 0 when an extra is absent.
            store_latitude = Intent.GetDoubleExtra("StoreLat", 0);
            store_longitude = Intent.GetDoubleExtra("StoreLong", 0);

            Console.WriteLine("Lat: " + store_latitude);

            Toolbarfont.changetoolbarfont(toolbar, this);
        }

        private void SetUpMap()
        {
            if (google == null){
                FragmentManager.FindFragmentById<MapFragment>(Resource.Id.googlemap).GetMapAsync(this);
            }           
        }

        /// <summary>
        /// Up closes the map screen with the same slide animation the receipt screen uses.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    this.Finish();
                    OverridePendingTransition(Resource.Animation.slideInLeftAnimation, Resource.Animation.slideOutLeftAnimation);
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
