/*
 * Stand-in for the phone's tasks and launcher: each prints what the app asked for instead of
 * opening the store, a composer or another app.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Phone;

namespace Microsoft.Phone.Tasks
{
    public abstract class PhoneTask
    {
        /// <summary>Prints the task and each field the app set.</summary>
        public void Show()
        {
            var fields = GetType().GetProperties()
                .Where(property => property.GetValue(this) != null)
                .Select(property => " " + property.Name + "=" + property.GetValue(this));
            PhoneDevice.Print("task " + GetType().Name + ":" + string.Concat(fields));
        }
    }

    public class MarketplaceReviewTask : PhoneTask
    {
    }

    public class MarketplaceSearchTask : PhoneTask
    {
        public string SearchTerms { get; set; }
    }

    public class ShareLinkTask : PhoneTask
    {
        public string Title { get; set; }

        public Uri LinkUri { get; set; }

        public string Message { get; set; }
    }

    public class ShareStatusTask : PhoneTask
    {
    }

    public class SmsComposeTask : PhoneTask
    {
    }

    public class EmailComposeTask : PhoneTask
    {
    }
}

namespace Windows.System
{
    public static class Launcher
    {
        public static Task<bool> LaunchUriAsync(Uri uri)
        {
            PhoneDevice.Print("launcher opens " + uri);
            return Task.FromResult(true);
        }
    }
}
