namespace PinterestBlue {
    
    
    public partial class Browser : Microsoft.Phone.Controls.PhoneApplicationPage {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.TextBox t1;
        
        internal Microsoft.Phone.Controls.WebBrowser browser;
        
        internal System.Windows.Shapes.Ellipse circle;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PinterestBlue;component/Browser.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.t1 = ((System.Windows.Controls.TextBox)(this.FindName("t1")));
            this.browser = ((Microsoft.Phone.Controls.WebBrowser)(this.FindName("browser")));
            this.circle = ((System.Windows.Shapes.Ellipse)(this.FindName("circle")));
        }
    }
}
