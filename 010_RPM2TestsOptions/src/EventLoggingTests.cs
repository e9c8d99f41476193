/*
 * Checks that an event-logging option starts with every logging flag off, whether built directly
 * or created through a personality. It also checks that the personality returns no such option
 * until CreateOption has been called, and that GetOption then finds it.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using RPM2_Model;
using RPM2_Utilities;

namespace RPM2.Tests.Options
{
    [TestClass]
    public class EventLoggingTests
    {
        [TestMethod]
        public void Initialization()
        {
            var e = new EventLoggingModel();
            Assert.IsFalse(e.EventLoggingEnable);
            Assert.IsFalse(e.DeviceLoggingEnable);
            Assert.IsFalse(e.EmergencyLoggingEnable);
            Assert.IsFalse(e.UserInputLoggingEnable);
            Assert.IsFalse(e.BatteryCapacityLoggingEnable);
            Assert.IsFalse(e.ChannelLoggingEnable);
            Assert.IsFalse(e.ZoneLoggingEnable);
            Assert.IsFalse(e.MissionPlanLoggingEnable);
            Assert.IsFalse(e.OverTemperatureLoggingEnable);

            var p = new PersonalityModel();
            // A fresh personality holds no event-logging option, which is what gives meaning to
            // the non-null GetOption check at the end.
            Assert.IsNull(p.GetOption<EventLoggingModel>(ViewModelEnum.EventLogging));
            
            // CreateOption both returns the new option and registers it under
            // ViewModelEnum.EventLogging, so the same defaults must hold on this path.
            e = p.CreateOption<EventLoggingModel>(ViewModelEnum.EventLogging);
            Assert.IsNotNull(e);
            Assert.IsFalse(e.EventLoggingEnable);
            Assert.IsFalse(e.DeviceLoggingEnable);
            Assert.IsFalse(e.EmergencyLoggingEnable);
            Assert.IsFalse(e.UserInputLoggingEnable);
            Assert.IsFalse(e.BatteryCapacityLoggingEnable);
            Assert.IsFalse(e.ChannelLoggingEnable);
            Assert.IsFalse(e.ZoneLoggingEnable);
            Assert.IsFalse(e.MissionPlanLoggingEnable);
            Assert.IsFalse(e.OverTemperatureLoggingEnable);
            
            Assert.IsNotNull(p.GetOption<EventLoggingModel>(ViewModelEnum.EventLogging));
        }
    }
}
