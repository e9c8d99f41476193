/*
 * Holds state for a MEF-exported save dialog screen: a translated title and label, a lazily
 * created list of item strings, a cancel-visibility flag that starts true, and a MessageBoxResult.
 * Each setter raises a change notification so bound views refresh.
 */
using Caliburn.Micro;
using static RPM2_Utilities.Translator;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;

namespace RPM2_ViewModel
{
    [Export(typeof(SaveWindowViewModel))]
    public class SaveWindowViewModel : Screen
    {
        private MessageBoxResult result;
        private ObservableCollection<string> saveList;
        private bool cancelVisibility;
        public string _saveLabel;
        public SaveWindowViewModel()
        {
            DisplayName = Translate.Translate("Saveper").ToString();
            // Assigned through the property, not the field, so the change notification is raised.
            CancelVisibility = true;
            SaveLabelContent = Translate.Translate("SaveListItems").ToString();
        }

        public MessageBoxResult Result
        {
            get { return result; }
            set
            {
                result = value;
                // Property names are passed as string literals, so renaming a property means
                // updating these too.
                NotifyOfPropertyChange("Result");
            }
        }

        public string SaveLabelContent
        {
            get { return _saveLabel; }
            set
            {
                _saveLabel = value;
                NotifyOfPropertyChange("SaveLabelContent");
            }
        }

        /// <summary>
        /// Created on first read and then reused; with no setter, the instance is never replaced.
        /// </summary>
        public ObservableCollection<string> SaveDataList
        {
            get
            {
                if (saveList == null)
                {
                    saveList = new ObservableCollection<string>();
                }
                return saveList;
            }
        }
        public bool CancelVisibility
        {
            get { return cancelVisibility; }
            set
            {
                cancelVisibility = value;
                NotifyOfPropertyChange("CancelVisibility");
            }
        }
    }

}
