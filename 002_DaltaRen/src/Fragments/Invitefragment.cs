/*
 * Shows the invite-code layout with the host MainActivity's code as the text of its button.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using DaltaRen;


namespace DaltaRen.Fragments
{
    public class Invitefragment : Android.Support.V4.App.Fragment
    {
    

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // Use this to return your custom view for this Fragment

            var view = inflater.Inflate(Resource.Layout.fragment_invitecode, container, false);
            Button textView = view.FindViewById<Button>(Resource.Id.invitecode);
            MainActivity m = (MainActivity)base.Activity;
            // The code is read again each time the view is created, and the cast requires the host
            // to be a MainActivity.
            textView.Text = m.getCode().ToString();

            return view;

        }


    }
}
