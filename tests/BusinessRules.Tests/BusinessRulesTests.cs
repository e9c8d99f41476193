/*
 * Checks BusinessRules' field validators, the rules that derive a receive frequency from a
 * transmit frequency, and RadioFrequency's band checks, each against fixed inputs and expected
 * results.
 */
using BusinessEngineRules_Helper;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BusinessRules.Tests
{
    // 024's field and frequency rules on the paths clear of the WPF translator.
    [TestClass]
    public class BusinessRulesTests
    {
        private readonly BusinessEngineRules_Helper.BusinessRules rules = new BusinessEngineRules_Helper.BusinessRules();

        [TestMethod]
        public void FieldChecks_AcceptAndReject()
        {
            Assert.IsTrue(rules.ValidateString("0123", 1, 4));
            Assert.IsFalse(rules.ValidateString("12a", 1, 4));
            Assert.IsFalse(rules.ValidateString("01234", 1, 4));
            Assert.IsTrue(rules.ValidateString("1aF", 3, 4));
            Assert.IsFalse(rules.ValidateHexValues("G1"));
            Assert.IsTrue(rules.ValidateUnitId(255, 0, 255));
            Assert.IsFalse(rules.ValidateUnitId(256, 0, 255));
            // A value only 0.00001 above the upper bound of 174 is already rejected.
            Assert.IsFalse(rules.ValidateDoubleRange(174.00001, 136, 174));
        }

        [TestMethod]
        public void RxFrequency_FromTxInTwoBandSplits()
        {
            // 400 lies in the 378–470 split and its receive frequency is 5 below it; 815 lies in
            // the 806–870 split and its receive frequency is 45 above it.
            Assert.IsTrue(rules.IsFreqIn378To470Bandsplit(400));
            Assert.AreEqual(395, rules.RxFreqCalculationFor5MHZ(400));
            Assert.IsTrue(rules.IsFreqIn806To870Bandsplit(815));
            Assert.AreEqual(860, rules.RxFreqCalculationFor45MHZ(815));
        }

        [TestMethod]
        public void RadioFrequency_MHzChecksKeepFractionalEdges()
        {
            // Bounds are given in Hz but checked in MHz: 174.2 is inside 174.5 and 136.2 is below
            // 136.5, so the half-MHz edges must not be rounded away.
            var band = new RPM2_ModelHelper.RadioFrequency(136500000, 174500000, 136500000, 174500000);
            Assert.IsTrue(band.IsTxFreqInRange(174.2));
            Assert.IsFalse(band.IsTxFreqInRange(136.2));
            Assert.IsTrue(band.IsRxFreqInRange(174.2));
            Assert.IsFalse(band.IsRxFreqInRange(136.2));
        }

        [TestMethod]
        public void RadioFrequency_FourValueBandIsEnabled()
        {
            Assert.IsTrue(new RPM2_ModelHelper.RadioFrequency(136000000, 174000000, 136000000, 174000000).IsEnabled);
        }
    }
}
