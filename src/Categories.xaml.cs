/*
 * Maps each category button to a MainPage navigation whose siteurl query value is that category's
 * web address. MainPage reads siteurl when it loads and opens that address in its browser instead
 * of the home page. The handlers home and pivot instead go to MainPage without a query and to
 * PivotList.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Ink;
using Microsoft.Phone.Tasks;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace PinterestBlue
{
    public partial class Categories : PhoneApplicationPage
    {
        public Categories()
        {
            InitializeComponent();
        }





        /// <summary>
        /// With no siteurl, MainPage's Loaded handler falls back to getHomeUrl, so this opens the
        /// configured home page.
        /// </summary>
        private void home(object sender, EventArgs e) {
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }


        /// <summary>
        /// Like home, this takes plain EventArgs rather than RoutedEventArgs, so it fits
        /// EventHandler-typed events while the category handlers fit routed clicks.
        /// </summary>
        private void pivot(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/PivotList.xaml", UriKind.Relative));
        }
        /// <summary>
        /// The siteurl value is passed unescaped. It holds no '&amp;', '?' or '#', so the query
        /// parser hands MainPage the whole address after siteurl= as one value. Keep new addresses
        /// free of those characters or escape them.
        /// </summary>
        private void all(object sender, RoutedEventArgs e) {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/popular/", UriKind.Relative));
        }
        private void Architecture(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/architecture/", UriKind.Relative));
        }
        /// <summary>
        /// Opens the same popular listing as all, with an identical query string.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/popular/", UriKind.Relative));
        }
        /// <summary>
        /// Opens the /all/ listing itself, which is the parent of the per-category paths used by
        /// most handlers below.
        /// </summary>
        private void Everything(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/", UriKind.Relative));
        }
        /// <summary>
        /// Gifts sits at the site root rather than under /all/, unlike the topic categories.
        /// </summary>
        private void Gifts(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/gifts/", UriKind.Relative));
        }

        /// <summary>
        /// Videos is the other root-level listing besides gifts and popular, so its path has no
        /// /all/ segment.
        /// </summary>
        private void Videos(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/videos/", UriKind.Relative));
        }

        /// <summary>
        /// Topic categories follow one pattern: /all/ followed by a lowercase segment and a
        /// trailing slash, passed as siteurl.
        /// </summary>
        private void Animals(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/animals/", UriKind.Relative));
        }

        private void art(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/art/", UriKind.Relative));
        }

        /// <summary>
        /// Multi-word categories use underscore-joined segments such as cars_motorcycles. MainPage
        /// loads the value exactly as given, so a segment must match the site's path.
        /// </summary>
        private void CarsMotorcycles(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/cars_motorcycles/", UriKind.Relative));
        }

        private void Celebrities(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/celebrities/", UriKind.Relative));
        }
        private void Design(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/design/", UriKind.Relative));
        }
        private void Diy(object sender, RoutedEventArgs e)
        {
            // The handler name Diy and the segment diy_crafts differ, so search by segment when
            // locating the handler for a category.
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/diy_crafts/", UriKind.Relative));
        }
        private void Education(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/education/", UriKind.Relative));
        }

        private void Film(object sender, RoutedEventArgs e)
        {
            // The Film handler covers a combined film, music and books segment, not film alone.
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/film_music_books/", UriKind.Relative));
        }
        private void food(object sender, RoutedEventArgs e)
        {
            // The lowercase handler name food maps to the combined food_drink segment.
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/food_drink/", UriKind.Relative));
        }
        private void Gardening(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/gardening/", UriKind.Relative));
        }
        private void Geek(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/geek/", UriKind.Relative));
        }
        private void Hair(object sender, RoutedEventArgs e)
        {
            // The handler Hair maps to the combined hair_beauty segment.
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/hair_beauty/", UriKind.Relative));
        }

        private void health(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/health_fitness/", UriKind.Relative));
        }
        private void History(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/history/", UriKind.Relative));
        }
        /// <summary>
        /// Here the handler name and the path segment are identical, which holds for only some
        /// handlers in this class.
        /// </summary>
        private void holidays_events(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/holidays_events/", UriKind.Relative));
        }

        private void kids(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/kids/", UriKind.Relative));
        }

        private void mens_fashion(object sender, RoutedEventArgs e)
        {
            // The fashion categories are split by gender, with mens_fashion here and
            // womens_fashion in Womens.
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/mens_fashion/", UriKind.Relative));
        }

        private void outdoors(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/outdoors/", UriKind.Relative));
        }

        private void photography(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/photography/", UriKind.Relative));
        }

        private void products(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/products/", UriKind.Relative));
        }

        private void quotes(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/quotes/", UriKind.Relative));
        }

        private void science_nature(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/science_nature/", UriKind.Relative));
        }

        private void sports(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/sports/", UriKind.Relative));
        }

        private void tattoos(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/tattoos/", UriKind.Relative));
        }

        private void technology(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/technology/", UriKind.Relative));
        }

        private void travel(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/travel/", UriKind.Relative));
        }

        /// <summary>
        /// Each call creates a fresh Uri, so the handlers share no state and can run in any order.
        /// </summary>
        private void Weddings(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/weddings/", UriKind.Relative));
        }
        private void other(object sender, RoutedEventArgs e)
        {
            // The other segment opens a catch-all listing under /all/ like the named topics.
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/other/", UriKind.Relative));
        }
        private void Womens(object sender, RoutedEventArgs e)
        {
            // Womens is the counterpart of mens_fashion and uses the womens_fashion segment.
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=http://www.pinterest.com/all/womens_fashion/", UriKind.Relative));
        }





    }
}
