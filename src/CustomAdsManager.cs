/*
 * Decides when full-screen interstitial ads appear and drives the app's exit confirmation. init
 * reads the switches and counts from AppResources; afterwards launchEntryAdIfActivated covers
 * launch, handleLaunchInAppAd counts user actions, and setUserExiting(true) followed by
 * launchInterstitialAd routes an exit. An ad is requested by preloadInterstitial, and if a launch
 * is asked for before it arrives, showInterstitial makes googleOnAdReceived show it on arrival.
 * While exiting, a dismissed ad, a failed load or a non-admob network all end in confirmExit.
 */
using System;
using GoogleAds;
using System.Windows;
using Microsoft.Phone.Tasks;
using PinterestBlue;
using PinterestBlue.Resources;

namespace PinterestBlue
{
    public class CustomAdsManager
    {
        private GoogleAds.InterstitialAd interstitialAd;
        /// <summary>
        /// Set through setUserExiting; it switches launchInterstitialAd to the exit network and
        /// makes the dismiss and failure handlers ask to quit. Cleared when the user cancels
        /// confirmExit.
        /// </summary>
        private bool isUserExiting;
        private bool entryAdActivated = false;
        private bool inapp_ads_active = false;
        /// <summary>
        /// Actions left before the first in-app ad; 0 means none pending and repeats take over.
        /// </summary>
        private int inapp_ads_first = 0;
        private int inapp_ads_repeat = 0;
        /// <summary>
        /// Counts down between repeated ads and is reloaded from inapp_ads_repeat each time it
        /// reaches 0.
        /// </summary>
        private int inapp_ads_repeat_counter = 0;
        /// <summary>
        /// Network of the ad last requested; emptied once an ad is shown so the next launch
        /// requests again.
        /// </summary>
        public string preloadInvokedInterstitial;

        /// <summary>
        /// True once an ad has been received and not yet shown.
        /// </summary>
        public bool preloadedInterstitial;
        /// <summary>
        /// A launch came before the ad arrived, so googleOnAdReceived shows it.
        /// </summary>
        public bool showInterstitial;

        /// <summary>
        /// The exit ad is offered once per run; later exits go straight to confirmExit.
        /// </summary>
        private bool exitActivated = true;

        /// <summary>
        /// With first 1 and repeat 5: the first call drops first to 0 and shows an ad; the next
        /// calls take the counter 5, 4, 3, 2, 1, 0, so the fifth shows an ad and resets it to 5. A
        /// repeat of 0 means no repeats.
        /// </summary>
        public void handleLaunchInAppAd()
        {
            if (this.inapp_ads_active)
            {
                if (inapp_ads_first > 0)
                {
                    inapp_ads_first--;
                    if(inapp_ads_first == 0)
                    {
                        this.launchInterstitialAd();
                    }
                }
                else if(inapp_ads_repeat_counter > 0)
                {
                    inapp_ads_repeat_counter--;
                    if(inapp_ads_repeat_counter == 0)
                    {
                        inapp_ads_repeat_counter = inapp_ads_repeat;
                        this.launchInterstitialAd();
                    }
                }
            }
        }

        /// <summary>
        /// Must run before the other calls, since all switches default to off and counts to 0.
        /// Counts stay 0 unless the text is non-empty and parses above 0; non-numeric text makes
        /// Int32.Parse throw.
        /// </summary>
        public void init()
        {
            if(String.Compare(AppResources.WIN_ENTRY_AD, "1") == 0)
            {
                this.entryAdActivated = true;
            }

            if (String.Compare(AppResources.WIN_INAPP_ADS_ACTIVE, "1") == 0)
            {
                this.inapp_ads_active = true;
            }

            if (AppResources.WIN_INAPP_ADS_FIRST.Length > 0 && Int32.Parse(AppResources.WIN_INAPP_ADS_FIRST) > 0)
            {
                inapp_ads_first = Int32.Parse(AppResources.WIN_INAPP_ADS_FIRST);
            }

            if (AppResources.WIN_INAPP_ADS_REPEAT.Length > 0 && Int32.Parse(AppResources.WIN_INAPP_ADS_REPEAT) > 0)
            {
                inapp_ads_repeat_counter = Int32.Parse(AppResources.WIN_INAPP_ADS_REPEAT);
                inapp_ads_repeat = Int32.Parse(AppResources.WIN_INAPP_ADS_REPEAT);
            }

        }

