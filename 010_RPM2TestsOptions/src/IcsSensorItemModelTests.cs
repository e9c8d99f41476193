/*
 * Unit tests for ICSSensorItemModel that pin down three things: its empty starting state, the
 * per-sensor bounds and ordering it enforces between Warning and Critical, and how its error state
 * follows the radio chosen in the personality. Each test builds its own fixture: a translation
 * provider, a PersonalityModel whose TempSynopsisModel carries the active RadioID and, for the
 * validation tests, an IncidentCommandOptionsModel parent created through that personality. The
 * tests then set Sensor or call SetDefaultsforSensor, assign Warning and Critical as strings, and
 * read HasPropertyError or HasError. Steps inside a region build on each other, since any property
 * not reassigned keeps its value from the step before.
 */
namespace RPM2.Tests.Options
{
    using RPM2_Model;
    using RPM2_Utilities;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// The three tests share no fields and each builds its own model graph, so none depends on
    /// another having run first.
    /// </summary>
    [TestClass]
    public class ICSSensorItemModelTests
    {
        /// <summary>
        /// Checks that a model given only a personality, with no parent and no sensor chosen,
        /// starts with empty Sensor, Unit, Warning and Critical strings and with the sensor
        /// disabled.
        /// </summary>
        [TestMethod]
        public void Initialization()
        {
            // Translator.Translate is reached through the type, so it is shared state; every test
            // sets it first rather than relying on whichever test ran earlier.
            Translator.Translate = new ResxTranslationProvider();

            ICSSensorItemModel sensorModel = new ICSSensorItemModel();

            PersonalityModel personality = new PersonalityModel();
            var synopsisModel = new TempSynopsisModel();
            personality.PersonalitySynopsisModel = synopsisModel;
            // The radio lives on the synopsis held by the personality, not on the sensor model;
            // RadioChecks later changes this same object to switch radios under an existing model.
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.BK;

            // Only the personality is attached here; the validation tests below also attach a
            // parent before assigning values.
            sensorModel.CurrentPersonalityModel = personality;

            Assert.AreEqual(string.Empty, sensorModel.Sensor);
            Assert.AreEqual(string.Empty, sensorModel.Unit);
            Assert.AreEqual(string.Empty, sensorModel.Warning);
            Assert.AreEqual(string.Empty, sensorModel.Critical);
            Assert.IsFalse(sensorModel.IsSensorEnabled);
        }

        /// <summary>
        /// Runs each of the six sensors through the same kinds of case: an accepted pair, wrong
        /// ordering, equal values, each field out of range on its own, and non-numeric text.
        /// HasPropertyError is expected to return null for a valid field and non-null for an
        /// invalid one.
        /// </summary>
        [TestMethod]
        public void RangeChecks()
        {
            Translator.Translate = new ResxTranslationProvider();

            ICSSensorItemModel sensorModel = new ICSSensorItemModel();

            PersonalityModel personality = new PersonalityModel();
            var synopsisModel = new TempSynopsisModel();
            personality.PersonalitySynopsisModel = synopsisModel;
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.BK;
            var parent = personality.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandOptions);
            // Asserting the parent here makes a failed CreateOption show up at its source rather
            // than as a later validation failure.
            Assert.IsNotNull(parent);

            sensorModel.CurrentPersonalityModel = personality;
            // The parent is assigned before any Warning or Critical value is checked.
            sensorModel.ParentModel = parent;

            #region 900Sensor
            // Sensor is set from the enum's description string, not from the enum value itself.
            sensorModel.Sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.IEHigh);

            sensorModel.Warning = "-80";
            sensorModel.Critical = "-110";
            // IsSensorEnabled is set true only here; every later region keeps it enabled.
            sensorModel.IsSensorEnabled = true;

