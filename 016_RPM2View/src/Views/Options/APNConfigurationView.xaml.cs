namespace RPM2_View.Views.Options
{
    using Infragistics.Documents.Excel;
    using Infragistics.Documents.Report;
    using Infragistics.Documents.Report.Report;
    using Infragistics.Windows.DataPresenter.ExcelExporter;
    using RPM2_Utilities;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
   
    /// <summary>
    /// Interaction logic for APNConfigurationView.xaml
    /// </summary>
    public partial class APNConfigurationView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="APNConfigurationView" /> class.
        /// </summary>
        public APNConfigurationView()
        {
            // The grid's named parts exist only after InitializeComponent, so hiding the first
            // field must come after it.
            InitializeComponent();
           // Index 0 assumes the field collection already holds at least one field here; an empty
           // collection would throw from the constructor.
           this.APNConfigGrid.FieldCollection[0].Visibility = Visibility.Collapsed;
        }
    }
}
