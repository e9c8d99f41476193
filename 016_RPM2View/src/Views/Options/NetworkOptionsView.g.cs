#pragma warning disable 1591

namespace RPM2_View.Views.Options {
    
    
    /// <summary>
    /// NetworkOptionsView
    /// </summary>
    public partial class NetworkOptionsView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 105 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Grid grdNetworkOptions;
        
        #line default
        #line hidden
        
        
        #line 116 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblNetworkOptions;
        
        #line default
        #line hidden
        
        
        #line 134 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblSingleKeyDES;
        
        #line default
        #line hidden
        
        
        #line 142 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Grid grdDualControlSetup;
        
        #line default
        #line hidden
        
        
        #line 153 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblDualControl;
        
        #line default
        #line hidden
        
        
        #line 166 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.RadioButton rdBtnDualControlEnable;
        
        #line default
        #line hidden
        
        
        #line 174 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblDualControlEnable;
        
        #line default
        #line hidden
        
        
        #line 188 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.RadioButton rdBtnDualControlDisable;
        
        #line default
        #line hidden
        
        
        #line 196 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblDualControlDisable;
        
        #line default
        #line hidden
        
        
        #line 208 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblAudioMode;
        
        #line default
        #line hidden
        
        
        #line 217 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.RadioButton rdBtnAudioModeActive;
        
        #line default
        #line hidden
        
        
        #line 226 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblBtnAudioModeActive;
        
        #line default
        #line hidden
        
        
        #line 236 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Shapes.Rectangle rectAudioactive;
        
        #line default
        #line hidden
        
        
        #line 247 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.RadioButton rdBtnAudioModeParallel;
        
        #line default
        #line hidden
        
        
        #line 256 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblBtnAudioModeParallel;
        
        #line default
        #line hidden
        
        
        #line 266 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Shapes.Rectangle rectAudioModeParallel;
        
        #line default
        #line hidden
        
        
        #line 277 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblSwitchingMode;
        
        #line default
        #line hidden
        
        
        #line 286 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.RadioButton rdBtnSwitchIndependent;
        
        #line default
        #line hidden
        
        
        #line 296 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblBtnSwitchIndependent;
        
        #line default
        #line hidden
        
        
        #line 306 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Shapes.Rectangle rectSwtModeIndepen;
        
        #line default
        #line hidden
        
        
        #line 316 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.RadioButton rdBtnSwitchSlaved;
        
        #line default
        #line hidden
        
        
        #line 325 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblBtnSwitchSlaved;
        
        #line default
        #line hidden
        
        
        #line 336 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Shapes.Rectangle rectSwtModeSlaved;
        
        #line default
        #line hidden
        
        
        #line 348 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblSpeaker;
        
        #line default
        #line hidden
        
        
        #line 362 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.RadioButton rdSpeakerEnable;
        
        #line default
        #line hidden
        
        
        #line 370 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblSpeakerEnable;
        
        #line default
        #line hidden
        
        
        #line 385 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.RadioButton rdSpeakerDisable;
        
        #line default
        #line hidden
        
        
        #line 393 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblSpeakerDisable;
        
        #line default
        #line hidden
        
        
        #line 409 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblActive;
        
        #line default
        #line hidden
        
        
        #line 422 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.RadioButton rdActiveHigh;
        
        #line default
        #line hidden
        
        
        #line 431 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblActiveHigh;
        
        #line default
        #line hidden
        
        
        #line 444 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Shapes.Rectangle RectActiveHigh;
        
        #line default
        #line hidden
        
        
        #line 458 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.RadioButton rdActiveLow;
        
        #line default
        #line hidden
        
        
        #line 467 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblActiveLow;
        
        #line default
        #line hidden
        
        
        #line 478 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Shapes.Rectangle RectActiveLow;
        
        #line default
        #line hidden
        
        
        #line 491 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblOutput;
        
        #line default
        #line hidden
        
        
        #line 509 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.ComboBox cmbOutput;
        
        #line default
        #line hidden
        
        
        #line 526 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Shapes.Rectangle RectActiveOutput;
        
        #line default
        #line hidden
        
        
        #line 543 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.Label lblTXAudio;
        
        #line default
        #line hidden
        
        
        #line 556 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Controls.CheckBox cbkTXAudio;
        
        #line default
        #line hidden
        
        
        #line 564 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
        internal System.Windows.Shapes.Rectangle rectTXAudioBroadCast;
        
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
            System.Uri resourceLocater = new System.Uri("/RPM2;component/views/options/networkoptionsview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\..\View\Views\Options\NetworkOptionsView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.grdNetworkOptions = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.lblNetworkOptions = ((System.Windows.Controls.Label)(target));
            return;
            case 3:
            this.lblSingleKeyDES = ((System.Windows.Controls.Label)(target));
            return;
            case 4:
            this.grdDualControlSetup = ((System.Windows.Controls.Grid)(target));
            return;
            case 5:
            this.lblDualControl = ((System.Windows.Controls.Label)(target));
            return;
            case 6:
            this.rdBtnDualControlEnable = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 7:
            this.lblDualControlEnable = ((System.Windows.Controls.Label)(target));
            return;
            case 8:
            this.rdBtnDualControlDisable = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 9:
            this.lblDualControlDisable = ((System.Windows.Controls.Label)(target));
            return;
            case 10:
            this.lblAudioMode = ((System.Windows.Controls.Label)(target));
            return;
            case 11:
            this.rdBtnAudioModeActive = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 12:
            this.lblBtnAudioModeActive = ((System.Windows.Controls.Label)(target));
            return;
            case 13:
            this.rectAudioactive = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 14:
            this.rdBtnAudioModeParallel = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 15:
            this.lblBtnAudioModeParallel = ((System.Windows.Controls.Label)(target));
            return;
            case 16:
            this.rectAudioModeParallel = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 17:
            this.lblSwitchingMode = ((System.Windows.Controls.Label)(target));
            return;
            case 18:
            this.rdBtnSwitchIndependent = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 19:
            this.lblBtnSwitchIndependent = ((System.Windows.Controls.Label)(target));
            return;
            case 20:
            this.rectSwtModeIndepen = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 21:
            this.rdBtnSwitchSlaved = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 22:
            this.lblBtnSwitchSlaved = ((System.Windows.Controls.Label)(target));
            return;
            case 23:
            this.rectSwtModeSlaved = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 24:
            this.lblSpeaker = ((System.Windows.Controls.Label)(target));
            return;
            case 25:
            this.rdSpeakerEnable = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 26:
            this.lblSpeakerEnable = ((System.Windows.Controls.Label)(target));
            return;
            case 27:
            this.rdSpeakerDisable = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 28:
            this.lblSpeakerDisable = ((System.Windows.Controls.Label)(target));
            return;
            case 29:
            this.lblActive = ((System.Windows.Controls.Label)(target));
            return;
            case 30:
            this.rdActiveHigh = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 31:
            this.lblActiveHigh = ((System.Windows.Controls.Label)(target));
            return;
            case 32:
            this.RectActiveHigh = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 33:
            this.rdActiveLow = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 34:
            this.lblActiveLow = ((System.Windows.Controls.Label)(target));
            return;
            case 35:
            this.RectActiveLow = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 36:
            this.lblOutput = ((System.Windows.Controls.Label)(target));
            return;
            case 37:
            this.cmbOutput = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 38:
            this.RectActiveOutput = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 39:
            this.lblTXAudio = ((System.Windows.Controls.Label)(target));
            return;
            case 40:
            this.cbkTXAudio = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 41:
            this.rectTXAudioBroadCast = ((System.Windows.Shapes.Rectangle)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
