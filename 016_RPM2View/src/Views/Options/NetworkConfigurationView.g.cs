#pragma warning disable 1591

namespace RPM2_View.Views.Options {
    
    
    /// <summary>
    /// NetworkConfigurationView
    /// </summary>
    public partial class NetworkConfigurationView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 293 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.ScrollViewer ScanScroll;
        
        #line default
        #line hidden
        
        
        #line 306 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Grid grdSignalingOptions;
        
        #line default
        #line hidden
        
        
        #line 315 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblMDCOptions;
        
        #line default
        #line hidden
        
        
        #line 325 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Grid grdSignalingOptionsProperties;
        
        #line default
        #line hidden
        
        
        #line 330 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.CheckBox chkCCMPowerOn;
        
        #line default
        #line hidden
        
        
        #line 341 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Shapes.Rectangle rectCCMPowerOnMobile;
        
        #line default
        #line hidden
        
        
        #line 349 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Expander OptionViewExpander0;
        
        #line default
        #line hidden
        
        
        #line 356 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblLteEnabled;
        
        #line default
        #line hidden
        
        
        #line 366 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.CheckBox chkLteEnabled;
        
        #line default
        #line hidden
        
        
        #line 380 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblLteAlwaysOn;
        
        #line default
        #line hidden
        
        
        #line 391 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.CheckBox chkLteAlwaysOn;
        
        #line default
        #line hidden
        
        
        #line 405 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Shapes.Rectangle rectInfoLteAlwaysOn;
        
        #line default
        #line hidden
        
        
        #line 417 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblLteOperator;
        
        #line default
        #line hidden
        
        
        #line 422 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.ComboBox cmbLteOperator;
        
        #line default
        #line hidden
        
        
        #line 436 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblSimSelect;
        
        #line default
        #line hidden
        
        
        #line 441 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.ComboBox cmbSimSelect;
        
        #line default
        #line hidden
        
        
        #line 454 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblLteMaxPower;
        
        #line default
        #line hidden
        
        
        #line 468 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.ComboBox cmbLteMaxPower;
        
        #line default
        #line hidden
        
        
        #line 483 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Shapes.Rectangle RadioInfo1;
        
        #line default
        #line hidden
        
        
        #line 497 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Shapes.Rectangle rectInfoLTEMaxPower;
        
        #line default
        #line hidden
        
        
        #line 508 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Expander APNExpander;
        
        #line default
        #line hidden
        
        
        #line 519 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button CreateAPNConfig;
        
        #line default
        #line hidden
        
        
        #line 528 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal RPM2_View.CustomControl.RPMDataGrid APNConfigGrid;
        
        #line default
        #line hidden
        
        
        #line 539 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Expander OptionViewExpander1;
        
        #line default
        #line hidden
        
        
        #line 546 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblWifiMode;
        
        #line default
        #line hidden
        
        
        #line 556 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.CheckBox chkWifiMode;
        
        #line default
        #line hidden
        
        
        #line 570 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblAdvancedWifi;
        
        #line default
        #line hidden
        
        
        #line 581 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.CheckBox chkAdvancedWifi;
        
        #line default
        #line hidden
        
        
        #line 595 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Shapes.Rectangle rectInfoAdvancedWifi;
        
        #line default
        #line hidden
        
        
        #line 609 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Shapes.Rectangle rectInfoAdvancedMobileWifi;
        
        #line default
        #line hidden
        
        
        #line 620 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button AddWPA;
        
        #line default
        #line hidden
        
        
        #line 629 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal RPM2_View.CustomControl.RPMDataGrid WPAGrid;
        
        #line default
        #line hidden
        
        
        #line 640 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Expander OptionViewExpander2;
        
        #line default
        #line hidden
        
        
        #line 646 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Grid grdServiceConfiguration;
        
        #line default
        #line hidden
        
        
        #line 651 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblNwDiscConf;
        
        #line default
        #line hidden
        
        
        #line 664 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblServiceName;
        
        #line default
        #line hidden
        
        
        #line 679 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblDiscoveryPort;
        
