/*
 * Exposes one static AppResources instance, shared by every LocalizedStrings object, through an
 * instance property so that data bindings can reach the localized resource strings.
 */
using System.Windows;

namespace PinterestBlue
{
    public class LocalizedStrings
    {
        public LocalizedStrings()
        {
        }

        private static PinterestBlue.Resources.AppResources localizedResources = new PinterestBlue.Resources.AppResources();
        
        public PinterestBlue.Resources.AppResources AppResources
        {
            get
            {
                return localizedResources;
            }
        }
    }
}
