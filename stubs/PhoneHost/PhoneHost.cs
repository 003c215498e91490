/*
 * Stand-in for the phone: the console phone host. Starts the app at its manifest's start page,
 * prints the screen, then reads one command a line and prints the screen after each:
 *   tap TEXT, type NAME TEXT, enter NAME, back, notify VALUE, quit.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using GoogleAds;
using Microsoft.Phone;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

public class PhoneHost
{
    private PhoneApplicationFrame frame;

    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    /// <summary>Runs the app until it ends, the user quits or input ends.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        PhoneDevice.Input = input;
        PhoneDevice.Output = output;
        new PhoneHost().Session();
    }

    private void Session()
    {
        var app = new PinterestBlue.App();
        frame = app.RootFrame;
        PhoneApplicationService.Current.OnLaunching();
        string startPage;
        using (var manifest = app.GetType().Assembly.GetManifestResourceStream("WMAppManifest.xml"))
            startPage = XDocument.Load(manifest).Descendants("DefaultTask").First().Attribute("NavigationPage").Value;
        bool running = Step(() => frame.Navigate(new Uri("/" + startPage, UriKind.Relative)));
        string command;
        while (running && (command = PhoneDevice.Input.ReadLine()) != null && command.Trim() != "quit")
            running = Step(() => Execute(command.Trim()));
        if (!app.IsTerminated)
            PhoneApplicationService.Current.OnClosing();
        PhoneDevice.Print("the app has ended");
    }

    /// <summary>Does one input, then what it queued; false once the app has ended.</summary>
    private bool Step(Func<bool> input)
    {
        try
        {
            bool running = input();
            // The dispatcher's queue runs only here, after the input has returned. Ad answers and
            // download completions therefore arrive before the next command is read.
            PhoneDevice.RunPending();
            if (!running || Application.Current.IsTerminated)
                return false;
        }
        catch (Exception exception)
        {
            if (exception is TargetInvocationException)
                exception = exception.InnerException;
            if (!Application.Current.OnUnhandledException())
            {
                PhoneDevice.Print("the app crashed: " + exception);
                return false;
            }
        }
        // The screen is printed as text once after each input and all the work that input queued.
        // A phone redraws its screen whenever something changes.
        PrintScreen();
        return true;
    }

    private bool Execute(string command)
    {
        string[] words = command.Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        var page = (PhoneApplicationPage)frame.Content;
        var elements = page.Descendants().OfType<FrameworkElement>().ToList();
        switch (words[0])
        {
            case "tap":
                var menuItem = page.ApplicationBar?.MenuItems.FirstOrDefault(item => item.Text == argument);
                // A tap finds its target by menu item text, by a button's text content or by an
                // element's Name. A real touch picks the element under the finger's position.
                var element = elements.FirstOrDefault(e => (e as Button)?.Content as string == argument || e.Name == argument);
                if (menuItem != null)
                    menuItem.OnClick();
                else if (element is Button button)
                    button.OnClick();
                else if (element != null)
                    element.OnTap();
                else
                    PhoneDevice.Print("nothing to tap: " + argument);
                return true;
            case "type":
            case "enter":
                string[] nameAndText = argument.Split(' ', 2);
                var textBox = elements.OfType<TextBox>().FirstOrDefault(box => box.Name == nameAndText[0]);
                if (textBox == null)
                    PhoneDevice.Print("no text box " + nameAndText[0]);
                else if (words[0] == "type")
                    textBox.Text = nameAndText.Length > 1 ? nameAndText[1] : "";
                else
                    textBox.OnKeyUp(Key.Enter);
                return true;
            case "back":
                return frame.GoBackByKey();
            case "notify":
                elements.OfType<WebBrowser>().FirstOrDefault()?.OnScriptNotify(argument);
                return true;
            default:
                PhoneDevice.Print("commands: tap TEXT, type NAME TEXT, enter NAME, back, notify VALUE, quit");
                return true;
        }
    }

    private void PrintScreen()
    {
        var page = (PhoneApplicationPage)frame.Content;
        PhoneDevice.Print("--- " + page.GetType().Name + " ---");
        var progress = SystemTray.ProgressIndicator;
        if (progress != null && progress.IsVisible)
            PhoneDevice.Print("progress: " + progress.Text);
        foreach (var element in page.Descendants())
        {
            if (element is Button button)
                PhoneDevice.Print("button: " + button.Content);
            else if (element is TextBox textBox)
                PhoneDevice.Print("text box " + textBox.Name + ": " + textBox.Text);
            else if (element is WebBrowser browser)
                PhoneDevice.Print("browser: " + browser.Source);
            else if (element is AdView banner)
                PhoneDevice.Print("banner: " + banner.AdUnitID);
            else if (element is System.Windows.Shapes.Ellipse shape)
                PhoneDevice.Print("shape: " + shape.Name);
        }
        var bar = page.ApplicationBar;
        if (bar != null)
        {
            string colours = bar.BackgroundColor.A == 0 ? "" : $" ({bar.ForegroundColor} on {bar.BackgroundColor})";
            PhoneDevice.Print($"app bar{colours}: " + string.Join(" | ", bar.MenuItems.Select(item => item.Text)));
        }
    }
}
