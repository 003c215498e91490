/*
 * Stand-in for the phone's shell: the application bar, the system tray's progress indicator and
 * the application service that raises the app's lifetime events.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Microsoft.Phone.Shell
{
    public class ApplicationBar
    {
        public List<ApplicationBarMenuItem> MenuItems { get; } = new List<ApplicationBarMenuItem>();

        public Color BackgroundColor { get; set; }

        public Color ForegroundColor { get; set; }
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }

        public event EventHandler Click;

        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Each page keeps its own progress indicator; these members act on the page shown.</summary>
    public static class SystemTray
    {
        private static readonly ConditionalWeakTable<object, ProgressIndicator> indicators = new ConditionalWeakTable<object, ProgressIndicator>();

        public static ProgressIndicator ProgressIndicator
        {
            get => indicators.TryGetValue(PageShown, out var indicator) ? indicator : null;
            set => indicators.AddOrUpdate(PageShown, value);
        }

        private static object PageShown => ((ContentControl)Application.Current.RootVisual).Content;
    }

    public class ProgressIndicator
    {
        public string Text { get; set; }

        public bool IsIndeterminate { get; set; }

        public bool IsVisible { get; set; }
    }

    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        /// <summary>
        /// Setting this does nothing in this stub. On the phone, Disabled stops the screen from
        /// locking while the user is idle.
        /// </summary>
        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        /// <summary>
        /// Activated and Deactivated are never raised by this stub, because it has only OnLaunching
        /// and OnClosing. On the phone they fire when the app is switched away from and back to.
        /// </summary>
        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        internal void OnLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        internal void OnClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }
}