        #line default
        #line hidden
        
        
        #line 695 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.TextBox txtServiceName;
        
        #line default
        #line hidden
        
        
        #line 716 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.TextBox txtDiscoveryPort;
        
        #line default
        #line hidden
        
        
        #line 734 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnUpId;
        
        #line default
        #line hidden
        
        
        #line 745 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnDownId;
        
        #line default
        #line hidden
        
        
        #line 758 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblProtocolConfig;
        
        #line default
        #line hidden
        
        
        #line 773 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblXgPort;
        
        #line default
        #line hidden
        
        
        #line 788 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.TextBox txtXgPort;
        
        #line default
        #line hidden
        
        
        #line 809 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnUpId1;
        
        #line default
        #line hidden
        
        
        #line 820 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnDownId1;
        
        #line default
        #line hidden
        
        
        #line 837 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblDomainConfig;
        
        #line default
        #line hidden
        
        
        #line 848 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblDomain;
        
        #line default
        #line hidden
        
        
        #line 862 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.TextBox txtDomain;
        
        #line default
        #line hidden
        
        
        #line 882 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblNetSaConfig;
        
        #line default
        #line hidden
        
        
        #line 893 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblNetsaconfigPort;
        
        #line default
        #line hidden
        
        
        #line 908 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.TextBox txtNetsaconfigPort;
        
        #line default
        #line hidden
        
        
        #line 929 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnUpId2;
        
        #line default
        #line hidden
        
        
        #line 940 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnDownId2;
        
        #line default
        #line hidden
        
        
        #line 957 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblVCHDiscoveryConfig;
        
        #line default
        #line hidden
        
        
        #line 968 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblVCHDiscoveryPort;
        
        #line default
        #line hidden
        
        
        #line 983 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.TextBox txtVCHDiscoveryconfigPort;
        
        #line default
        #line hidden
        
        
        #line 1004 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnUpId3;
        
        #line default
        #line hidden
        
        
        #line 1015 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnDownId3;
        
        #line default
        #line hidden
        
        
        #line 1025 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Shapes.Rectangle vchMiscRadioIcon;
        
        #line default
        #line hidden
        
        
        #line 1040 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblControlHeadPortConfig;
        
        #line default
        #line hidden
        
        
        #line 1051 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblControlHeadPort;
        
        #line default
        #line hidden
        
        
        #line 1066 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.TextBox txtControlHeadPortconfigMinPort;
        
        #line default
        #line hidden
        
        
        #line 1087 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnUpId4;
        
        #line default
        #line hidden
        
        
        #line 1098 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnDownId4;
        
        #line default
        #line hidden
        
        
        #line 1111 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Label lblControlHeadTo;
        
        #line default
        #line hidden
        
        
        #line 1123 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.TextBox txtControlHeadPortconfigMaxPort;
        
        #line default
        #line hidden
        
        
        #line 1144 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnUpId5;
        
        #line default
        #line hidden
        
        
        #line 1155 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Controls.Button btnDownId5;
        
