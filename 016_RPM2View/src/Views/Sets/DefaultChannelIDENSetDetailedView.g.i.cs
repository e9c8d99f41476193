namespace RPM2_View.Views.Sets {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shapes;
    using Caliburn.Micro;
    using Infragistics.Windows.Controls;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.Editors;
    using RPM2_Utilities;
    using RPM2_View.CustomControl;
    using RPM2_View.Views.Shell;
    using RPM2_ViewModel;
    
    
    /// <summary>
    /// DefaultChannelIDENSetDetailedView
    /// </summary>
    public partial class DefaultChannelIDENSetDetailedView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        private RPM2_ViewModel.DefaultChannelIDENSetDetailedViewModel viewModel;

        #line hidden

        #line 36 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
        internal System.Windows.Controls.Grid grd2;

        #line default
        #line hidden

        #line 38 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
        internal System.Windows.Controls.Label lblName;

        #line default
        #line hidden

        #line 40 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
        internal System.Windows.Controls.TextBox Setname;

        #line default
        #line hidden

        #line 42 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
        internal System.Windows.Shapes.Rectangle rectNameGroup;

        #line default
        #line hidden

        #line 44 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
        internal System.Windows.Controls.Button CreateChannel;

        #line default
        #line hidden

        #line 47 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
        internal RPM2_View.CustomControl.RPMDataGrid DefaultChannelIDENGrid;

        #line default
        #line hidden

        #line 57 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
        internal System.Windows.Controls.Button SaveDefaultIdenSet;

        #line default
        #line hidden

        #line 59 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
        internal System.Windows.Controls.Button CancelDefaultIdenSet;

        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/RPM2;component/views/sets/defaultchannelidensetdetailedview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 3:
            this.grd2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 4:
            this.lblName = ((System.Windows.Controls.Label)(target));
            return;
            case 5:
            this.Setname = ((System.Windows.Controls.TextBox)(target));
            
            #line 40 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
            this.Setname.KeyDown += new System.Windows.Input.KeyEventHandler(this.Setname_KeyDown);
            
            #line default
            #line hidden
            
            #line 40 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
            this.Setname.PreviewLostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(this.Setname_PreviewLostKeyboardFocus);
            
            #line default
            #line hidden
            return;
            case 6:
            this.rectNameGroup = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 7:
            this.CreateChannel = ((System.Windows.Controls.Button)(target));
            return;
            case 8:
            this.DefaultChannelIDENGrid = ((RPM2_View.CustomControl.RPMDataGrid)(target));
            return;
            case 9:
            this.SaveDefaultIdenSet = ((System.Windows.Controls.Button)(target));
            return;
            case 10:
            this.CancelDefaultIdenSet = ((System.Windows.Controls.Button)(target));
            return;
            }
            this._contentLoaded = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 473 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
            ((System.Windows.Style)(target)).Setters.Add(new System.Windows.EventSetter() {
                        Event = System.Windows.Controls.Primitives.Selector.SelectionChangedEvent,
                        Handler = new System.Windows.Controls.SelectionChangedEventHandler(this.cmboType_SelectionChanged)});
            
            #line default
            #line hidden
            return;
            case 2:
            
            #line 492 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetDetailedView.xaml"
            ((System.Windows.Style)(target)).Setters.Add(new System.Windows.EventSetter() {
                        Event = System.Windows.Controls.Primitives.Selector.SelectionChangedEvent,
                        Handler = new System.Windows.Controls.SelectionChangedEventHandler(this.cmboType_SelectionChanged)});
            
            #line default
            #line hidden
            return;
            }
        }
    }
}