            //Default Values are assigned properly
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));
            // -80 for Warning and -110 for Critical both pass, so for this sensor Warning sits
            // above Critical and both numbers lie inside the allowed range.
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Warning is Less Than Critical
            sensorModel.Warning = "-100";
            sensorModel.Critical = "-90";
            // Warning -100 below Critical -90 flags both fields, so a broken ordering is reported
            // on each side.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Warning is Equal to Critical
            sensorModel.Warning = "-90";
            sensorModel.Critical = "-90";
            // Equal values also flag both fields, so the ordering is strict: Warning must be
            // greater than Critical, not merely equal.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Warning is Less than Warning Range, and Critical is in range
            sensorModel.Warning = "-111";
            // Only Warning changed; Critical keeps -90 from the step before. -111 fails the range,
            // yet Critical is not flagged even though -111 lies below it, so the ordering error is
            // not expected on the in-range field while the other one is out of range.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Warning is in Range and Critical is not.
            sensorModel.Warning = "-90";
            sensorModel.Critical = "-111";
            // -111 is rejected for Critical while -110 passed earlier, which puts the lower bound
            // at -110 for this sensor.
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            //Warning is in Range and Critical is greater than it. 
            sensorModel.Critical = "-90";
            sensorModel.Warning = "-79";
            // Warning -79 is rejected while -80 passed earlier, which puts the upper bound at -80;
            // Critical -90 stays below it and passes.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Warning is less than tha Range and Critical is greater than it
            sensorModel.Warning = "-90";
            sensorModel.Critical = "-79";
            // Critical -79 fails the range, and Warning -90 is not flagged even though it is now
            // below Critical, matching the rule seen at -111.
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            //Warning and Critical are Only Strings
            sensorModel.Warning = "&*%";
            sensorModel.Critical = "&*^";
            // Text that does not parse as a number flags both fields.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            #endregion

            #region 850Sensor
            // The second sensor repeats the first region's numbers exactly, so both sensors are
            // expected to share the -110 to -80 range and the Warning-above-Critical ordering.
            sensorModel.Sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.EEHigh);

            sensorModel.Warning = "-80";
            sensorModel.Critical = "-110";

            //Default Values are assigned properly
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Warning is Less Than Critical
            sensorModel.Warning = "-100";
            sensorModel.Critical = "-90";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Warning is Equal to Critical
            sensorModel.Warning = "-90";
            sensorModel.Critical = "-90";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Warning is Less than Warning Range, and Critical is in range
            sensorModel.Warning = "-111";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Warning is in Range and Critical is not.
            sensorModel.Warning = "-90";
            sensorModel.Critical = "-111";
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            //Warning is in Range and Critical is greater than it. 
            sensorModel.Critical = "-90";
            sensorModel.Warning = "-79";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Warning is less than tha Range and Critical is greater than it
            sensorModel.Warning = "-90";
            sensorModel.Critical = "-79";
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            //Warning and Critical are Only Strings
            sensorModel.Warning = "&*%";
            sensorModel.Critical = "&*^";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            #endregion

            #region VHF High Sensor Tests
            // For this sensor Warning 80 above Critical 10 passes, so Warning must again exceed
            // Critical; the cases below place the range at 10 through 80, with 9 and 81 rejected.
            sensorModel.Sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.VhfHigh);

            //Max must be 80 and its within range
            //Only Condition is that Maximum >= Alert
            sensorModel.Warning = "80";
            sensorModel.Critical = "10";

            // 80 and 10 sit exactly on the two ends of the range, so both bounds are inclusive.
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Alert is Greater than maximum
            sensorModel.Warning = "40";
            sensorModel.Critical = "50";
            // Warning 40 below Critical 50 flags both fields.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Alert and Max are Same
            sensorModel.Warning = "60";
            sensorModel.Critical = "60";
            // Equal values flag both fields, so Warning must be strictly greater.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Alert is Greater than maximum Range
            sensorModel.Warning = "81";
            // Warning 81 is rejected on its own; Critical keeps 60 and passes, and the ordering
            // between them is still correct.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Alert is within Range and Maximum is greater than maximum Range
            sensorModel.Warning = "70";
            sensorModel.Critical = "81";
            // Critical 81 exceeds the upper bound of 80; Warning 70 is left unflagged even though
            // it is now below Critical.
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            //Maximum is Within Range and Alert is lesser than maximum range
            sensorModel.Critical = "70";
            sensorModel.Warning = "9";
            // Warning 9 is under the lower bound; Critical 70 is not flagged although it now
            // exceeds Warning.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Alert is within Range and Maximum is lesser than maximum Range
            sensorModel.Warning = "70";
            sensorModel.Critical = "9";
            // Critical 9 is under the lower bound; Warning 70 still lies above it and passes.
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            // Different data types
            sensorModel.Warning = "&*%";
            sensorModel.Critical = "&*^";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            #endregion

            #region UHF High Sensor Tests
            // The ordering flips for this sensor: Warning 100 below Critical 220 passes, while
            // Warning 180 above Critical 160 flags both. Critical must exceed Warning here, and
            // the range is 100 through 220, with 99 and 221 rejected.
            sensorModel.Sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.UhfHigh);

            //Max must be 220 and its within range
            //Only Condition is that Maximum >= Alert
            sensorModel.Warning = "100";
            sensorModel.Critical = "220";

            // 100 and 220 are the two ends of the range, so both bounds are inclusive.
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Alert is Greater than maximum
            sensorModel.Warning = "180";
            sensorModel.Critical = "160";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            // Warning above Critical breaks this sensor's reversed ordering, so both fields are
            // flagged.
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Alert and Max are Same
            sensorModel.Warning = "190";
            sensorModel.Critical = "190";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            // Equal values flag both fields, so Critical must be strictly greater.
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Alert is Lesser than Minimum Range
            sensorModel.Warning = "99";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            // Warning 99 is under the lower bound; Critical keeps 190 and passes.
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Alert is within Range and Maximum is lesser than minimum Range
            sensorModel.Warning = "120";
            sensorModel.Critical = "99";
            // Critical 99 fails the range, and Warning 120 is not flagged although it now exceeds
            // Critical.
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            //Alert is within Range and Maximum is greater than maximum Range
            sensorModel.Critical = "130";
            sensorModel.Warning = "221";
            // Warning 221 fails the range; Critical 130 is not flagged although it is now below
            // Warning.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Maximum is Within Range and Alert is greater than maximum range
            sensorModel.Warning = "130";
            sensorModel.Critical = "221";
            // Critical 221 is over the upper bound of 220; Warning 130 is below it and passes.
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            // Different data types
            sensorModel.Warning = "&*%";
            sensorModel.Critical = "&*^";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            #endregion 

            #region VHF Low Sensor Tests
            // Same reversed ordering as the previous sensor, with Critical above Warning, but a
            // wider range of 100 through 300.
            sensorModel.Sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.VhfLow);

            //Max must be 300 and its within range
            //Only Condition is that Maximum >= Alert
            sensorModel.Warning = "100";
            sensorModel.Critical = "300";

            // 300 is accepted for Critical, so the upper bound is inclusive.
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Alert is Greater than maximum
            sensorModel.Warning = "180";
            sensorModel.Critical = "160";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Alert and Max are Same
            sensorModel.Warning = "190";
            sensorModel.Critical = "190";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Alert is Lesser than Minimum Range
            sensorModel.Warning = "99";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Alert is within Range and Maximum is lesser than minimum Range
            sensorModel.Warning = "120";
            sensorModel.Critical = "99";
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            //Alert is within Range and Maximum is greater than maximum Range
            sensorModel.Critical = "130";
            sensorModel.Warning = "301";
            // 301 is one past the upper bound and fails for Warning; Critical 130 is not flagged
            // although Warning now exceeds it.
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Maximum is Within Range and Alert is greater than maximum range
            sensorModel.Warning = "130";
            sensorModel.Critical = "301";
            // 301 fails for Critical as well, so the same 300 limit applies to both fields.
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            // Different data types
            sensorModel.Warning = "&*%";
            sensorModel.Critical = "&*^";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            #endregion

            #region UHF Low Sensor Tests
            // Every number here matches the previous region, so this sensor is expected to share
            // the 100 to 300 range and the Critical-above-Warning ordering.
            sensorModel.Sensor = CommonFunctionalities.GetDescriptionFromEnumValue(ICSSensor.UhfLow);

            //Max must be 300 and its within range
            //Only Condition is that Maximum >= Alert
            sensorModel.Warning = "100";
            sensorModel.Critical = "300";

            Assert.IsNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Alert is Greater than maximum
            sensorModel.Warning = "180";
            sensorModel.Critical = "160";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Alert and Max are Same
            sensorModel.Warning = "190";
            sensorModel.Critical = "190";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));

            //Alert is Lesser than Minimum Range
            sensorModel.Warning = "99";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Alert is within Range and Maximum is lesser than minimum Range
            sensorModel.Warning = "120";
            sensorModel.Critical = "99";
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            //Alert is within Range and Maximum is greater than maximum Range
            sensorModel.Critical = "130";
            sensorModel.Warning = "301";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNull(sensorModel.HasPropertyError("Critical"));

            //Maximum is Within Range and Alert is greater than maximum range
            sensorModel.Warning = "130";
            sensorModel.Critical = "301";
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            Assert.IsNull(sensorModel.HasPropertyError("Warning"));

            // Different data types
            sensorModel.Warning = "&*%";
            sensorModel.Critical = "&*^";
            Assert.IsNotNull(sensorModel.HasPropertyError("Warning"));
            Assert.IsNotNull(sensorModel.HasPropertyError("Critical"));
            #endregion 

        }

        /// <summary>
        /// Shows that HasError depends on the active radio. With Warning equal to Critical,
        /// HasError is expected to be true under BK and SA and false under ML and AL, for each of
        /// the six sensors. Only RadioID changes between the reads, so the test relies on the model
        /// looking up the radio through the personality each time HasError is read, rather than
        /// when values are assigned.
        /// </summary>
        [TestMethod]
        public void RadioChecks()
        {
            Translator.Translate = new ResxTranslationProvider();

            ICSSensorItemModel sensorModel = new ICSSensorItemModel();

            PersonalityModel personality = new PersonalityModel();
            var synopsisModel = new TempSynopsisModel();
            personality.PersonalitySynopsisModel = synopsisModel;
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.BK;
            var parent = personality.CreateOption<IncidentCommandOptionsModel>(ViewModelEnum.IncidentCommandOptions);
            Assert.IsNotNull(parent);

            sensorModel.CurrentPersonalityModel = personality;
            sensorModel.ParentModel = parent;

            #region IE High
            // SetDefaultsforSensor selects the sensor, and its defaults are then replaced at once
            // with equal values. RangeChecks shows that equal values are an error on BK.
            sensorModel.SetDefaultsforSensor(ICSSensor.IEHigh);
            sensorModel.Warning = "-88";
            sensorModel.Critical = "-88";

            // RadioID is still BK from the fixture setup at this point.
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.ML;
            // Switching the radio to ML clears the error without touching Warning or Critical.
            Assert.IsFalse(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.SA;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.AL;
            Assert.IsFalse(sensorModel.HasError);
            #endregion

            #region EE High
            sensorModel.SetDefaultsforSensor(ICSSensor.EEHigh);
            sensorModel.Warning = "-88";
            sensorModel.Critical = "-88";

            // RadioID is reset to BK because the previous region left it on AL.
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.BK;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.ML;
            Assert.IsFalse(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.SA;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.AL;
            Assert.IsFalse(sensorModel.HasError);
            #endregion

            #region VHF High

            sensorModel.SetDefaultsforSensor(ICSSensor.VhfHigh);
            // 30 sits inside this sensor's 10 through 80 range, so under BK only the equality is
            // at fault.
            sensorModel.Warning = "30";
            sensorModel.Critical = "30";
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.BK;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.ML;
            Assert.IsFalse(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.SA;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.AL;
            Assert.IsFalse(sensorModel.HasError);
            #endregion

            #region VHF Low

            sensorModel.SetDefaultsforSensor(ICSSensor.VhfLow);
            // 170 lies inside this sensor's 100 through 300 range, so only the equality triggers
            // the BK error.
            sensorModel.Warning = "170";
            sensorModel.Critical = "170";
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.BK;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.ML;
            Assert.IsFalse(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.SA;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.AL;
            Assert.IsFalse(sensorModel.HasError);
            #endregion

            #region UHF High

            sensorModel.SetDefaultsforSensor(ICSSensor.UhfHigh);
            // 180 lies inside this sensor's 100 through 220 range, so equality is the only fault.
            sensorModel.Warning = "180";
            sensorModel.Critical = "180";
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.BK;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.ML;
            Assert.IsFalse(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.SA;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.AL;
            Assert.IsFalse(sensorModel.HasError);
            #endregion

            #region UHF Low

            sensorModel.SetDefaultsforSensor(ICSSensor.UhfLow);
            // 200 lies inside this sensor's 100 through 300 range, keeping equality as the only
            // fault checked against each radio.
            sensorModel.Warning = "200";
            sensorModel.Critical = "200";
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.BK;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.ML;
            Assert.IsFalse(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.SA;
            Assert.IsTrue(sensorModel.HasError);
            synopsisModel.ActiveRadioTypeBandSplit.RadioID = (int)MfGroupSystem.AL;
            Assert.IsFalse(sensorModel.HasError);
            #endregion
        }
    }
}
