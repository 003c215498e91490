using System.Windows;

namespace PinterestBlue
{
    public class LocalizedStrings
    {
        public LocalizedStrings()
        {
        }

        private static PinterestBlue.Resources.AppResources resource1 = new PinterestBlue.Resources.AppResources();
        
        public PinterestBlue.Resources.AppResources AppResources
        {
            get
            {
                return resource1;
            }
        }
    }
}
