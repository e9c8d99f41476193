using System.Collections.ObjectModel;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_ViewModel;
using static ViewModel.Tests.ModelEntryTests;

namespace ViewModel.Tests
{
    /// <summary>
    /// Sets and lists of a personality: what their channels and sites tell the set or list that
    /// holds them.
    /// </summary>
    [TestClass]
    public class SetsAndListsTests
    {
        /// <summary>Turning a P25 channel's mixed receive off is a change its set counts as an edit.</summary>
        [TestMethod]
        public void MixedReceiveTurnedOffEditsTheSet()
        {
            var set = (P25ConvSetViewModel)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(P25ConvSetViewModel));
            var model = new P25ConvChannelModel { CurrentPersonalityModel = Personality(), VoiceMode = true };
            var channel = new P25ConvChannelViewModel(model) { ParentObject = set };
            channel.RxVoiceModeMixed = false;
            Assert.IsTrue(model.ExcludeAnalogRcv);
            Assert.IsTrue(set.IsEdited);
        }

        /// <summary>The favourite site and alias lists that the global-set picker builds are disposed without an error.</summary>
        [TestMethod]
        public void FavouriteListsAreDisposed()
        {
            new SiteList(true).Dispose();
            new AliasList(true).Dispose();
        }

        /// <summary>
        /// The sites a site list hands out for export stay joined to the list: a second site given
        /// the first one's name is refused.
        /// </summary>
        [TestMethod]
        public void ExportedSitesStayJoinedToTheirList()
        {
            var personality = Personality();
            var listModel = new SiteListModel { CurrentPersonalityModel = personality };
            listModel.ListItem.Add(new SiteModel { CurrentPersonalityModel = personality, ParentModel = listModel, Name = "NORTH" });
            listModel.ListItem.Add(new SiteModel { CurrentPersonalityModel = personality, ParentModel = listModel, Name = "SOUTH" });
            var list = new SiteList(listModel);

            ObservableCollection<object> sites = list.GetChannelsList();
            Assert.AreSame(list, ((Site)sites[1]).ParentObject);
            PersonalityDistributor._currentPersViewModel = (PersonalityViewModel)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(PersonalityViewModel));
            try
            {
                Assert.IsFalse(((Site)sites[1]).RaiseIsNameUnique("NORTH"));
            }
            finally
            {
                PersonalityDistributor._currentPersViewModel = null;
            }
        }
    }
}
