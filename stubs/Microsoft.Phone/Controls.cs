/*
 * Stand-in for the phone's controls, shapes, input and colours: plain elements with no layout
 * or rendering, holding what the app's views and code set and raising the events they wire.
 */
using System.Collections.Generic;
using System.Linq;
using Portable.Xaml.Markup;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        /// <summary>
        /// In this stub Focus always returns true and moves no focus. The platform's Focus returns
        /// false when the control cannot take focus.
        /// </summary>
        public bool Focus() => true;
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        public object Content { get; set; }

        internal override IEnumerable<UIElement> ChildElements() => Content is UIElement element ? new[] { element } : Enumerable.Empty<UIElement>();
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";

        public event Input.KeyEventHandler KeyUp;

        internal void OnKeyUp(Input.Key key) => KeyUp?.Invoke(this, new Input.KeyEventArgs { Key = key });
    }

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<UIElement> ChildElements() => Children;
    }

    public class Grid : Panel
    {
    }
}

namespace System.Windows.Shapes
{
    public class Ellipse : FrameworkElement
    {
    }
}

namespace System.Windows.Input
{
    public enum Key
    {
        /// <summary>
        /// This stub has only Enter, while the platform's Key enum lists many keys. Key values cast
        /// to or from int therefore do not match the platform's.
        /// </summary>
        Enter
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; internal set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };

        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    public class SolidColorBrush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}

// Namespaces the app only imports: one empty type each.
namespace System.Windows.Ink
{
    public class StrokeCollection
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}

namespace System.Data.Linq
{
    public class DataContext
    {
    }
}

namespace System.Data.Linq.Mapping
{
    public class TableAttribute : Attribute
    {
    }
}

namespace Microsoft.Phone.Net.NetworkInformation
{
    /// <summary>
    /// This stub has no members, whereas the platform's class reports whether a network and
    /// cellular data are available.
    /// </summary>
    public static class DeviceNetworkInformation
    {
    }
}
