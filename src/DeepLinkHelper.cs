/*
 * Builds this app's store link from the ProductID in Properties/WMAppManifest.xml.
 */
using System.Linq;
using System.Xml.Linq;

namespace PinterestBlue
{
    /// <summary>
    /// Reads the ProductID attribute of the first App element in the embedded WMAppManifest.xml
    /// resource, strips its braces, and appends the id to the store address as the appid query
    /// value.
    /// </summary>
    public static class DeepLinkHelper
    {
        public static string BuildApplicationDeepLink()
        {
            using (var manifest = typeof(DeepLinkHelper).Assembly.GetManifestResourceStream("WMAppManifest.xml"))
            {
                string productId = XDocument.Load(manifest).Descendants("App").First().Attribute("ProductID").Value;
                return "http://windowsphone.com/s?appid=" + productId.Trim('{', '}');
            }
        }
    }
}
