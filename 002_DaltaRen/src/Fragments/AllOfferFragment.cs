/*
 * Shows the cards of a PhotoAlbum in a vertical RecyclerView through PhotoAlbumAdapter, with a
 * button that calls the album's RandomSwap and then redraws the rows it affects. Tapping a card
 * shows a toast with its 1-based number. The view is returned invisible, so whatever shows the
 * fragment has to make it visible.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using DaltaRen.RecyclerViewList;

namespace DaltaRen.Fragments
{
    public class AllOfferFragment : Android.Support.V4.App.Fragment
    {
        ////Initialize variables
        RecyclerView mRecyclerView;
        RecyclerView.LayoutManager mLayoutManager;
        PhotoAlbumAdapter mAdapter;
        DaltaRen.RecyclerViewList.PhotoAlbum mPhotoAlbum;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // Use this to return your custom view for this Fragment
             View view = inflater.Inflate(Resource.Layout.fragment_allOffers, container, false);


            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);

            mPhotoAlbum = new PhotoAlbum();

            // The layout manager takes the RecyclerView's own context, so it must be found in the
            // inflated view before this line.
            mLayoutManager = new LinearLayoutManager(mRecyclerView.Context);
            mRecyclerView.SetLayoutManager(mLayoutManager);

            mAdapter = new PhotoAlbumAdapter(mPhotoAlbum);
            mAdapter.ItemClick += OnItemClick;
            mRecyclerView.SetAdapter(mAdapter);

            Button button = view.FindViewById<Button>(Resource.Id.button);
            button.Click += (object sender, EventArgs e) =>
            {
                if (mPhotoAlbum != null)
                {
                    // Only row 0 and the position RandomSwap returns are notified, so the
                    // RecyclerView rebinds just those two rows and leaves the rest as drawn.
                    int randomPosition = mPhotoAlbum.RandomSwap();
                    mAdapter.NotifyItemChanged(0);
                    mAdapter.NotifyItemChanged(randomPosition);
                }
            };

            view.Visibility = ViewStates.Invisible; // This is to hide fragment before animation

            return view;
        }

        private void OnItemClick(object sender, int position)
        {
            // The adapter reports zero-based positions; tapping the first card (position 0) shows
            // "category number 1".
            int photoNum = position + 1;
            Toast.MakeText(this.Context, "This is category number " + photoNum, ToastLength.Short).Show();
        }
    }
}
