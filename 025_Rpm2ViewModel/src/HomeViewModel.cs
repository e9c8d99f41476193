/*
 * Backs the home screen. Three parameterless commands raise the AddPersonality, AddUserProfile and
 * AddVAC events for subscribers to act on. A static ConnectionManager notification about a loaded
 * code file is relayed as CodeAdded. Each command and the relay catch any exception thrown by a
 * subscriber, log it under the home screen type and show its message, so nothing escapes to the
 * caller. CodeList is rebuilt from ConnectionManager's current session paths every time it is
 * read.
 */
using System;
using System.Collections.ObjectModel;
using Caliburn.Micro;
using System.ComponentModel.Composition;
using RPM2_Utilities;
using System.Windows;
using static RPM2_Utilities.Translator;
using RPM2_Model;
using RPM2_RadioOperations;
namespace RPM2_ViewModel
{
    [Export(typeof(HomeViewModel))]
    public class HomeViewModel : Screen
    {
        #region :Common Objects:

        // Object of EventAggregator.
        private readonly IRPMEventAggregator _eventAggregator;

        #endregion
        /// <summary>
        /// Subscribing to the static ConnectionManager.LoadCodeSucessfull event lets that static
        /// event hold a reference to this instance, so CodeFileadded runs for every later load
        /// notification.
        /// </summary>
        public HomeViewModel(IRPMEventAggregator eventAggregator)
        {
            DisplayName = Translate.Translate("Home").ToString();
            _eventAggregator = eventAggregator;
            _codeList = new ObservableCollection<string>();
            ConnectionManager.LoadCodeSucessfull += CodeFileadded;
        }

        /// <summary>
        /// Raises AddPersonality with a null sender and null event args. A handler's exception is
        /// logged and shown in a message box, so the command never throws to its caller.
        /// </summary>
        public void CreateNewPeronality()
        {
            try
            {
                raise_AddPersonality(null, null);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.HOME_SCREEN, "HomeViewModel", "AddPersonality(nullptr, nullptr)", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.HOME_SCREEN, "HomeViewModel", "AddPersonality(nullptr, nullptr)");
                RPMMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as CreateNewPeronality, applied to the AddUserProfile event.
        /// </summary>
        public void CreateNewUserProfile()
        {
            try
            {
                raise_AddUserProfile(null, null);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.HOME_SCREEN, "HomeViewModel", "AddUserProfile(nullptr, nullptr)", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.HOME_SCREEN, "HomeViewModel", "AddUserProfile(nullptr, nullptr)");
                RPMMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as CreateNewPeronality, applied to the AddVAC event.
        /// </summary>
        public void CreateNewVAC()
        {
            try
            {

                raise_AddVAC(null, null);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.HOME_SCREEN, "HomeViewModel", "AddVAC(nullptr, nullptr)", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.HOME_SCREEN, "HomeViewModel", "AddVAC(nullptr, nullptr)");
                RPMMessageBox.Show(ex.Message);
            }
        }

        public event EventHandler AddPersonality;
        protected void raise_AddPersonality(object value0, EventArgs value1)
        {
            // The delegate is copied into a local before the null check, so a handler removed on
            // another thread between the check and the call cannot cause a NullReferenceException.
            // With no subscribers the call does nothing.
            EventHandler handler = this.AddPersonality;
            if (handler != null)
            {
                handler(value0, value1);
            }
            return;
        }

        public event EventHandler AddUserProfile;
        protected void raise_AddUserProfile(object value0, EventArgs value1)
        {
            EventHandler handler = this.AddUserProfile;
            if (handler != null)
            {
                handler(value0, value1);
            }
            return;
        }

        public event EventHandler AddVAC;
        protected void raise_AddVAC(object value0, EventArgs value1)
        {
            EventHandler handler = this.AddVAC;
            if (handler != null)
            {
                handler(value0, value1);
            }
            return;
        }

        public event EventHandler CodeAdded;
        protected void raise_CodeAdded(object value0, EventArgs value1)
        {
            EventHandler handler = this.CodeAdded;
            if (handler != null)
            {
                handler(value0, value1);
            }
            return;
        }

        public ObservableCollection<string> CodeList
        {
            get
            {
                // The same collection instance is cleared and refilled from
                // ConnectionManager.CurrrentSessionLoadCodePath on every read, so bindings see the
                // current paths. When that source is null the list comes back empty.
                _codeList.Clear();
                if (ConnectionManager.CurrrentSessionLoadCodePath != null)
                {
                    foreach (string path in ConnectionManager.CurrrentSessionLoadCodePath)
                    {
                        _codeList.Add(path);
                    }
                }
                return _codeList;
            }
            set
            {
                // Assigning raises the change notification, but the next get clears and refills
                // whatever collection was assigned.
                _codeList = value;
                NotifyOfPropertyChange("CodeList");
            }
        }

        /// <summary>
        /// Handler for ConnectionManager.LoadCodeSucessfull. The radioType argument is not used;
        /// only the sender is forwarded to CodeAdded, with null event args.
        /// </summary>
        public void CodeFileadded(object sender, object radioType)
        {
            try
            {
                raise_CodeAdded(sender, null);
            }
            catch (Exception ex)
            {
                Logger.Error(Logger.ScreenType.HOME_SCREEN, "HomeViewModel", "CodeAdded(sender, nullptr)", "throw Exception");
                Logger.TraceExitMethod(Logger.ScreenType.HOME_SCREEN, "HomeViewModel", "CodeAdded(sender, nullptr)");
                RPMMessageBox.Show(ex.Message);
            }
        }

        ObservableCollection<string> _codeList;
    }
}
