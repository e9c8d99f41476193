/*
 * Stores, for each property id, a map from radio type to the band splits on which that property
 * may appear. GetProperty answers a lookup against that nested dictionary. A collection of band
 * split definitions is kept alongside; it is only replaced through SetRadioVsBandsplit and is not
 * read here.
 */
using RPM2_ModelHelper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Yaml.Serialization;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Controls which properties may be visible on which band splits
    /// </summary>
    public class PropVsRadioCollection
    {
        public Dictionary<uint, Dictionary<uint, List<RadioFrequency>>> propVsRadioCollection;

        public ObservableCollection<RadioBandSplitDefinitionViewModel> _radiVsBandsplit;

        public PropVsRadioCollection()
        {
            propVsRadioCollection = new Dictionary<uint, Dictionary<uint, List<RadioFrequency>>>();
            _radiVsBandsplit = new ObservableCollection<RadioBandSplitDefinitionViewModel>();
        }
        /// <summary>
        /// Returns true when bandSplit, compared with ==, is in the list stored under propertyName
        /// and then radioType. A missing property key or a null inner map gives false.
        /// </summary>
        public bool GetProperty(uint propertyName, uint radioType, RadioFrequency bandSplit)
        {
            bool isFrequency = false;
            if (propVsRadioCollection.ContainsKey(propertyName))
            {
                if (propVsRadioCollection.Count > 0 && propVsRadioCollection[propertyName] != null)
                {
                    foreach (KeyValuePair<uint, List<RadioFrequency>> entry in propVsRadioCollection[propertyName])
                    {
                        if (entry.Key == radioType)
                        {
                            for (int i = 0; i < entry.Value.Count; i++)
                            {
                                if (entry.Value[i] == bandSplit)
                                {
                                    System.Console.WriteLine("Band Split : " + entry.Value[i] + "Radio Type :" + entry.Key + " for the property: " + propertyName);
                                    // The loop does not stop at a match, so a band split listed
                                    // twice logs two lines.
                                    isFrequency = true;
                                }
                            }
                        }
                    }
                }
            }
            return isFrequency;
        }
        /// <summary>
        /// Keeps the caller's collection object, so later changes the caller makes are seen here.
        /// </summary>
        public void SetRadioVsBandsplit(ObservableCollection<RadioBandSplitDefinitionViewModel> radiVsBandsplit)
        {
            _radiVsBandsplit = radiVsBandsplit;
        }

    }
}
