/*
 * Exposes the current personality's systems collection as a validated field and keeps a "no
 * systems" error in step with it. The constructor caches one handler delegate so that the same
 * instance is always added and removed. SubscribeEvents attaches the handler and validates once.
 * After that, every change to the collection runs ValidateSystem again: it clears the error, sets
 * it again if the list is empty, and re-attaches the handler.
 */
using RPM2_Utilities;
using System;
using System.Collections.ObjectModel;

namespace RPM2_Model
{
    public class SystemsListModel : DataElementModel
    {
        #region constructor
        public SystemsListModel()
        {
            ElementName = "Personality";
            // Cached once so that SubscribeEvents, UnSubscribeEvents and ValidateSystem all add or
            // remove the same delegate.
            this.eventHandler = this.SubscribedEvents_CollectionChanged;
        }
        #endregion

        [Field(FieldName = "Systems",
            SupportedRadios = ErrorHandlingForRadios.ShowErrorForAll)]
        public ObservableCollection<DataElementModel> SystemsList
        {
            get
            {
                return CurrentPersonalityModel.SystemsList;
            }
        }

        #region properties

        private System.Collections.Specialized.NotifyCollectionChangedEventHandler eventHandler;

        #endregion
        #region method

        public void SubscribeEvents()
        {
            this.CurrentPersonalityModel.SystemsList.CollectionChanged += this.eventHandler;
            this.ValidateSystem();
        }

        public void UnSubscribeEvents()
        {
            this.CurrentPersonalityModel.SystemsList.CollectionChanged -= this.eventHandler;
        }

        public void ValidateSystem()
        {
            this.RemoveError("SystemsList");
            this.CurrentPersonalityModel.GetSystems<EDACSSystemModel>();
            this.CurrentPersonalityModel.GetSystems<EDACSIPSystemModel>();
            // An empty list gets a translated error on the SystemsList field, tied to the
            // SystemViewCombo1 control.
            if (this.CurrentPersonalityModel.SystemsList.Count.Equals(0))
            {
                this.SetDataError("SystemsList", Translator.Translate.Translate("NoSys").ToString(), "SystemViewCombo1");
            }
            // Removing before adding means each validation pass ends with this handler attached,
            // and it doesn't attach another copy every time the collection changes.
            this.CurrentPersonalityModel.SystemsList.CollectionChanged -= eventHandler;
            this.CurrentPersonalityModel.SystemsList.CollectionChanged += eventHandler;
        }

        void SubscribedEvents_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.ValidateSystem();
        }
        #endregion
    }
}
