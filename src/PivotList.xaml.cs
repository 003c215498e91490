/*
 * Code-behind of a menu page. Each category button opens MainPage with a siteurl query parameter
 * holding that category's address on the picture-sharing site. The remaining handlers open the
 * about, search, categories, browser or main pages, or hand off to phone tasks for store search,
 * store review, sharing, SMS and e-mail.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;

namespace PinterestBlue
{
    public partial class PivotList : PhoneApplicationPage
    {
        public PivotList()
        {
            InitializeComponent();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The full site address rides inside MainPage's query string as the siteurl value.
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/videos/", UriKind.Relative));
        }

        /// <summary>
        /// Opens the hair_beauty category, not a fitness one.
        /// </summary>
        private void Hair_Fitness(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/hair_beauty/", UriKind.Relative));
        }

        /// <summary>
        /// Opens the health_fitness category.
        /// </summary>
        private void Health_Fitness(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/health_fitness/", UriKind.Relative));
        }

        private void MensFashion(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/mens_fashion/", UriKind.Relative));
        }

        private void womens_fashion(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/womens_fashion/", UriKind.Relative));
        }

        private void photography(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/photography/", UriKind.Relative));
        }

        private void celebrities(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/celebrities/", UriKind.Relative));
        }

        private void technology(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/technology/", UriKind.Relative));
        }

        private void Travel(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/travel/", UriKind.Relative));
        }

        private void Design(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/design/", UriKind.Relative));
        }

        private void weddings(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/weddings/", UriKind.Relative));
        }

        /// <summary>
        /// Opens the science_nature category.
        /// </summary>
        private void Science(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/science_nature/", UriKind.Relative));
        }

        private void More(object sender, RoutedEventArgs e)
        {
            // Searches the phone store by a fixed term.
            MarketplaceSearchTask marketPlaceSearchTask = new MarketplaceSearchTask();
            marketPlaceSearchTask.SearchTerms = "Fabrikam Studio";
            marketPlaceSearchTask.Show();
        }

        private void review(object sender, RoutedEventArgs e)
        {
            // Opens the store's review page for this app; no settings are needed.
            MarketplaceReviewTask marketplaceReviewTask = new MarketplaceReviewTask();
            marketplaceReviewTask.Show();
        }

        


        private void about(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/about.xaml", UriKind.Relative));

        }

        private void Search(object sender, EventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/Search.xaml", UriKind.Relative));
        }




        /// <summary>
        /// Navigates to MainPage without siteurl rather than going back, so a new entry is pushed
        /// onto the back stack.
        /// </summary>
        private void back(object sender, EventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        private void Cate(object sender, EventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/Categories.xaml", UriKind.Relative));
        }

        private void browser(object sender, EventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/Browser.xaml", UriKind.Relative));

        }

        private void Share(object sender, RoutedEventArgs e)
        {
            // No status text is set, so the user writes the whole message.
            ShareStatusTask share = new ShareStatusTask();                           
            share.Show();

        }

        private void SmS(object sender, RoutedEventArgs e)
        {
            // No recipient or body is set; the composer opens empty.
            SmsComposeTask smscomposeTask = new SmsComposeTask();
            smscomposeTask.Show();
        }

        private void email(object sender, RoutedEventArgs e)
        {

            // No address or subject is set; the composer opens empty.
            EmailComposeTask emailcomposeTask = new EmailComposeTask();
            emailcomposeTask.Show();
            
        }
        
    }
}
