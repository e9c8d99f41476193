using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_ViewModel;

namespace ViewModel.Tests
{
    [TestClass]
    public class UserProfileXmlTests
    {
        /// <summary>J15: the mission plan a user profile is written to the radio as (RadioUPProgram) reads back as RadioUPExtracted reads it.</summary>
        [TestMethod]
        public void MissionPlanReadsBackAsWritten()
        {
            var plan = new missionPlan();
            plan.rpmInfo.planInfo.Name = "Patrol";
            plan.profile.platformConfig.miscConfig.KeypadTones = "OFF";

            string xml = RPMXMLSerializer<missionPlan>.Serialize(plan);
            missionPlan read = RPMXMLSerializer<missionPlan>.DeSerialize(xml);

            Assert.AreEqual("Patrol", read.rpmInfo.planInfo.Name);
            Assert.AreEqual("OFF", read.profile.platformConfig.miscConfig.KeypadTones);
            Assert.IsNull(RPMXMLSerializer<missionPlan>.DeSerialize(""));
        }
    }
}
