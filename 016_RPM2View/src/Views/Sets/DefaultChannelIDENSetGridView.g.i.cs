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
    using Caliburn.Micro;
    using Infragistics.Windows.Controls;
    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.Editors;
    using RPM2_Utilities;
    using RPM2_View.CustomControl;
    using RPM2_View.Views.Shell;
    using RPM2_ViewModel;
    
    
    /// <summary>
    /// DefaultChannelIDENSetGridView
    /// </summary>
    public partial class DefaultChannelIDENSetGridView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        private RPM2_ViewModel.DefaultChannelIDENSetGridViewModel viewModel;

        #line hidden

        #line 31 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetGridView.xaml"
        internal System.Windows.Controls.Grid grdIdenSets;

        #line default
        #line hidden

        #line 40 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetGridView.xaml"
        internal System.Windows.Controls.TextBlock txtNoIdenSet;

        #line default
        #line hidden

        #line 43 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetGridView.xaml"
        internal System.Windows.Controls.Button CreateDefaultIdenSet;

        #line default
        #line hidden

        #line 46 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetGridView.xaml"
        internal System.Windows.Controls.Button CreateIdenSet;

        #line default
        #line hidden

        #line 52 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetGridView.xaml"
        internal System.Windows.Controls.Grid LimittedGridView;

        #line default
        #line hidden

        #line 54 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetGridView.xaml"
        internal RPM2_View.CustomControl.RPMDataGrid DefaultChanLimitted;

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
            System.Uri resourceLocater = new System.Uri("/RPM2;component/views/sets/defaultchannelidensetgridview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetGridView.xaml"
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
            case 2:
            this.grdIdenSets = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.txtNoIdenSet = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.CreateDefaultIdenSet = ((System.Windows.Controls.Button)(target));
            return;
            case 5:
            this.CreateIdenSet = ((System.Windows.Controls.Button)(target));
            return;
            case 6:
            this.LimittedGridView = ((System.Windows.Controls.Grid)(target));
            return;
            case 7:
            this.DefaultChanLimitted = ((RPM2_View.CustomControl.RPMDataGrid)(target));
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
            
            #line 362 "..\..\..\..\RPM2\sets\DefaultChannelIDENSetGridView.xaml"
            ((System.Windows.Style)(target)).Setters.Add(new System.Windows.EventSetter() {
                        Event = System.Windows.UIElement.KeyDownEvent,
                        Handler = new System.Windows.Input.KeyEventHandler(this.EightCharControl1_KeyDown)});
            
            #line default
            #line hidden
            break;
            }
        }
    }
}
