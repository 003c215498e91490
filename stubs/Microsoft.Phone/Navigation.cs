/*
 * Stand-in for the phone's frame, pages and web browser. The frame finds a page's view in the
 * app's assembly, creates the class its x:Class names and keeps the pages it left on a back
 * stack; the browser records addresses and its history instead of rendering them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source) => frame.Navigate(source);
    }

    public class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
    }

    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// Shows the page whose view the path names, with the query's values unescaped in its
        /// NavigationContext; the page left goes on the back stack.
        /// </summary>
        public bool Navigate(Uri source)
        {
            string[] parts = source.OriginalString.Split('?', 2);
            var app = Application.Current.GetType().Assembly;
            XDocument view;
            using (var stream = app.GetManifestResourceStream(parts[0].TrimStart('/')))
            {
                if (stream == null)
                {
                    NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                    return false;
                }
                view = XDocument.Load(stream);
            }
            string className = view.Root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml")).Value;
            var page = (PhoneApplicationPage)Activator.CreateInstance(app.GetType(className));
            if (Application.Current.IsTerminated)
                return false;
            page.NavigationService = new NavigationService(this);
            foreach (string pair in parts.Length > 1 ? parts[1].Split('&') : new string[0])
            {
                string[] keyValue = pair.Split('=', 2);
                page.NavigationContext.QueryString[keyValue[0]] = keyValue.Length > 1 ? Uri.UnescapeDataString(keyValue[1]) : "";
            }
            if (Content is PhoneApplicationPage previous)
                backStack.Push(previous);
            Show(page);
            return true;
        }

        /// <summary>
        /// The hardware back key: unless the page cancels it, shows the previous page. False when
        /// there is none, so the app ends.
        /// </summary>
        internal bool GoBackByKey()
        {
            var e = new CancelEventArgs();
            ((PhoneApplicationPage)Content).OnBackKeyPress(e);
            if (e.Cancel)
                return true;
            if (backStack.Count == 0)
                return false;
            Show(backStack.Pop());
            return true;
        }

        private void Show(PhoneApplicationPage page)
        {
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs());
            foreach (var element in page.Descendants().OfType<FrameworkElement>().Reverse())
                element.OnLoaded();
        }
    }

    public class TransitionFrame : PhoneApplicationFrame
    {
    }

    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }

        public NavigationContext NavigationContext { get; } = new NavigationContext();

        public ApplicationBar ApplicationBar { get; set; }

        public event EventHandler<CancelEventArgs> BackKeyPress;

        internal void OnBackKeyPress(CancelEventArgs e) => BackKeyPress?.Invoke(this, e);
    }

    public class NotifyEventArgs : EventArgs
    {
        public string Value { get; internal set; }
    }

    public class WebBrowser : Control
    {
        private readonly List<Uri> history = new List<Uri>();
        private int current = -1;

        public Uri Source => current < 0 ? null : history[current];

        public event EventHandler<NotifyEventArgs> ScriptNotify;

        public void Navigate(Uri uri)
        {
            history.RemoveRange(current + 1, history.Count - current - 1);
            history.Add(uri);
            current++;
            Microsoft.Phone.PhoneDevice.Print("browser loads " + uri);
        }

        /// <summary>Runs page script; only eval of "history.go(n)" is understood (no n reloads).</summary>
        public object InvokeScript(string scriptName, params string[] args)
        {
            var go = Regex.Match(args[0], @"^history\.go\((-?\d*)\)$");
            if (scriptName != "eval" || !go.Success)
                throw new InvalidOperationException("An unknown error has occurred in the page's script.");
            int target = current + (go.Groups[1].Value == "" ? 0 : int.Parse(go.Groups[1].Value));
            if (target >= 0 && target < history.Count)
            {
                current = target;
                Microsoft.Phone.PhoneDevice.Print("browser loads " + Source);
            }
            return null;
        }

        /// <summary>What page script's window.external.notify(value) does.</summary>
        internal void OnScriptNotify(string value) => ScriptNotify?.Invoke(this, new NotifyEventArgs { Value = value });
    }
}