        public void setUserExiting(bool exiting)
        {
            this.isUserExiting = exiting;
        }

        public bool getUserExiting()
        {
            return this.isUserExiting;
        }

        public void launchEntryAdIfActivated()
        {
            if (this.entryAdActivated)
            {
                launchInterstitialAd();
            }

        }

        /// <summary>
        /// The exit ad is used only on the first exit attempt; exitActivated is cleared before
        /// launching so later attempts skip it.
        /// </summary>
        public void launchInterstitialAd()
        {
            if (!this.isUserExiting)
            {
                launchInterstitialAd(AppResources.WIN_INTER_ADNETWORK);
            }
            else
            {
                if (this.exitActivated)
                {
                    this.exitActivated = false;
                    launchInterstitialAd(AppResources.WIN_EXIT_ADNETWORK);
                }
                else
                {
                    confirmExit();
                }
            }
        }

        public void preloadInterstitial()
        {
            preloadInterstitial(AppResources.WIN_INTER_ADNETWORK);
        }

        /// <summary>
        /// Only "admob" is handled; any other name requests nothing and leaves
        /// preloadInvokedInterstitial as it was. Each call builds a fresh ad object with its own
        /// handlers.
        /// </summary>
        public void preloadInterstitial(String adnetwork)
        {
            if (String.Compare(adnetwork, "admob") == 0)
            {
                this.interstitialAd = new GoogleAds.InterstitialAd(AppResources.WIN_ADMOB_INTERID);

                this.interstitialAd.ReceivedAd += new EventHandler<AdEventArgs>(googleOnAdReceived);
                this.interstitialAd.FailedToReceiveAd += new EventHandler<AdErrorEventArgs>(googleOnFailedToReceiveAd);
                this.interstitialAd.DismissingOverlay += new EventHandler<AdEventArgs>(googleOnDismissingOverlay);

                GoogleAds.AdRequest adRequest = new GoogleAds.AdRequest();

                adRequest.ForceTesting = false;

                interstitialAd.LoadAd(adRequest);
                preloadInvokedInterstitial = "admob";
            }
        }

        public void launchInterstitialAd(String adnetwork)
        {
            // A different network than the last request, such as the exit network, triggers a new
            // request first.
            if (String.Compare(preloadInvokedInterstitial, adnetwork) != 0)
            {
                this.preloadInterstitial(adnetwork);
            }

            if (String.Compare(adnetwork, "admob") == 0)
            {
                if (this.preloadedInterstitial)
                {
                    this.interstitialAd.ShowAd();
                    preloadInvokedInterstitial = "";
                    this.preloadedInterstitial = false;
                    this.showInterstitial = false;
                }
                else
                {
                    this.showInterstitial = true;
                }
            }
            else
            {
                // A network other than admob shows nothing here, so an exit goes straight to the
                // confirmation.
                if(isUserExiting)
                {
                    confirmExit();
                }
            }
        }

        private void googleOnAdReceived(object sender, AdEventArgs e)
        {
            this.preloadedInterstitial = true;
            if (this.showInterstitial)
            {
                this.interstitialAd.ShowAd();
                preloadInvokedInterstitial = "";
                this.preloadedInterstitial = false;
                this.showInterstitial = false;
                // Requests the next ad on the default network so a later launch can show at once.
                this.preloadInterstitial();
            }
        }

        private void googleOnDismissingOverlay(object sender, AdEventArgs e)
        {
            if (this.isUserExiting)
            {
                confirmExit();
            }
        }

        /// <summary>
        /// A failed load during exit must not block leaving, so the question is asked anyway.
        /// </summary>
        private void googleOnFailedToReceiveAd(object sender, AdErrorEventArgs e)
        {
            if (this.isUserExiting)
            {
                confirmExit();
            }
        }

        //Confirmar la salida de la aplicación
        public void confirmExit()
        {
            // OK ends the app; Cancel clears the exiting flag so later ads use the normal network
            // again.
            if (MessageBox.Show("Are you sure?", "Exit?", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Application.Current.Terminate();
            }
            else
            {
                this.isUserExiting = false;
            }
        }
    }
}
