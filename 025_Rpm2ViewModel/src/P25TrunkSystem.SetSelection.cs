/*
 * Manages what a P25 trunk system points to: its trunk, fallback trunk, group, phone call,
 * individual call and iden sets, and its linked conventional priority, BeOn and WAN entries. Most
 * sets have four properties: a view-model selection, a model-backed Data property, a Name string
 * and a Scope flag. Setters write the chosen model into CurrentP25TrunkSystemModel and then raise
 * change notices for the Name and Scope properties that depend on it, so bindings read fresh
 * values. Selections that are not of the expected view-model type are first registered through
 * BaseSetsViewModel.AddGlobalSet, and the returned object is stored instead. Name setters are used
 * during import to find a model by its name; the collection getters rebuild their lists on every
 * read.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using RPM2_Model;
using Caliburn.Micro;
using System.ComponentModel;
using RPM2_Utilities;
using System.Windows;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    public partial class P25TrunkSystem : TrunkSystem,
        IHandle<ConvSystem>,
        IHandle<P25ConvSystem>,
        IHandle<TrunkSetViewModel>,
        IHandle<P25GroupSet>,
        IHandle<IdenSetViewModel>,
        IHandle<IndividualCallSet>,
        IHandle<PhoneCallSet>,
        IHandle<P25NetworkViewModel>,
        IHandle<AddedRadioBandSplitDefinitionsViewModel>,
        IHandle<VACFileChangeMode>,
        IHandle<P25NetworksEventAggregator>,
        IHandle<P25SystemAndWanChangedEventAggregator>,
        IHandle<EDataConfiguration>,
        IHandle<EDataConfigurationsViewModel>,
        IHandle<PreferredSysTableEvent>,
        IHandle<P25TrunkSystem> ,
        IHandle<SystemScanOptPriorityScan>,
        IHandle<P25TrunkCustomConvCheckEA>
    {
        #region Properties

        /// <summary>
        /// The getter reads the Name of the model held in P25ConventionalFallbackTrunkSetData and
        /// returns an empty string when none is set. The setter only resolves a name back into that
        /// model.
        /// </summary>
        [DefaultValue("")]
        public string P25ConventionalFallbackTrunkSetName
        {
            get
            {
                return (P25ConventionalFallbackTrunkSetData != null) ? ((TrunkSetModel)P25ConventionalFallbackTrunkSetData).Name : "";
            }
            set
            {
                // Outside an import this setter does nothing, so binding a new name here at run
                // time has no effect.
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Takes the first trunk set whose name matches exactly. If no set matches,
                        // the current selection is left unchanged rather than cleared.
                        foreach (TrunkSetModel item in CurrentPersonalityModel.GetSets<TrunkSetModel>())
                        {
                            if (item.Name == value)
                            {
                                P25ConventionalFallbackTrunkSetData = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A null or empty name clears the fallback trunk set on the model.
                        P25ConventionalFallbackTrunkSetData = null;
                    }
                }
            }
        }
        /// <summary>
        /// TrunkSetData returns CurrentP25TrunkSystemModel.TrunkSet, so this reads Scope only after
        /// that same model is known to be non-null.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool TrunkSetScope
        {
            get
            {
                return ((TrunkSetData != null) ? CurrentP25TrunkSystemModel.TrunkSet.Scope : false);
            }
        }
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool P25TrunkSetScope
        {
            get
            {
                // Reads Scope from the view-model property P25ConventionalFallbackTrunkSet rather
                // than from the model, so it relies on that property holding a TrunkSetViewModel.
                return ((P25ConventionalFallbackTrunkSet != null) ? ((TrunkSetViewModel)P25ConventionalFallbackTrunkSet).Scope : false);
            }
        }

        /// <summary>
        /// View-model selection for the main trunk set. The setter also keeps the unique frequency
        /// collection and the model's TrunkSet in step with the selection.
        /// </summary>
        public object TrunkSet
        {
            get
            {
                if (_trunkSet != null)
                {
                    return _trunkSet;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (value != null)
                {
                    // The check is on the exact type. Any other type, including a type derived
                    // from TrunkSetViewModel, goes through AddGlobalSet and is replaced by what it
                    // returns. That value must be a BaseSetViewModel for the cast to succeed.
                    if (value.GetType() != typeof(TrunkSetViewModel))
                    {
                        value = BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                }
 
                // The old value must be captured before the field is overwritten, so that its
                // frequencies can be removed below.
                object preSetObj = _trunkSet;   
                _trunkSet = value;

                // A null value clears only the field. The model keeps the trunk set it had before.
                if (value != null)
                    CurrentP25TrunkSystemModel.TrunkSet = (value as TrunkSetViewModel).CurrentTrunkSetModel;
                // This is a reference comparison. Assigning the same object again skips the remove
                // and add, so its frequency entries are not removed and then added back.
                if (preSetObj != value)
                {
                    RemoveSetInfoFromUniqueFreqColl(preSetObj,SetType.TRUNK);
                    AddSetInfoToUniqueFreqColl(value,SetType.TRUNK);                 
                }

                NotifyOfPropertyChange("TrunkSetName");
                NotifyOfPropertyChange("TrunkSetScope");

                // _validationFlag decides whether the notice goes through Caliburn's
                // NotifyOfPropertyChange or through RaisePropertyChanged. The same pattern is used
                // by the other view-model selection setters below.
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("TrunkSet");
                }
                else
                {
                    RaisePropertyChanged("TrunkSet");
                }

                // Assigning the property to itself runs its setter again, so a priority-scan
                // system that shows a data error is processed again after the trunk set changes.
                if(SelectedScanPrioritySystem != null && SelectedScanPrioritySystem.HasDataError())
                {
                    SelectedScanPrioritySystem = SelectedScanPrioritySystem;
                }
            }
        }

        /// <summary>
        /// Model-level access to the main trunk set. The getter returns the model object, not the
        /// view model held by TrunkSet.
        /// </summary>
        public object TrunkSetData
        {
            get
            {                
                return CurrentP25TrunkSystemModel.TrunkSet;
            }
            set
            {
                // This local shadows the _trunkSet field, and the field is never written here.
                // After this setter runs, TrunkSet can still return the previous view model while
                // the model holds the new set.
                TrunkSetModel _trunkSet = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        _trunkSet = (TrunkSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        _trunkSet = (TrunkSetModel)value;
                    }                       
                }
                CurrentP25TrunkSystemModel.TrunkSet = _trunkSet;
                NotifyOfPropertyChange("TrunkSetName");
                NotifyOfPropertyChange("TrunkSetScope");
                // FireRaisePropertyChange chooses the notification route for the TrunkSet notice
                // only. The Name and Scope notices always go through NotifyOfPropertyChange.
                if (!FireRaisePropertyChange)
                    NotifyOfPropertyChange("TrunkSet");
                else
                    RaisePropertyChanged("TrunkSet");
                // FailsoftChannelDataList is notified as well, so any binding on it reads again
                // after the trunk set changes.
                NotifyOfPropertyChange("FailsoftChannelDataList");
                
            }             
        }


        /// <summary>
        /// Works the same way as TrunkSetData, but for the fallback trunk set. It does not touch
        /// the unique frequency collection or FailsoftChannelDataList.
        /// </summary>
        public object P25ConventionalFallbackTrunkSetData
        {
            get
            {                
                return CurrentP25TrunkSystemModel.P25ConventionalFallbackTrunkSet;
            }
            set
            {
                TrunkSetModel _trunkSet = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        _trunkSet = (TrunkSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        _trunkSet = (TrunkSetModel)value;
                    }                    
                }
                CurrentP25TrunkSystemModel.P25ConventionalFallbackTrunkSet = _trunkSet;
                NotifyOfPropertyChange("P25ConventionalFallbackTrunkSetName");
                NotifyOfPropertyChange("P25TrunkSetScope");
                if (!FireRaisePropertyChange)
                    NotifyOfPropertyChange("P25ConventionalFallbackTrunkSet");
                else
                    RaisePropertyChanged("P25ConventionalFallbackTrunkSet");

            }
            
        }

        /// <summary>
        /// Every read refreshes _GroupSetCollection through GetGroupSetCollection. The setter
        /// throws the value away, so the property can be serialized and bound but cannot be
        /// replaced.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public ObservableCollection<P25GroupSet> GroupSetCollection
        {
            get
            {
                GetGroupSetCollection();
                return _GroupSetCollection;
            }
            set
            {
                ;
            }
        }

        /// <summary>
        /// During import, finds a P25 group set by exact name and writes it through GroupSetData. A
        /// null or empty name clears the group set; an unmatched name leaves it as is. Outside
        /// import the setter does nothing.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public string GroupSetName
        {
            get
            {
                return (GroupSetData != null) ? ((P25GroupSetModel)GroupSetData).Name : "";
            }
            set
            {
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        foreach (P25GroupSetModel item in CurrentPersonalityModel.GetSets<P25GroupSetModel>())
                        {
                            if (item.Name == value)
                            {
                                GroupSetData = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        GroupSetData = null;
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool GroupSetScope
        {
            get
            {
                // Casts the stored model to P25GroupSetModel. The property is false while no group
                // set is chosen.
                return ((GroupSetData != null) ? ((P25GroupSetModel)GroupSetData).Scope : false);
            }
        }

        /// <summary>
        /// View-model selection for the group set. Unlike TrunkSet, the value is stored without
        /// going through AddGlobalSet, so it must already be a P25GroupSet.
        /// </summary>
        public P25GroupSet GroupSet
        {
            get
            {
                P25GroupSet _p25GroupSet = this._p25GroupSet;

                if (_p25GroupSet != null)
                {
                    return _p25GroupSet;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Null is accepted and clears the field, but the model's GroupSet keeps its
                // previous value because it is only written when the value is not null.
                _p25GroupSet = (P25GroupSet)value;                

                if (value != null)
                    CurrentP25TrunkSystemModel.GroupSet = ((P25GroupSet)value).CurrentP25GroupSetModel;
                NotifyOfPropertyChange("GroupSetName");
                NotifyOfPropertyChange("GroupSetScope");
                // The notice names GroupSetObj, whose getter returns this same field. No notice is
                // raised under the name GroupSet.
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("GroupSetObj");
                }
                else
                {
                    RaisePropertyChanged("GroupSetObj");
                }

                if (SelectedScanPrioritySystem != null && SelectedScanPrioritySystem.HasDataError())
                {
                    SelectedScanPrioritySystem = SelectedScanPrioritySystem;
                }
            }
        }

        /// <summary>
        /// The getter returns the same _p25GroupSet field as GroupSet. The setter writes only the
        /// model, so reads of GroupSetObj keep returning the earlier view model until GroupSet is
        /// assigned.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public object GroupSetObj
        {
            get
            {
                P25GroupSet _p25GroupSet = this._p25GroupSet;

                if (_p25GroupSet != null)
                {
                    return _p25GroupSet;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                P25GroupSetModel _p25GroupSet = null;
                if (value != null)
                {
                    // A P25GroupSet supplies its own model, any other BaseSetViewModel is
                    // registered through AddGlobalSet, and anything else is taken as a
                    // P25GroupSetModel. No change notification is raised here.
                    if (value is P25GroupSet)
                    {
                        _p25GroupSet = ((P25GroupSet)value).CurrentP25GroupSetModel;
                    }
                    else if (value is BaseSetViewModel)
                    {
                        _p25GroupSet = (P25GroupSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        _p25GroupSet = (P25GroupSetModel)value;
                    }
                }
                CurrentP25TrunkSystemModel.GroupSet = _p25GroupSet;
            }
        }

        /// <summary>
        /// Like GroupSetCollection, the getter rebuilds the list through GetPhoneCallSetCollection
        /// on each read and the setter ignores its value.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public ObservableCollection<Object> PhoneCallSetCollection
        {
            get
            {
                GetPhoneCallSetCollection();
                return _PhoneCallSetCollection;
            }
            set
            {
                ;
            }
        }

        /// <summary>
        /// During import, resolves a phone call set by exact name into PCallSetData. A null or
        /// empty name clears it; an unmatched name leaves the selection unchanged.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public string PhoneCallSetName
        {
            get
            {
                return (PCallSetData != null) ? ((PhoneCallSetModel)PCallSetData).Name : "";
            }
            set
            {
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        foreach (PhoneCallSetModel item in CurrentPersonalityModel.GetSets<PhoneCallSetModel>())
                        {
                            if (item.Name == value)
                            {
                                PCallSetData = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        PCallSetData = null;
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool PhoneCallSetScope
        {
            get
            {
                // Reads the model's PCallSet directly. The other Scope properties go through their
                // Data property instead.
                return (CurrentP25TrunkSystemModel.PCallSet != null) ? CurrentP25TrunkSystemModel.PCallSet.Scope : false;
            }
        }

        /// <summary>
        /// View-model selection for the phone call set. Anything that is not exactly a PhoneCallSet
        /// is registered through AddGlobalSet first.
        /// </summary>
        public object PCallSet
        {
            get
            {
                if (_pCallSet != null)
                {
                    return _pCallSet;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (value != null)
                {
                    // For the cast to work, the value must be a BaseSetViewModel, and AddGlobalSet
                    // must return a PhoneCallSet because the result is read through an as-cast.
                    if (value.GetType() != typeof(PhoneCallSet))
                    {
                        value = BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                }
                _pCallSet = value;

                if (value != null)
                    CurrentP25TrunkSystemModel.PCallSet = (value as PhoneCallSet).CurrentPCallSetModel;
                
                // These three notices always go through RaisePropertyChanged. The _validationFlag
                // switch used by the other selection setters is not used here.
                RaisePropertyChanged("PhoneCallSetName");
                RaisePropertyChanged("PhoneCallSetScope");
                RaisePropertyChanged("PCallSet");
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public ObservableCollection<Object> IndividualCallSetCollection
        {
            get
            {
                GetIndividualCallSetCollection();
                return _IndividualCallSetCollection;
            }
            set
            {
                ;
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public string IndividualCallSetName
        {
            get
            {
                return (ICallSetData != null) ? ((IndividualCallSetModel)ICallSetData).Name : "";
            }
            set
            {
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        foreach (IndividualCallSetModel item in CurrentPersonalityModel.GetSets<IndividualCallSetModel>())
                        {
                            if (item.Name == value)
                            {
                                ICallSetData = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        ICallSetData = null;
                    }
                }
            }
        }

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool IndividualCallSetScope
        {
            get
            {
                return ((ICallSetData != null) ? ((IndividualCallSetModel)ICallSetData).Scope : false);                
            }
        }

        /// <summary>
        /// View-model selection for the individual call set. No AddGlobalSet step is done, so a
        /// non-null value must already be an IndividualCallSet, because the result of the as-cast
        /// is dereferenced.
        /// </summary>
        public object ICallSet
        {
            get
            {
                if (_iCallSet != null)
                {
                    return _iCallSet;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // The field is assigned before the model, and a null value clears only the field,
                // not the model's ICallSet.
                _iCallSet = value;
                if (value != null)
                    CurrentP25TrunkSystemModel.ICallSet = (value as IndividualCallSet).CurrentICallSetModel;

                NotifyOfPropertyChange("IndividualCallSetName");
                NotifyOfPropertyChange("IndividualCallSetScope");
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("ICallSet");
                }
                else
                {
                    RaisePropertyChanged("ICallSet");
                }

                // BeOn validation runs after every assignment, including null, because the
                // individual call set takes part in it.
                ValidateBeonsys(false);
            }
        }

        /// <summary>
        /// The getter repopulates through GetIdenSetCollection on each read, and the setter ignores
        /// its value.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public ObservableCollection<Object> IdenSetCollection
        {
            get
            {
                GetIdenSetCollection();
                return _IdenSetCollection;
            }
            set
            {
                ;
            }
        }

        /// <summary>
        /// During import, matches a default channel iden set by exact name and assigns it through
        /// IdenSetData. An empty name clears it, and a name with no match changes nothing.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public string IdenSetName
        {
            get
            {
                return (IdenSetData != null) ? ((DefaultChannelIdenSetModel)IdenSetData).Name : "";
            }
            set
            {
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        foreach (DefaultChannelIdenSetModel item in CurrentPersonalityModel.GetSets<DefaultChannelIdenSetModel>())
                        {
                            if (item.Name == value)
                            {
                                IdenSetData = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        IdenSetData = null;
                    }
                }
            }
        }

        /// <summary>
        /// Model-level access to the iden set. A BaseSetViewModel is turned into its model through
        /// AddGlobalSet, any other non-null value is cast directly, and null clears the model's
        /// IdenSet.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public object IdenSetData
        {
            get
            {                
                return CurrentP25TrunkSystemModel.IdenSet;
            }
            set
            {
                DefaultChannelIdenSetModel _defaultChanIdensetModel = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        _defaultChanIdensetModel = (DefaultChannelIdenSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        _defaultChanIdensetModel = (DefaultChannelIdenSetModel)value;
                    }
                    
                }
                CurrentP25TrunkSystemModel.IdenSet = _defaultChanIdensetModel;
                // Only the IdenSetName notice follows FireRaisePropertyChange. IdenSetScope always
                // uses NotifyOfPropertyChange.
                if (!FireRaisePropertyChange)
                    NotifyOfPropertyChange("IdenSetName");
                else
                    RaisePropertyChanged("IdenSetName");
                NotifyOfPropertyChange("IdenSetScope");
            }            
        }


        /// <summary>
        /// Model-level access to the group set, resolved the same way as IdenSetData. This is the
        /// property that GroupSetName writes to during import.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public object GroupSetData
        {
            get
            {                
                return CurrentP25TrunkSystemModel.GroupSet;
            }
            set
            {
                P25GroupSetModel _p25GroupSet = null;
                if (value != null)
                {
                    if (value is BaseSetViewModel)
                    {
                        _p25GroupSet = (P25GroupSetModel)BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }
                    else
                    {
                        _p25GroupSet = (P25GroupSetModel)value;
                    }
                }
                CurrentP25TrunkSystemModel.GroupSet = _p25GroupSet;

                if (!FireRaisePropertyChange)
                    NotifyOfPropertyChange("GroupSetName");
                else
                    RaisePropertyChanged("GroupSetName");
                NotifyOfPropertyChange("GroupSetScope");
            }            
        }

     

        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool IdenSetScope
        {
            get
            {
                // IdenSetData returns the model's IdenSet, so this is false until an iden set is
                // chosen.
                return (IdenSetData != null) ? ((DefaultChannelIdenSetModel)IdenSetData).Scope : false;                
            }
        }

        /// <summary>
        /// The getter returns the DefaultChannelIdenSetModel on the model, not an IdenSetViewModel.
        /// The conditional returns the same value in both branches, so a null model value comes
        /// back as null.
        /// </summary>
        public object IDenSet
        {
            get
            {                
                return (CurrentP25TrunkSystemModel.IdenSet != null) ? CurrentP25TrunkSystemModel.IdenSet : null;  
            }
            set
            {
                if (value != null)
                {
                    // Any value that is not exactly an IdenSetViewModel is swapped for the result
                    // of AddGlobalSet, which is then read as an IdenSetViewModel to take its
                    // CurrentIdenSetModel.
                    if (value.GetType() != typeof(IdenSetViewModel))
                    {
                        value = BaseSetsViewModel.AddGlobalSet(CurrentPersonalityModel, (BaseSetViewModel)value);
                    }

                    // This block only runs for a non-null value, so assigning null leaves the
                    // model's IdenSet in place while still raising the notices below.
                    if (value != null)
                    CurrentP25TrunkSystemModel.IdenSet = (value as IdenSetViewModel).CurrentIdenSetModel;                

                }
                NotifyOfPropertyChange("IdenSetName");
                NotifyOfPropertyChange("IdenSetScope");
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("IDenSet");
                }
                else
                {
                    RaisePropertyChanged("IDenSet");
                }

                if (SelectedScanPrioritySystem != null && SelectedScanPrioritySystem.HasDataError())
                {
                    SelectedScanPrioritySystem = SelectedScanPrioritySystem;
                }
            }
        }

        /// <summary>
        /// Worked through: the result is true only when RoamingEnhancedCC is true and none of
        /// BandSpaceFivePointZero, BandSpaceSixPointFive and BandSpaceTwoPointFive is true. When
        /// BandSpaceTwoPointFive is true, ret is still false, so false &amp;&amp; anything stays
        /// false.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public bool ValidateBandHunt
        {
            get
            {
                bool ret = false;
                if (RoamingEnhancedCC == true && BandSpaceFivePointZero != true && BandSpaceSixPointFive != true)
                {
                    if (BandSpaceTwoPointFive == true)
                    {
                        ret = ret && !BandSpaceTwoPointFive;
                    }
                    else
                    ret = true;
                }

                return ret;
            }
        }     
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public string SelectedConvPrioritySystemName
        {
            get
            {
                // Gives the name of the resolved conventional system when one was found. Otherwise
                // it falls back to the raw name last assigned, so an unresolved name is still
                // shown and serialized.
                if (ConvSystemModelData != null)
                    return ConvSystemModelData.Name;
                else
                    return _selectedConvPrioritySystemName;
            }
            set
            {
                // The raw name is stored on the model and in the field before the lookup, so it is
                // kept even when no conventional system matches it.
                CurrentP25TrunkSystemModel.SelectedConvPrioritySystemName = value;              
                _selectedConvPrioritySystemName = value;
                // Both branches do the same lookup and clearing. Whether an import is in progress
                // does not change how the name is resolved.
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // The items from GetConventionalSystemCollection are cast to SystemModel
                        // one by one. The first one with an exact name match becomes
                        // ConvSystemModelData.
                        foreach (SystemModel item in GetConventionalSystemCollection())
                        {
                            if (item.Name == value)
                            {
                                ConvSystemModelData = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        ConvSystemModelData = null;
                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        foreach (SystemModel item in GetConventionalSystemCollection())
                        {
                            if (item.Name == value)
                            {
                                ConvSystemModelData = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        ConvSystemModelData = null;
                    }
                }
                NotifyOfPropertyChange("SelectedConvPrioritySystemName");
            }
        }


        /// <summary>
        /// Each read clears _ConvPrioritySystem and fills it again with the CONVENTIONAL and
        /// P25CONVSYS entries of the current personality's systems list. The same collection
        /// instance is returned each time.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public ObservableCollection<Object> ConvPrioritySystem
        {
            get
            {
                // The source list is reached through the static
                // PersonalityDistributor._currentPersViewModel, so that view model and its
                // sytemsMainView must exist before this getter is read.
                ObservableCollection<Object> allSystems = PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList;
                _ConvPrioritySystem.Clear();
                // The foreach casts every entry of SystemsList to BaseSystem, so the list is
                // expected to hold only BaseSystem items.
                foreach (BaseSystem system in allSystems)
                {
                    if (system.Type == SystemType.CONVENTIONAL)
                        _ConvPrioritySystem.Add(system);
                        else if(system.Type == SystemType.P25CONVSYS)
                            _ConvPrioritySystem.Add(system);
                }
                return _ConvPrioritySystem;
            }
            // Replacing the collection only changes which instance the next read clears and fills
            // again.
            set
            {
                _ConvPrioritySystem = value;
                RaisePropertyChanged("ConvPrioritySystem");
            }
        }

        /// <summary>
        /// Plain storage with a change notice. Assigning it does not update
        /// SelectedConvPrioritySystemName or the model.
        /// </summary>
        public Object SelectedConvPrioritySystem
        {
            get
            {
                return _SelectedConvPrioritySystem;
            }
            set
            {
                _SelectedConvPrioritySystem = value;
                RaisePropertyChanged("SelectedConvPrioritySystem");
            }
        }

        /// <summary>
        /// Stores and returns the WAN collection as given. Unlike the other collections, nothing is
        /// rebuilt on read.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public ObservableCollection<P25NetworkViewModel> P25WANCollection
        {
            get
            {
                return _p25WANCollection;
            }
            set
            {
                _p25WANCollection = value;
                RaisePropertyChanged("P25WANCollection");
            }
        }

        /// <summary>
        /// Follows the same pattern as SelectedConvPrioritySystemName, but looks up BeOnSystemModel
        /// entries in the personality model. The getter prefers the resolved system's name and
        /// falls back to the stored raw name.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public string SelectedBeOnSystemName
        {
            get
            {
                if (BeOnSystemModelData != null)
                    return BeOnSystemModelData.Name;
                else
                    return _selectedBeOnSystemName;
            }
            set
            {
                // The name is written to the model and the field first, so an unmatched name is
                // still kept.
                CurrentP25TrunkSystemModel.SelectedBeOnSystemName = value;                 
                _selectedBeOnSystemName = value;
                // Import and normal use resolve the name the same way: the first BeOnSystemModel
                // with an exact name match is chosen, and an empty name clears the selection.
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        foreach (BeOnSystemModel item in CurrentPersonalityModel.GetSystems<BeOnSystemModel>())
                        {
                            if (item.Name == value)
                            {
                                BeOnSystemModelData = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        BeOnSystemModelData = null;
                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        foreach (BeOnSystemModel item in CurrentPersonalityModel.GetSystems<BeOnSystemModel>())
                        {
                            if (item.Name == value)
                            {
                                BeOnSystemModelData = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        BeOnSystemModelData = null;
                    }
                }
                NotifyOfPropertyChange("SelectedBeOnSystemName");                               
            }
        }


        /// <summary>
        /// Each read clears _beOnSystem and adds only the SMARTNET entries from the current
        /// personality's systems list.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public ObservableCollection<Object> BeOnSystem
        {
            get
            {
                ObservableCollection<Object> allSystems = PersonalityDistributor._currentPersViewModel.sytemsMainView.SystemsList;
                _beOnSystem.Clear();
                foreach (BaseSystem system in allSystems)
                {
                    if (system.Type == SystemType.SMARTNET)
                        _beOnSystem.Add(system);
                }
                return _beOnSystem;
            }
            set
            {
                _beOnSystem = value;
                RaisePropertyChanged("BeOnSystem");
            }
        }

        /// <summary>
        /// The selection object is stored, and while no personality is being opened, its name is
        /// copied into SelectedBeOnSystemName, which then resolves the matching model.
        /// </summary>
        public Object SelectedBeOnSystem
        {
            get
            {
                return _SelectedBeOnSystem;
            }
            set
            {
                _SelectedBeOnSystem = value;
                // While OpenInProgress is true, the name is not overwritten. This keeps a name
                // loaded from the file in place even if the object selection is null at that
                // point.
                if (PersonalityDistributor._currentPersViewModel.OpenInProgress == false)
                {
                    if (SelectedBeOnSystem != null)
                    {
                        // The selection must be a BaseSystem, because only its Name is taken.
                        BaseSystem b = (BaseSystem)SelectedBeOnSystem;
                        SelectedBeOnSystemName = b.Name;
                    }
                    else
                    {
                        SelectedBeOnSystemName = "";
                    }
                }
                if (_validationFlag)
                {
                    NotifyOfPropertyChange("SelectedBeOnSystem");
                }
                else
                {
                    RaisePropertyChanged("SelectedBeOnSystem");
                }
                // SelectedBeOnSystemName is notified again even when it was not written, so
                // bindings read the getter again after any change to the selection.
                NotifyOfPropertyChange("SelectedBeOnSystemName");
            }
        }


        /// <summary>
        /// The getter refreshes the collection through GetEDataConfigurationsCollection before
        /// returning it. The setter replaces it and raises a notice.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public ObservableCollection<object> EDataConfigurationsCollection
        {
            get
            {
                GetEDataConfigurationsCollection();
                return _eDataConfigurationsCollection;
            }
            set
            {
                _eDataConfigurationsCollection = value;
                RaisePropertyChanged("EDataConfigurationsCollection");
            }
        }


        #region properties

        /// <summary>
        /// Returns the selected WAN's name only if that WAN is still in P25NetworkModelList. If
        /// there is no selection, no list, or the WAN is not in the list, it returns an empty
        /// string.
        /// </summary>
        [YamlSerialize(YamlSerializeMethod.Assigned)]
        public string P25WanName
        {
            get
            {
                if (SelectedWAN != null)
                {
                    if (P25NetworkModelList != null)
                    {
                        // The Contains check means a WAN that was removed from the list shows as
                        // an empty name, even though SelectedWAN still holds it.
                        if (P25NetworkModelList.Contains(SelectedWAN))
                        {
                            return SelectedWAN.Name;
                        }
                        else
                        {
                            return "";
                        }
                    }
                    return "";
                }
                else
                {
                    return "";
                }
            }
            // During import, finds a network by exact name in the personality's networks and
            // selects it. A null or empty name clears SelectedWAN. Outside import the setter does
            // nothing.
            set
            {
                if (ImportViewModel.ImportInitiated)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        ObservableCollection<ChildDataElementModel> P25wanModels = CurrentPersonalityModel.GetNetworks();
                        // A null or empty network list leaves SelectedWAN unchanged.
                        if (P25wanModels != null && P25wanModels.Count > 0)
                        {
                            foreach (ChildDataElementModel item in P25wanModels)
                            {
                                if (item.Name == value)
                                {
                                    // Every network with a matching name is taken to be a
                                    // P25NetworkModel, because the cast assumes it.
                                    SelectedWAN = (P25NetworkModel)item;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        SelectedWAN = null;
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}
