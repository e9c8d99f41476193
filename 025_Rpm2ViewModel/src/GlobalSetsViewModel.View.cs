using System;
using System.Collections.Generic;
using RPM2_Utilities;

namespace RPM2_ViewModel
{
    public partial class GlobalSetsViewModel
    {
        private static readonly Dictionary<GlobalSetsEnum, Type> ScreenSetTypes = new Dictionary<GlobalSetsEnum, Type>
        {
            [GlobalSetsEnum.GlobalTFSGridView] = typeof(TrunkSetViewModel),
            [GlobalSetsEnum.GlobalCFSGridView] = typeof(ConvSetViewModel),
            [GlobalSetsEnum.GlobalDefaultChannelIDENSetsGridView] = typeof(IdenSetViewModel),
            [GlobalSetsEnum.GlobalP25CFSGridView] = typeof(P25ConvSetViewModel),
            [GlobalSetsEnum.GlobalP25GroupSetsGridView] = typeof(P25GroupSet),
            [GlobalSetsEnum.GlobalEdacsIpGroupSetsGridView] = typeof(EdacsIpGroupSet),
            [GlobalSetsEnum.GlobalEdacsGroupSetsGridView] = typeof(EDACSGroupSet),
            [GlobalSetsEnum.GlobalPhoneCallSetGridView] = typeof(PhoneCallSet),
            [GlobalSetsEnum.GlobalIndividualCallSetGridView] = typeof(IndividualCallSet),
        };

        /// <summary>
        /// Rebuilds the sets the view shows from the loaded ones: on the grid of one set type only the
        /// sets of that type, on any other screen all of them.
        /// </summary>
        private void LoadDataForView()
        {
            Type shown;
            ScreenSetTypes.TryGetValue(_activeGlobalSetScreen, out shown);
            _globalSetsForView.Clear();
            foreach (var set in _globalSets)
            {
                if (shown == null || set.GetType() == shown)
                    _globalSetsForView.Add(set);
            }
        }
    }
}
