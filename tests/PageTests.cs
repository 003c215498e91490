/*
 * Runs command scripts on the Categories, PivotList, Search, Browser and about pages. It checks
 * the printed screens, the tasks they start and, through Phone.Pages, the order of page headers.
 */
using System.Linq;
using Xunit;

namespace PinterestBlue.Tests
{
    public class PageTests
    {
        [Fact]
        public void CategoryOpensTheMainPageAtItsAddressAndAppBarMoves()
        {
            string screen = Phone.Run("tap categories", "tap Architecture", "tap categories", "tap pivot", "tap categories", "tap home");

            // Picking a category shows MainPage with the Acquiring progress text and that
            // category's address.
            Assert.Contains("--- MainPage ---\nprogress: Acquiring\nbrowser: http://www.pinterest.com/all/architecture/\n", screen);
            Assert.Equal("MainPage Categories MainPage Categories PivotList Categories MainPage", Phone.Pages(screen));
            // [^-]* keeps the match inside the Categories screen, so the home load must come
            // before the next header.
            Assert.Matches("--- Categories ---\n[^-]*browser loads http://www.pinterest.com/\\?a=wp", screen);
        }

        [Fact]
        public void PivotPageOpensCategoriesPagesAndTasks()
        {
            string screen = Phone.Run("tap pivot list", "tap More apps", "tap Review", "tap Share", "tap SMS", "tap E-mail",
                "tap About", "back", "tap search", "back", "tap categories", "back", "tap browser", "back",
                "tap Science & Nature", "tap pivot list", "tap back");

            Assert.Contains("task MarketplaceSearchTask: SearchTerms=Fabrikam Studio", screen);
            Assert.Contains("task MarketplaceReviewTask:\n--- PivotList", screen);
            Assert.Contains("task ShareStatusTask:\n--- PivotList", screen);
            Assert.Contains("task SmsComposeTask:\n--- PivotList", screen);
            Assert.Contains("task EmailComposeTask:\n--- PivotList", screen);
            Assert.Contains("browser: http://www.pinterest.com/all/science_nature/", screen);
            Assert.StartsWith("browser loads http://www.pinterest.com/?a=wp", screen.Substring(screen.LastIndexOf("browser loads")));
            // The pivot list tap and each of the five task taps print PivotList, which gives six
            // in a row before about.
            Assert.Equal("MainPage " + string.Join(" ", Enumerable.Repeat("PivotList", 6)) + " about PivotList Search PivotList Categories PivotList Browser PivotList MainPage PivotList MainPage", Phone.Pages(screen));
        }

        [Fact]
        public void SearchButtonAndEnterOpenTheSiteSearch()
        {
            string screen = Phone.Run("tap search", "type t1 red shoes", "tap Search", "tap search", "type t1 hats", "enter t1");

            // The query keeps its space and is wrapped in single quotes.
            Assert.Contains("browser: http://www.pinterest.com/search/pins/?q='red shoes'\n", screen);
            Assert.Contains("browser: http://www.pinterest.com/search/pins/?q='hats'\n", screen);
        }

        [Fact]
        public void BrowserPageSearchesTheWebAndTheCircleReturns()
        {
            string screen = Phone.Run("tap pivot list", "tap browser", "type t1 red shoes", "enter t1", "tap circle");

            Assert.Contains("--- Browser ---\ntext box t1: red shoes\nbrowser: https://www.google.com/search?q='red shoes'\n", screen);
            // Opening the page, typing and enter each print Browser. The circle tap returns to
            // MainPage.
            Assert.EndsWith("Browser Browser Browser MainPage", Phone.Pages(screen));
        }

        [Fact]
        public void AboutPageSearchesTheStore()
        {
            string screen = Phone.Run("tap about", "tap More apps");

            // The store task is printed before the about screen is shown again.
            Assert.Contains("task MarketplaceSearchTask: SearchTerms=examplestudio\n--- about ---", screen);
        }
    }
}
