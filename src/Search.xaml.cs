/*
 * Takes the text typed in t1 and opens MainPage with a site search address containing it, from
 * either the button or the Enter key.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace PinterestBlue
{
    public partial class Search : PhoneApplicationPage
    {
        public Search()
        {
            InitializeComponent();
        }

        private void search(object sender, RoutedEventArgs e)
        {
            String s = t1.Text;
            NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=" + Uri.EscapeDataString("http://www.pinterest.com/search/pins/?q='" + Uri.EscapeDataString(s) + "' "), UriKind.Relative));

        }

        private void t1_Loaded(object sender, RoutedEventArgs e)
        {
            // Focusing the box on load raises the keyboard at once.
            t1.Focus();
        }

        private void t1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Moving focus to the page closes the keyboard before navigating.
                this.Focus();
                String s = t1.Text;
                NavigationService.Navigate(new Uri("/MainPage.xaml?siteurl=" + Uri.EscapeDataString("http://www.pinterest.com/search/pins/?q='" + Uri.EscapeDataString(s) + "' "), UriKind.Relative));
            }
             }
    
    
    }
}
