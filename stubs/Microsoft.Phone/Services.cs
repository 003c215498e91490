/*
 * Stand-ins for the ad network, the phone's picture library and its connection information.
 * Ads answer later on the dispatcher: received when the ad unit id is set, failed when it is
 * empty; a test request's interstitial is shown as a test ad; a shown interstitial is closed by
 * the user right after it is printed.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows;
using Microsoft.Phone;

namespace GoogleAds
{
    public enum AdFormats
    {
        SmartBanner
    }

    public class AdRequest
    {
        public bool ForceTesting { get; set; }
    }

    public class AdEventArgs : EventArgs
    {
    }

    public class AdErrorEventArgs : EventArgs
    {
    }

    public class AdView : FrameworkElement
    {
        public AdFormats Format { get; set; }

        public string AdUnitID { get; set; }

        public event EventHandler<AdEventArgs> ReceivedAd;

        public void LoadAd(AdRequest request)
        {
            PhoneDevice.BeginInvoke(() =>
            {
                if (!string.IsNullOrEmpty(AdUnitID))
                    ReceivedAd?.Invoke(this, new AdEventArgs());
            });
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitID;
        private bool testing;

        public InterstitialAd(string adUnitID)
        {
            this.adUnitID = adUnitID;
        }

        public event EventHandler<AdEventArgs> ReceivedAd;

        public event EventHandler<AdErrorEventArgs> FailedToReceiveAd;

        public event EventHandler<AdEventArgs> DismissingOverlay;

        public void LoadAd(AdRequest request)
        {
            testing = request.ForceTesting;
            PhoneDevice.BeginInvoke(() =>
            {
                if (string.IsNullOrEmpty(adUnitID))
                    FailedToReceiveAd?.Invoke(this, new AdErrorEventArgs());
                else
                    ReceivedAd?.Invoke(this, new AdEventArgs());
            });
        }

        public void ShowAd()
        {
            PhoneDevice.Print((testing ? "interstitial test ad shown: " : "interstitial ad shown: ") + adUnitID);
            PhoneDevice.BeginInvoke(() =>
            {
                PhoneDevice.Print("interstitial ad closed");
                DismissingOverlay?.Invoke(this, new AdEventArgs());
            });
        }
    }
}

namespace Microsoft.Xna.Framework.Media
{
    public class MediaLibrary : IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>Writes the picture to the phone's Pictures folder under a file-safe name.</summary>
        public void SavePicture(string name, Stream source)
        {
            Directory.CreateDirectory(PhoneDevice.PicturesFolder);
            string file = Path.Combine(PhoneDevice.PicturesFolder, Regex.Replace(name, @"[^\w.-]", "_"));
            using (var target = File.Create(file))
                source.CopyTo(target);
            PhoneDevice.Print($"picture saved: {name} ({new FileInfo(file).Length} bytes)");
        }
    }
}

namespace Windows.Networking.Connectivity
{
    public static class NetworkInformation
    {
        /// <summary>The machine's first up, non-loopback interface; null when there is none.</summary>
        public static ConnectionProfile GetInternetConnectionProfile()
        {
            var up = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(adapter =>
                adapter.OperationalStatus == OperationalStatus.Up && adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            // NetworkInterfaceType's values are the IANA interface types: 71 wireless, 6 ethernet.
            return up == null ? null : new ConnectionProfile { NetworkAdapter = new NetworkAdapter { IanaInterfaceType = (uint)up.NetworkInterfaceType } };
        }
    }

    public class ConnectionProfile
    {
        public NetworkAdapter NetworkAdapter { get; internal set; }
    }

    public class NetworkAdapter
    {
        public uint IanaInterfaceType { get; internal set; }
    }
}
