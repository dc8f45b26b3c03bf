/*
 * Carries one detected Beacon as event data, set once when the arguments are constructed.
 */
using EstimoteSdk.Recognition.Packets;
using System;
namespace DaltaRen.Beaconscan
{
    class BeaconFoundEventArgs : EventArgs
    {
        public BeaconFoundEventArgs(Beacon beacon)
        {
            FoundBeacon = beacon;
        }

        public Beacon FoundBeacon { get; private set; }
    }
}