        #line default
        #line hidden
        
        
        #line 1165 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
        internal System.Windows.Shapes.Rectangle chMiscRadioIcon;
        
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
            System.Uri resourceLocater = new System.Uri("/RPM2;component/views/options/networkconfigurationview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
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
            this.ScanScroll = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 2:
            this.grdSignalingOptions = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.lblMDCOptions = ((System.Windows.Controls.Label)(target));
            return;
            case 4:
            this.grdSignalingOptionsProperties = ((System.Windows.Controls.Grid)(target));
            return;
            case 5:
            this.chkCCMPowerOn = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 6:
            this.rectCCMPowerOnMobile = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 7:
            this.OptionViewExpander0 = ((System.Windows.Controls.Expander)(target));
            return;
            case 8:
            this.lblLteEnabled = ((System.Windows.Controls.Label)(target));
            return;
            case 9:
            this.chkLteEnabled = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 10:
            this.lblLteAlwaysOn = ((System.Windows.Controls.Label)(target));
            return;
            case 11:
            this.chkLteAlwaysOn = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 12:
            this.rectInfoLteAlwaysOn = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 13:
            this.lblLteOperator = ((System.Windows.Controls.Label)(target));
            return;
            case 14:
            this.cmbLteOperator = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 15:
            this.lblSimSelect = ((System.Windows.Controls.Label)(target));
            return;
            case 16:
            this.cmbSimSelect = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 17:
            this.lblLteMaxPower = ((System.Windows.Controls.Label)(target));
            return;
            case 18:
            this.cmbLteMaxPower = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 19:
            this.RadioInfo1 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 20:
            this.rectInfoLTEMaxPower = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 21:
            this.APNExpander = ((System.Windows.Controls.Expander)(target));
            return;
            case 22:
            this.CreateAPNConfig = ((System.Windows.Controls.Button)(target));
            return;
            case 23:
            this.APNConfigGrid = ((RPM2_View.CustomControl.RPMDataGrid)(target));
            return;
            case 24:
            this.OptionViewExpander1 = ((System.Windows.Controls.Expander)(target));
            return;
            case 25:
            this.lblWifiMode = ((System.Windows.Controls.Label)(target));
            return;
            case 26:
            this.chkWifiMode = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 27:
            this.lblAdvancedWifi = ((System.Windows.Controls.Label)(target));
            return;
            case 28:
            this.chkAdvancedWifi = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 29:
            this.rectInfoAdvancedWifi = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 30:
            this.rectInfoAdvancedMobileWifi = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 31:
            this.AddWPA = ((System.Windows.Controls.Button)(target));
            return;
            case 32:
            this.WPAGrid = ((RPM2_View.CustomControl.RPMDataGrid)(target));
            return;
            case 33:
            this.OptionViewExpander2 = ((System.Windows.Controls.Expander)(target));
            return;
            case 34:
            this.grdServiceConfiguration = ((System.Windows.Controls.Grid)(target));
            return;
            case 35:
            this.lblNwDiscConf = ((System.Windows.Controls.Label)(target));
            return;
            case 36:
            this.lblServiceName = ((System.Windows.Controls.Label)(target));
            return;
            case 37:
            this.lblDiscoveryPort = ((System.Windows.Controls.Label)(target));
            return;
            case 38:
            this.txtServiceName = ((System.Windows.Controls.TextBox)(target));
            
            #line 696 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtServiceName.AddHandler(System.Windows.Input.CommandManager.PreviewExecutedEvent, new System.Windows.Input.ExecutedRoutedEventHandler(this.textBox_PreviewExecuted));
            
            #line default
            #line hidden
            
            #line 700 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtServiceName.LostFocus += new System.Windows.RoutedEventHandler(this.txtServiceName_LostFocus);
            
            #line default
            #line hidden
            
            #line 704 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtServiceName.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.txt_PreviewKeyDown);
            
            #line default
            #line hidden
            return;
            case 39:
            this.txtDiscoveryPort = ((System.Windows.Controls.TextBox)(target));
            
            #line 717 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtDiscoveryPort.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.txt_PreviewKeyDown);
            
            #line default
            #line hidden
            
            #line 719 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtDiscoveryPort.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.txtHangTime_PreviewTextInput);
            
            #line default
            #line hidden
            return;
            case 40:
            this.btnUpId = ((System.Windows.Controls.Button)(target));
            return;
            case 41:
            this.btnDownId = ((System.Windows.Controls.Button)(target));
            return;
            case 42:
            this.lblProtocolConfig = ((System.Windows.Controls.Label)(target));
            return;
            case 43:
            this.lblXgPort = ((System.Windows.Controls.Label)(target));
            return;
            case 44:
            this.txtXgPort = ((System.Windows.Controls.TextBox)(target));
            
            #line 809 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtXgPort.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.txt_PreviewKeyDown);
            
            #line default
            #line hidden
            
            #line 811 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtXgPort.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.txtHangTime_PreviewTextInput);
            
            #line default
            #line hidden
            return;
            case 45:
            this.btnUpId1 = ((System.Windows.Controls.Button)(target));
            return;
            case 46:
            this.btnDownId1 = ((System.Windows.Controls.Button)(target));
            return;
            case 47:
            this.lblDomainConfig = ((System.Windows.Controls.Label)(target));
            return;
            case 48:
            this.lblDomain = ((System.Windows.Controls.Label)(target));
            return;
            case 49:
            this.txtDomain = ((System.Windows.Controls.TextBox)(target));
            
            #line 863 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtDomain.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.txt_PreviewKeyDown);
            
            #line default
            #line hidden
            return;
            case 50:
            this.lblNetSaConfig = ((System.Windows.Controls.Label)(target));
            return;
            case 51:
            this.lblNetsaconfigPort = ((System.Windows.Controls.Label)(target));
            return;
            case 52:
            this.txtNetsaconfigPort = ((System.Windows.Controls.TextBox)(target));
            
            #line 911 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtNetsaconfigPort.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.txt_PreviewKeyDown);
            
            #line default
            #line hidden
            
            #line 913 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtNetsaconfigPort.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.txtHangTime_PreviewTextInput);
            
            #line default
            #line hidden
            return;
            case 53:
            this.btnUpId2 = ((System.Windows.Controls.Button)(target));
            return;
            case 54:
            this.btnDownId2 = ((System.Windows.Controls.Button)(target));
            return;
            case 55:
            this.lblVCHDiscoveryConfig = ((System.Windows.Controls.Label)(target));
            return;
            case 56:
            this.lblVCHDiscoveryPort = ((System.Windows.Controls.Label)(target));
            return;
            case 57:
            this.txtVCHDiscoveryconfigPort = ((System.Windows.Controls.TextBox)(target));
            
            #line 986 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtVCHDiscoveryconfigPort.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.txt_PreviewKeyDown);
            
            #line default
            #line hidden
            
            #line 988 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtVCHDiscoveryconfigPort.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.txtHangTime_PreviewTextInput);
            
            #line default
            #line hidden
            return;
            case 58:
            this.btnUpId3 = ((System.Windows.Controls.Button)(target));
            return;
            case 59:
            this.btnDownId3 = ((System.Windows.Controls.Button)(target));
            return;
            case 60:
            this.vchMiscRadioIcon = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 61:
            this.lblControlHeadPortConfig = ((System.Windows.Controls.Label)(target));
            return;
            case 62:
            this.lblControlHeadPort = ((System.Windows.Controls.Label)(target));
            return;
            case 63:
            this.txtControlHeadPortconfigMinPort = ((System.Windows.Controls.TextBox)(target));
            
            #line 1068 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtControlHeadPortconfigMinPort.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.txt_PreviewKeyDown);
            
            #line default
            #line hidden
            
            #line 1071 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtControlHeadPortconfigMinPort.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.txtHangTime_PreviewTextInput);
            
            #line default
            #line hidden
            return;
            case 64:
            this.btnUpId4 = ((System.Windows.Controls.Button)(target));
            return;
            case 65:
            this.btnDownId4 = ((System.Windows.Controls.Button)(target));
            return;
            case 66:
            this.lblControlHeadTo = ((System.Windows.Controls.Label)(target));
            return;
            case 67:
            this.txtControlHeadPortconfigMaxPort = ((System.Windows.Controls.TextBox)(target));
            
            #line 1126 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtControlHeadPortconfigMaxPort.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.txt_PreviewKeyDown);
            
            #line default
            #line hidden
            
            #line 1129 "..\..\..\..\..\..\View\Views\Options\NetworkConfigurationView.xaml"
            this.txtControlHeadPortconfigMaxPort.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.txtHangTime_PreviewTextInput);
            
            #line default
            #line hidden
            return;
            case 68:
            this.btnUpId5 = ((System.Windows.Controls.Button)(target));
            return;
            case 69:
            this.btnDownId5 = ((System.Windows.Controls.Button)(target));
            return;
            case 70:
            this.chMiscRadioIcon = ((System.Windows.Shapes.Rectangle)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
