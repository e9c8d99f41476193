/*
 * Code-behind for a window that, once loaded, makes every field in the first field layout of
 * grdConnectionList read-only, so its rows can be viewed but not edited. CloseClick closes the
 * window, and the Closing handler always lets the close go ahead.
 */
using Infragistics.Windows.DataPresenter.Events;
using RPM2_View.Helper;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace RPM2_View.Views.Personality
{
    /// <summary>
    /// Interaction logic for FrequencyErrorView.xaml
    /// </summary>
    public partial class FrequencyErrorView : RPMCustomWindow {
        public FrequencyErrorView() {
            try {
                InitializeComponent();
                Loaded += FrequencyErrorView_Loaded;               
            }
            catch (Exception ex) {
                throw;

            }
        }
        /// <summary>
        /// Fields are locked on Loaded rather than in the constructor, after the window has been
        /// built and laid out.
        /// </summary>
        private void FrequencyErrorView_Loaded(object sender, RoutedEventArgs e) {
            try {
                // Only FieldLayouts[0] is changed. If the grid has no layout yet, indexing throws,
                // and the empty catch below lets loading carry on with the fields still editable.
                for (int i = 0; i < grdConnectionList.FieldLayouts[0].Fields.Count; i++) {
                    grdConnectionList.FieldLayouts[0].Fields[i].Settings.AllowEdit = false;
                }
            }
            catch (Exception ex) {
            }

        }
        public void CloseClick(object sender, RoutedEventArgs e) {
            try {
                this.Close();
            }
            catch (Exception ex) {
                throw;
            }
        }
        private void RPMCustomWindow_Closing(object sender, CancelEventArgs e) {
            e.Cancel = false;
        }
    }
}
