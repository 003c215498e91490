/*
 * Stand-in for the phone's System.Windows: the application, the element tree, views read from
 * XAML through Portable.Xaml, and message boxes answered from the phone's input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Phone;
using Portable.Xaml;
using Portable.Xaml.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "System.Windows.Shapes")]

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
            // The phone runs the app in its language.
            if (CultureInfo.CurrentCulture.Name == "")
                CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            PhoneDevice.MakeUiThread();
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public UIElement RootVisual { get; set; }

        public Interop.SilverlightHost Host { get; } = new Interop.SilverlightHost();

        public bool IsTerminated { get; private set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// In this stub Terminate only sets IsTerminated, so the calling code goes on running.
        /// Navigate and the dispatcher's RunPending read the flag to stop, whereas on the phone
        /// Terminate ends the app.
        /// </summary>
        public void Terminate()
        {
            IsTerminated = true;
        }

        /// <summary>
        /// Raises UnhandledException without the exception itself, so handlers cannot inspect it.
        /// The return value tells the caller whether a handler set Handled.
        /// </summary>
        internal bool OnUnhandledException()
        {
            var e = new ApplicationUnhandledExceptionEventArgs();
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }

        /// <summary>
        /// Reads the view "/Assembly;component/Path" embedded in that assembly into the component:
        /// builds its elements, sets their properties and wires their events to its methods.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Assembly assembly = Assembly.Load(parts[0]);
            using (var view = assembly.GetManifestResourceStream(parts[1]))
            {
                var reader = new XamlXmlReader(view, new XamlXmlReaderSettings { LocalAssembly = assembly });
                var writer = new XamlObjectWriter(reader.SchemaContext, new XamlObjectWriterSettings { RootObjectInstance = component });
                XamlServices.Transform(reader, writer);
            }
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement
    {
        public event EventHandler<Input.GestureEventArgs> Tap;

        internal void OnTap() => Tap?.Invoke(this, new Input.GestureEventArgs());

        /// <summary>This element and all below it, in view order.</summary>
        internal IEnumerable<UIElement> Descendants()
        {
            return new[] { this }.Concat(ChildElements().SelectMany(child => child.Descendants()));
        }

        internal virtual IEnumerable<UIElement> ChildElements() => Enumerable.Empty<UIElement>();
    }

    [RuntimeNameProperty("Name")]
    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }

        /// <summary>
        /// Height defaults to 0 here, unlike Silverlight, where it defaults to NaN and layout sizes
        /// the element. ActualHeight below only echoes Height, so no layout ever sets it.
        /// </summary>
        public double Height { get; set; }

        public double ActualHeight => Height;

        public event RoutedEventHandler Loaded;

        internal void OnLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());

        public object FindName(string name)
        {
            return Descendants().OfType<FrameworkElement>().FirstOrDefault(element => element.Name == name);
        }
    }

    public enum MessageBoxButton
    {
        OK,
        OKCancel
    }

    public enum MessageBoxResult
    {
        OK,
        Cancel
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, "", MessageBoxButton.OK);
        }

        /// <summary>Prints the box; with OK/Cancel reads "ok" or "cancel" (end of input cancels).</summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            PhoneDevice.Print("message: " + (caption == "" ? "" : caption + ": ") + messageBoxText);
            if (button == MessageBoxButton.OK)
                return MessageBoxResult.OK;
            PhoneDevice.Print("answer ok or cancel:");
            string answer;
            do
                answer = PhoneDevice.Input.ReadLine()?.Trim();
            while (answer != null && answer != "ok" && answer != "cancel");
            return answer == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        /// <summary>
        /// Setting this has no effect in this stub. On the phone it shows frame-rate counters on
        /// screen.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }
}
