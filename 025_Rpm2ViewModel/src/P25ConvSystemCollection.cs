/*
 * Keeps this system's selections in line with the collections they come from. Change handlers
 * clear P25ConvSet or ICallSet once the item leaves the base sets, and a network handler re-binds
 * P25Wan by name or clears it. Two helpers fetch the current personality's network and
 * data-configuration lists for the bound collection properties and fall back to new empty
 * collections.
 */
using RPM2_Model;
using RPM2_Utilities;
using static RPM2_Utilities.Translator;
using System;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    partial class P25ConvSystem
    {
        #region Private Methods
        /// <summary>
        /// Runs on any change to the base P25 conventional sets. Clearing through the P25ConvSet
        /// setter also releases the removed set's frequencies and reference count.
        /// </summary>
        private void SetsCollection_Changed(object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (!_baseSetsViewModel.P25ConvSets.Contains(_p25ConvSet))
            {
                P25ConvSet = null;
            }
        }

        /// <summary>
        /// Same rule for individual call sets; the ICallSet setter with null clears only the
        /// view-model field.
        /// </summary>
        private void IcallSetsCollection_Changed(object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (!_baseSetsViewModel.IndividualCallSets.Contains(_iCallSet))
            {
                ICallSet = null;
            }
        }

        /// <summary>
        /// Re-binds the chosen network to the entry with the same name, compared
        /// case-insensitively, in the current personality's list. _validationFlag is raised for
        /// that assignment so the setter notifies through NotifyOfPropertyChange. If no name
        /// matches, or the instance is not in the list, P25Wan is cleared.
        /// Handle(P25NetworkViewModel) calls this with null arguments.
        /// </summary>
        private void P25NetworksCollection_Changed(object Sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            bool isP25WanExists = false;
            if (PersonalityDistributor._currentPersViewModel.p25Networks.P25Networks != null && _p25Wan != null)
            {
                foreach (P25NetworkViewModel p25 in PersonalityDistributor._currentPersViewModel.p25Networks.P25Networks)
                {
                    if (_p25Wan.Name.ToUpper() == p25.Name.ToUpper())
                    {
                        _validationFlag = true;
                        P25Wan = p25;
                        _validationFlag = false;
                        isP25WanExists = true;
                        break;
                    }
                }
            }
            if (!PersonalityDistributor._currentPersViewModel.p25Networks.P25Networks.Contains(_p25Wan) || isP25WanExists == false)
            {
                P25Wan = null;
            }
        }

        /// <summary>
        /// Shares the personality's live network collection when available; otherwise each call
        /// creates a new empty collection.
        /// </summary>
        private void GetP25Collection()
        {
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                P25NetworksViewModel p25Not = PersonalityDistributor._currentPersViewModel.p25Networks;
                if (p25Not != null)
                {
                    _p25WanList = p25Not.P25Networks;
                }
                else
                {
                    _p25WanList = new ObservableCollection<P25NetworkViewModel>();
                }
            }
            else
            {
                _p25WanList = new ObservableCollection<P25NetworkViewModel>();
            }
        }

        /// <summary>
        /// Same pattern for data configurations: the live collection when present, otherwise a new
        /// empty one on each call.
        /// </summary>
        private void GetEDataConfigurationsCollection()
        {
            if (PersonalityDistributor._currentPersViewModel != null)
            {
                EDataConfigurationsViewModel eDataOpt = PersonalityDistributor._currentPersViewModel.eDataConfigOpts;
                if (eDataOpt != null)
                {
                    _eDataConfigurationsCollection = eDataOpt.EDataConfigs;
                }
                else
                {
                    _eDataConfigurationsCollection = new ObservableCollection<object>();
                }
            }
            else
            {
                _eDataConfigurationsCollection = new ObservableCollection<object>();
            }
        }
        #endregion

    }
}
