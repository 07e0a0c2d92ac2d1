/*
 * Checks the camera value look-ups: a metering mode is found by its code and by its label, and a
 * code, label or number with no match yields the list's one invalid value. The six lists are
 * checked for labels that resolve by reference.
 */
using System;
using EOSDigital.API;
using Xunit;

namespace Lib.Tests
{
    public class CameraValueTests
    {
        [Fact]
        public void MeteringModeIsFoundByCodeAndByLabel()
        {
            Assert.Equal("Evaluative", MeteringModeValues.GetValue(3).StringValue);
            Assert.Equal(5, MeteringModeValues.GetValue("Center-weighted averaging").IntValue);
        }

        [Fact]
        public void UnknownMeteringModeIsNotValid()
        {
            // Assert.Same compares identity, so a miss must return the NotValid object itself
            // rather than an equal copy.
            Assert.Same(MeteringModeValues.NotValid, MeteringModeValues.GetValue(2));
            Assert.Same(MeteringModeValues.NotValid, MeteringModeValues.GetValue("Matrix"));
            Assert.Same(MeteringModeValues.NotValid, MeteringModeValues.GetValue(1.5));
        }

        // The camera tab selects a booth's saved setting by its label, so each label must lead back to its own value.
        [Fact]
        public void EachCameraLabelFindsItsOwnValue()
        {
            var lists = new (CameraValue[] Values, Func<string, CameraValue> Find)[]
            {
                (AEModeValues.Values, AEModeValues.GetValue),
                (ISOValues.Values, ISOValues.GetValue),
                (TvValues.Values, TvValues.GetValue),
                (AvValues.Values, AvValues.GetValue),
                (ExpCompValues.Values, ExpCompValues.GetValue),
                (MeteringModeValues.Values, MeteringModeValues.GetValue),
            };
            // A look-up returns the first label match, so a repeated label in a list would return
            // an earlier value and fail here.
            foreach (var list in lists)
                foreach (CameraValue value in list.Values)
                    Assert.Same(value, list.Find(value.StringValue));
            Assert.Single(ExpCompValues.Values, v => v.StringValue == "0");
        }
    }
}
