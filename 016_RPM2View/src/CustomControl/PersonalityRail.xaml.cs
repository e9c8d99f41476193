using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup; 

namespace RPM2_View.CustomControl
{
    /// <summary>
    /// Interaction logic for PersonalityRail.xaml
    /// </summary>
    public partial class PersonalityRail: UserControl
    {     
        /// delegate to invoke the event to be carried out when the item is clicked in the list view
        public delegate int PersonalityRailClick(string itemName, object obj2);

        public PersonalityRail()
        {
            this.InitializeComponent();
        }

        #region EVENT HANDLERS
               
        // Handlers for the toggle buttons - checking one unchecks the others
        private void Zone_Checked(object sender, RoutedEventArgs e)
        {
            Systems.IsChecked = false;
            Set.IsChecked = false;
            Option.IsChecked = false;
        }

        private void Systems_Checked(object sender, RoutedEventArgs e)
        {
            Zone.IsChecked = false;
            Set.IsChecked = false;
            Option.IsChecked = false;
        }

        private void Set_Checked(object sender, RoutedEventArgs e)
        {
            Zone.IsChecked = false;
            Systems.IsChecked = false;
            Option.IsChecked = false;
        }

        private void Option_Checked(object sender, RoutedEventArgs e)
        {
            Zone.IsChecked = false;
            Systems.IsChecked = false;
            Set.IsChecked = false;
        }
        #endregion
    }
}
