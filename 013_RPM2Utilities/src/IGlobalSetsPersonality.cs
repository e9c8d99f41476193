/*
 * Exposes global sets as getter-only display collections, one for each set kind: conventional, P25
 * conventional, IDEN, trunked, P25 group, EDACS IP group, EDACS group, individual call and phone
 * call, plus site and WAN lists. Items are typed object, so consumers must cast.
 */
using System.Collections.ObjectModel;

namespace RPM2_Utilities
{
    public interface IGlobalSetsPersonality
    {

        ObservableCollection<object> GlobalConvFreqSetsListForDisplay { get; }

        ObservableCollection<object> GlobalP25ConvSetsForDisplay { get; }

        ObservableCollection<object> GlobalIdenSetsForDisplay { get; }

        ObservableCollection<object> GlobalTrunkSetsForDisplay { get; }

        ObservableCollection<object> GlobalP25GroupSetsForDisplay { get; }

        ObservableCollection<object> GlobalEdacsIpGroupSetsForDisplay { get; }

        ObservableCollection<object> GlobalEDACSGroupSetsForDisplay { get; }

        ObservableCollection<object> GlobalIndividualCallSetsForDisplay { get; }

        ObservableCollection<object> GlobalPhoneCallSetsForDisplay { get; }

        ObservableCollection<object> GlobalSiteListForDisplay { get; }

        ObservableCollection<object> GlobalWanListForDisplay { get; }
    }
}
