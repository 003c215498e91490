/*
 * Hosts the app's main web view. The constructor exits without a network; otherwise it may add a
 * banner ad, colours the application bar and starts the ads manager. On Loaded the browser opens
 * the siteurl value or a home URL from getHomeUrl, which is built from a base address, language,
 * stored install ID, OS major.minor version and a Wi-Fi flag. The loaded pages call back through
 * ScriptNotify to rate, mail, share, save images or open links externally. Bar handlers drive
 * browser history or other pages, and the back key goes through the ads manager's exit flow.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Resources;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using System.Windows.Ink;
using System.Windows.Shapes;
using Windows.Networking.Connectivity;
using Windows.System;
using GoogleAds;
using System.Threading;
using Microsoft.Xna.Framework.Media; 
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using System.Runtime.Serialization.Json;
using PinterestBlue.Resources;
using System.Net;

namespace PinterestBlue
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// IANA ifType 71 is IEEE 802.11 wireless. getConnectionType compares the adapter's
        /// interface type against it.
        /// </summary>
        private const int IANA_INTERFACE_TYPE_WIFI = 71;
        /// <summary>
        /// Created only when the banner network resource is admob. Otherwise it stays null and
        /// googleOnBannerReceived is never attached.
        /// </summary>
        private GoogleAds.AdView bannerAd;
        /// <summary>
        /// Browser height captured on the first Loaded. A value of 0 means not yet measured, and
        /// the banner resize is skipped until then.
        /// </summary>
        double originalBrowserHeight = 0;
        /// <summary>
        /// Stays 0 until the first URL load, then becomes 1, so a later Loaded on the same page
        /// instance does not reload the browser.
        /// </summary>
        int urlLoadedOnce = 0;
        CustomAdsManager adsManager = new CustomAdsManager();
        #region non_dependent_from_user_methods
        /// <summary>
        /// Creates and stores a 32-letter lowercase ID when the file is missing and reads back its
        /// first line afterwards, so repeated home URLs from one install carry the same value.
        /// </summary>
        private string getInstallID(String filename)
        {
            // Get the Isolated Storage data
            IsolatedStorageFile isolatedStore = IsolatedStorageFile.GetUserStoreForApplication();

            String uniqueId = "";
            // GetFileNames with a plain name works as an existence check: the array is empty when
            // no such file exists.
            string[] fileNames = isolatedStore.GetFileNames(filename);
            if (fileNames.Length == 0)
            {
                using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(filename, FileMode.Create, FileAccess.Write, isolatedStore)))
                {
                    uniqueId = RandomString(32, true);
                    writer.WriteLine(uniqueId);
                    writer.Close();
                }
            }
            else
            {
                using (StreamReader reader = new StreamReader(isolatedStore.OpenFile("install.txt", System.IO.FileMode.Open, System.IO.FileAccess.Read)))
                {
                    uniqueId = reader.ReadLine();
                }
            }
            return uniqueId;
        }
        /// <summary>
        /// Keeps the first two dot-separated parts of the OS version, so 8.0.10211.204 gives 8.0.
        /// getHomeUrl catches any exception thrown here.
        /// </summary>
        private string getWindowsVersion()
        {
            //GET 2.3 TO 7 OR TO 8  FROM FIRST 2 NUMBERS
            System.OperatingSystem osInfo = System.Environment.OSVersion;
            Version version = osInfo.Version;
            string majorMinor = "";
            string[] versionParts = version.ToString().Split('.');

            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                {
                    majorMinor = versionParts[i];
                }
                else
                {
                    majorMinor = majorMinor + "." + versionParts[i];
                }
            }
            return majorMinor;
        }
        #endregion
        public MainPage()
        {
            InitializeComponent();
            // Without a network the app shows a notice and terminates. The return keeps the
            // constructor from setting up ads on a closing app.
            bool hasInternet = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            if (!hasInternet) {
                // neat - launch a dialog to inform no internet connection is detected
                MessageBox.Show(
                    "This app requires an active internet connection to work. " +
                    "Please connect to the Internet and launch the app again. This app will be closed now.",
                   "No internet connection",
                    MessageBoxButton.OK);
                Application.Current.Terminate();
                return;
            }
            // string.Compare returning 0 means case-sensitive equality, so only the lowercase
            // value admob enables the banner.
            if (string.Compare(AppResources.WIN_BANNER_ADNETWORK, "admob") == 0)
            {
                bannerAd = new GoogleAds.AdView
                {
                    Format = AdFormats.SmartBanner,
                    AdUnitID = AppResources.WIN_ADMOB_BANNERID
                };
                GoogleAds.AdRequest adRequest = new GoogleAds.AdRequest();
                // ReceivedAd is hooked before LoadAd so that the first ad's arrival already
                // triggers the browser resize.
                bannerAd.ReceivedAd += new EventHandler<AdEventArgs>(googleOnBannerReceived);
                LayoutRoot.Children.Add(bannerAd);
                bannerAd.LoadAd(adRequest);


            }

            //launch appbar by default
            if (!string.IsNullOrEmpty(AppResources.BAR_BACKGROUND_COLOR))
            {
                // Each colour is applied only when its resource string is non-empty; otherwise the
                // bar keeps its default colour.
                this.ApplicationBar.BackgroundColor = ColorHelper.GetColorFromHexa(AppResources.BAR_BACKGROUND_COLOR).Color;
            }

            if (!string.IsNullOrEmpty(AppResources.BAR_FOREGROUND_COLOR))
            {
                this.ApplicationBar.ForegroundColor = ColorHelper.GetColorFromHexa(AppResources.BAR_FOREGROUND_COLOR).Color;
            }

            // init runs before launchEntryAdIfActivated, and both run each time this page is
            // constructed.
            adsManager.init();
            adsManager.launchEntryAdIfActivated();

        }

        //UTILITY Functions
        private int getConnectionType()
        {
            // A missing internet profile and any non-Wi-Fi adapter both yield 2. Only interface
            // type 71 yields 1, which getHomeUrl sends as the wifi parameter.
            ConnectionProfile profile = NetworkInformation.GetInternetConnectionProfile();
            if (profile == null)
                return 2;
            uint connType = profile.NetworkAdapter.IanaInterfaceType;
            if (connType == IANA_INTERFACE_TYPE_WIFI)
                return 1;
            else return 2;
        }
        /// <summary>
        /// Each character is floor(26*r + 65) for r in [0,1), so codes run from 65 to 90, A to Z.
        /// For example, r = 0.5 gives 78, which is N, lowered to n when lowerCase is true.
        /// </summary>
        private string RandomString(int size, bool lowerCase)
        {
            StringBuilder builder = new StringBuilder();
            Random random = new Random();
            for (int i = 0; i < size; i++)
            {
                char ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
                builder.Append(ch);
            }
            if (lowerCase)
                return builder.ToString().ToLower();
            return builder.ToString();
        }
        private void googleOnBannerReceived(object sender, AdEventArgs e)
        {
            // Resizes only for a top banner once the height has been measured. For example, a
            // 700-pixel browser and a 50-pixel ad leave 650 for the browser.
            if ((originalBrowserHeight > 0) && (string.Compare(AppResources.WIN_BANNER_POSITION, "top") == 0))
            {
                double bannerHeight = bannerAd.ActualHeight;
                browser.Height = originalBrowserHeight - bannerHeight;
            }
        }
        private void webBrowser_ScriptNotify(object sender, NotifyEventArgs e)
        {
            // The switch matches exact keywords. None of them is an absolute http or https
            // address, so the prefix checks below match nothing for them and the method ends.
            switch (e.Value)
            {
                case "rate":
                    MarketplaceReviewTask task = new MarketplaceReviewTask();
                    task.Show();
                    break;
                case "mail":

                    // The returned operation is not awaited, so the handler continues without
                    // waiting for the mail app to open.
                    Windows.System.Launcher.LaunchUriAsync(
                            new Uri("mailto:" + AppResources.COMPANY_EMAIL));
                    break;
                case "share":
                    ShareLinkTask linkTask = new ShareLinkTask()
                    {
                        Title = "Share This",
                        LinkUri = new Uri(DeepLinkHelper.BuildApplicationDeepLink(), UriKind.Absolute),
                        Message = "Check out this Windows Phone app!"
                    };
                    linkTask.Show();
                    break;
            }

            string value = e.Value;
            if (value.StartsWith("share://"))
            {
                value = value.Replace("share://", "");

                ShareLinkTask shareLinkTask = new ShareLinkTask();
                shareLinkTask.Title = "Share This";
                Uri linkUri;
                if (!Uri.TryCreate(value, UriKind.Absolute, out linkUri))
                    return;
                shareLinkTask.LinkUri = linkUri;
                shareLinkTask.Message = "Check this out!";
                shareLinkTask.Show();
            }
            else if (value.StartsWith("getmedia://"))
            {
                // Path.GetExtension returns the dotted form, so .JPG is lowered to .jpg, and the
                // dotted entries are the ones that match.
                string[] allowed = new string[] {"jpg", "jpeg", "png", "bmp", ".jpg", ".jpeg", ".png", ".bmp"};


                value = value.Replace("getmedia://", "");
                var myWebClient = new WebClient();

                // The handler is attached before OpenReadAsync starts. The stream is disposed
                // after SavePicture, and the picture is named by the UTC time as fourteen digits
                // plus the URL's extension.
                myWebClient.OpenReadCompleted += delegate(object s, OpenReadCompletedEventArgs ev)
                {
                    if (ev.Error == null)
                    {
                        using (MediaLibrary library = new MediaLibrary())
                        using (ev.Result)
                            library.SavePicture(DateTime.UtcNow.ToString("yyyyMMddHHmmss") + System.IO.Path.GetExtension(value), ev.Result);
                        MessageBox.Show("Image downloaded successfully!");
                    }
                    else
                    {
                        MessageBox.Show("Download failed. " + ev.Error.Message);
                    }
                };

                if (!String.IsNullOrEmpty(value))
                {
                    // Path.GetExtension and the Uri constructor can throw on malformed input, and
                    // the catch turns that into the generic failure message.
                    try
                    {
                        if(allowed.Contains(System.IO.Path.GetExtension(value).ToLowerInvariant()))
                        {
                            MessageBox.Show("Downloading image...");
                            myWebClient.OpenReadAsync(new Uri(value, UriKind.Absolute)); 
                        }else
                        {
                            MessageBox.Show("Download failed. Extension not allowed.");
                        }
                    }catch
                    {
                        MessageBox.Show("Download failed. Unknown error.");
                    }
                    
                }else
                {
                    MessageBox.Show("Download failed. Image not set.");
                    return;
                }
            }else if (IsValidUri(value))
            {
                // run in external browser
                try
                {
                    // Any other valid http or https link opens in the system browser. If launching
                    // throws, the in-app browser loads it instead.
                    Windows.System.Launcher.LaunchUriAsync(new Uri(value, UriKind.Absolute));
                }
                catch
                {
                    browser.Navigate(new Uri(value, UriKind.Absolute));
                } 
            }

        }
        private void clickHome(object sender, EventArgs e)
        {
            string url = getHomeUrl();
            // Home and Back both let the ads manager show an in-app ad before the browser
            // navigates.
            adsManager.handleLaunchInAppAd();
            browser.Navigate(new Uri(url, UriKind.Absolute));
        }
        private void clickVote(object sender, EventArgs e)

        {
            MarketplaceReviewTask task = new MarketplaceReviewTask();
            task.Show();
        }
        private void clickBack(object sender, EventArgs e)
        {
            adsManager.handleLaunchInAppAd();
            try
            {
                // Navigation goes through page script. An exception from InvokeScript, for example
                // when no page is loaded, is swallowed, so the button does nothing.
                browser.InvokeScript("eval", "history.go(-1)");
            }
            catch { }
        }
        private void clickRefresh(object sender, EventArgs e)
        {
            try
            {
                // history.go() with no argument reloads the current page.
                browser.InvokeScript("eval", "history.go()");
            }
            catch { }
        }
        private void clickMoreApps(object sender, EventArgs e)
        {
            MarketplaceSearchTask msstask = new MarketplaceSearchTask();
            msstask.SearchTerms = AppResources.MORE_APPS_SEARCH;
            msstask.Show();
        }
         
        private void clickAbout(object sender, EventArgs e)
        {

            NavigationService.Navigate(new Uri("/about.xaml", UriKind.Relative));
        }
        private void Category(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/PivotList.xaml", UriKind.Relative));

        }
        private void Categories(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Categories.xaml", UriKind.Relative));

        }
        private void pivotList(object sender, EventArgs e) {
            NavigationService.Navigate(new Uri("/PivotList.xaml", UriKind.Relative));

        }
        private void review(object sender, EventArgs e)
        {
            MarketplaceReviewTask reviewTask = new MarketplaceReviewTask();
            reviewTask.Show();
        }
        private void PhoneApplicationPage_Loaded_1(object sender, RoutedEventArgs e)
        {
            try {
                //loading progress bar
                Microsoft.Phone.Shell.SystemTray.ProgressIndicator = new Microsoft.Phone.Shell.ProgressIndicator();
                Microsoft.Phone.Shell.SystemTray.ProgressIndicator.Text = "Acquiring";
                SetProgressIndicator(true);

                // siteurl comes from pages such as Categories. When it is missing or empty,
                // getHomeUrl supplies the address.
                IDictionary<string, string> parameters = NavigationContext.QueryString;
                string navTo = null;
                parameters.TryGetValue("siteurl", out navTo);


                    // A forward navigation to MainPage creates a new instance with this flag at 0,
                    // so each category choice loads its own address.
                    if (urlLoadedOnce == 0)
                    {
                        browser.Navigate(new Uri(string.IsNullOrEmpty(navTo) ? getHomeUrl() : navTo, UriKind.Absolute));
                        urlLoadedOnce = 1;
                    }
                
                // The first measured height is kept so that googleOnBannerReceived subtracts the
                // banner from the unshrunk size rather than from an already reduced one.
                if (originalBrowserHeight == 0)
                {
                    originalBrowserHeight = browser.ActualHeight;
                }
            }
            catch
            {
                // Any failure above, such as a siteurl that is not an absolute URI, falls back to
                // the home page under the same once-only guards.
                if (urlLoadedOnce == 0)
                {
                    browser.Navigate(new Uri(getHomeUrl(), UriKind.Absolute));
                    urlLoadedOnce = 1;
                }
                if (originalBrowserHeight == 0)
                {
                    originalBrowserHeight = browser.ActualHeight;
                }
            }
            
        }
        /// <summary>
        /// For an en-US culture on Wi-Fi this builds
        /// base?a=wp&amp;lang=en&amp;install=…&amp;sdk=8.0&amp;wifi=1. install is left out when the
        /// ID is empty, and sdk when the version is empty or reading it throws.
        /// </summary>
        private string getHomeUrl()
        {
            string url = AppResources.APP_BASE_URL;
            TextInfo ti = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo;
            url = url + "?a=wp";
            // Only the first two letters of the culture name are sent, so en-US and en-GB both
            // give en.
            url = url + "&lang=" + ti.CultureName.Substring(0, 2);
            String installId = getInstallID("install.txt");
            if (installId != string.Empty) url = url + "&install=" + installId;
            try
            {
                string windowVersion = getWindowsVersion();
                if (windowVersion != string.Empty)
                    url = url + "&sdk=" + windowVersion;
            }
            catch (Exception)
            {

            }

            url = url + "&wifi=" + getConnectionType();
            return url;
        }
        /// <summary>
        /// SystemTray.ProgressIndicator must already exist, as Loaded ensures by creating it before
        /// the first call.
        /// </summary>
        private void SetProgressIndicator(bool value)
        {
            Microsoft.Phone.Shell.SystemTray.ProgressIndicator.IsIndeterminate = value;
            Microsoft.Phone.Shell.SystemTray.ProgressIndicator.IsVisible = value;
        }





        /// <summary>
        /// The first back press is cancelled, marks the user as exiting and shows an interstitial.
        /// Every later press is also cancelled and handed to confirmExit, so the platform never
        /// handles back here itself.
        /// </summary>
        private void PhoneApplicationPage_BackKeyPress_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!adsManager.getUserExiting())
            {
                e.Cancel = true;
                adsManager.setUserExiting(true);
                adsManager.launchInterstitialAd();
                return;
            }
            //exit application if user hits back twice
            e.Cancel = true;
            adsManager.confirmExit();

        }

        
        private void Search(object sender, EventArgs e) {
            NavigationService.Navigate(new Uri("/Search.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Relative strings make the constructor throw, and schemes such as mailto fail the test.
        /// Both give false, so only absolute http or https addresses pass.
        /// </summary>
        private bool IsValidUri(string uri)
        {
            try
            {
                Uri parsed = new Uri(uri, UriKind.Absolute);
                return string.Equals(parsed.Scheme, "http", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(parsed.Scheme, "https", StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
    }
}
