/*
 * Runs a web search in the embedded browser with the text from t1 when Enter is pressed. It
 * focuses t1 on load so typing can start at once, and it returns to MainPage when the ellipse is
 * tapped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Ink;
using Microsoft.Phone.Tasks;
using Windows.System;
using System.Windows.Input;
using System.Xml.Serialization;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace PinterestBlue
{
    public partial class Browser : PhoneApplicationPage
    {
        public Browser()
        {
            InitializeComponent(); 
        }

        private void t1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Moving focus to the page closes the on-screen keyboard before the results load.
                this.Focus();

                string query = t1.Text;
                // A null Text becomes an empty query. Escaping turns a query like cats & dogs into
                // cats%20%26%20dogs, so it stays one parameter.
                string url = "https://www.google.com/search?q='" + Uri.EscapeDataString(query ?? string.Empty) + "' ";
                browser.Navigate(new Uri(url, UriKind.Absolute));
            }

        }

        private void t1_Loaded(object sender, RoutedEventArgs e)
        {
            t1.Focus();
        }

        private void Ellipse_Tap_1(object sender, System.Windows.Input.GestureEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }
    }
}
