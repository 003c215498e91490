/*
 * Code-behind for the about page. The constructor loads its markup, and catkin opens a Marketplace
 * search for a fixed term, the same task that clickMoreApps in MainPage runs with a
 * resource-defined term.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Ink;
using Microsoft.Phone.Tasks;
using Windows.System;
using System.Xml.Serialization;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace PinterestBlue
{
    public partial class about : PhoneApplicationPage
    {
        public about()
        {
            InitializeComponent();
        }

        private void catkin(object sender, RoutedEventArgs e) {
            MarketplaceSearchTask msstask = new MarketplaceSearchTask();
            msstask.SearchTerms = "examplestudio";
            msstask.Show();
        }
    }
}
