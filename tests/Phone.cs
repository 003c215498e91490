/*
 * Run joins the commands with newlines, hands them to PhoneHost.Run with a StringWriter and
 * returns everything printed. Pages and Count then read that text. ResourceValues swaps the app's
 * resource manager through reflection for the length of a using block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using PinterestBlue.Resources;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PinterestBlue.Tests
{
    /// <summary>Drives the app through the phone host, as a user would, and returns the screen.</summary>
    public static class Phone
    {
        public static string Run(params string[] commands)
        {
            var screen = new StringWriter();
            PhoneHost.Run(new StringReader(string.Join("\n", commands)), screen);
            return screen.ToString();
        }

        /// <summary>The pages shown, in order.</summary>
        public static string Pages(string screen)
        {
            // A screen with "--- MainPage ---" and then "--- about ---" gives "MainPage about".
            return string.Join(" ", Regex.Matches(screen, "--- (\\w+) ---").Select(page => page.Groups[1].Value));
        }

        public static int Count(string screen, string text)
        {
            // Counts non-overlapping occurrences: splitting "a-b-c" on "-" gives three parts, so
            // the count is 2.
            return screen.Split(text).Length - 1;
        }
    }

    /// <summary>Gives the app other resource values while it is alive.</summary>
    public sealed class ResourceValues : ResourceManager, IDisposable
    {
        private static readonly FieldInfo manager = typeof(AppResources).GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public ResourceValues(params string[] namesAndValues)
            : base("PinterestBlue.Resources.AppResources", typeof(AppResources).Assembly)
        {
            // Names and values alternate, and a name given twice keeps its later value.
            for (int i = 0; i < namesAndValues.Length; i += 2)
                values[namesAndValues[i]] = namesAndValues[i + 1];
            // AppResources takes its manager from this static field, so lookups come here until
            // Dispose clears it.
            manager.SetValue(null, this);
        }

        public override string GetString(string name, CultureInfo culture)
        {
            return values.TryGetValue(name, out string value) ? value : base.GetString(name, culture);
        }

        public void Dispose()
        {
            manager.SetValue(null, null);
        }
    }
}
