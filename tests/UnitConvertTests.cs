/*
 * Pins the text and numeric forms of each converter. Text made of a number, one space and a unit
 * parses to a whole count of a base unit: micrometres, hertz, microseconds, nanovolts or
 * picomolar. For distance, time, voltage and dose, a count formats back into the largest unit that
 * divides it exactly and otherwise stays in the base unit, while frequency drops the remainder.
 * The error tests fix exact ArgumentException messages for a wrong space count, an unknown unit, a
 * target unit an overload does not support, and a frequency of a megahertz or more.
 */
using System;
using RoboTools;
using Xunit;

namespace Tests
{
    public class UnitConvertTests
    {
        [Fact]
        public void DistanceTextToMicrometresAndBack()
        {
            Assert.Equal(5000, UnitConvert.Distance("5 mm"));
            Assert.Equal(20000, UnitConvert.Distance("2 cm"));
            Assert.Equal("3 m", UnitConvert.Distance(3000000));
            Assert.Equal("2 cm", UnitConvert.Distance(20000));
            // 2500 µm is not a whole number of millimetres, so it stays in micrometres.
            Assert.Equal("2500 µm", UnitConvert.Distance(2500));
            Assert.Equal("0 µm", UnitConvert.Distance(0));
        }

        [Fact]
        public void FrequencyTextToHertzAndBack()
        {
            Assert.Equal(2000, UnitConvert.Frequency("2 kHz"));
            Assert.Equal("999 Hz", UnitConvert.Frequency(999));
            // Unlike the other converters, frequency drops the remainder: 1500 Hz is shown as 1
            // kHz.
            Assert.Equal("1 kHz", UnitConvert.Frequency(1500));
        }

        [Fact]
        public void TimeTextToMicrosecondsBackAndIntoAUnit()
        {
            Assert.Equal(90000000, UnitConvert.Time("90 s"));
            // The ± prefix doubles the value: 5 ms is 5000 µs, and the expected result is 10000.
            Assert.Equal(10000, UnitConvert.Time("± 5 ms"));
            // 7200000000 is beyond the Int32 range, so the time count is compared as a long.
            Assert.Equal(7200000000, UnitConvert.Time("2 h"));
            Assert.Equal("2 h", UnitConvert.Time(7200000000));
            // 90000000 µs is 1.5 minutes, not a whole minute, so it stays as 90 s.
            Assert.Equal("90 s", UnitConvert.Time(90000000));
            Assert.Equal("3 min", UnitConvert.Time(180000000));
            Assert.Equal("2 ms", UnitConvert.Time(2000));
            Assert.Equal("1500 µs", UnitConvert.Time(1500));
            // With a target unit the value is truncated into it: 1500 µs is 1.5 ms, shown as 1 ms,
            // and 150000000 µs is 2.5 min, shown as 2 min.
            Assert.Equal("1 ms", UnitConvert.Time(1500, "ms"));
            Assert.Equal("2 min", UnitConvert.Time(150000000, "min"));
        }

        [Fact]
        public void VoltageTextToNanovoltsBackAndIntoAUnit()
        {
            Assert.Equal(3000000000, UnitConvert.Voltage("3 V"));
            // As with time, ± doubles the value: 2 µV is 2000 nV, giving 4000.
            Assert.Equal(4000, UnitConvert.Voltage("± 2 µV"));
            // A negative count keeps its sign in the text.
            Assert.Equal("-2 mV", UnitConvert.Voltage(-2000000));
            Assert.Equal("3 V", UnitConvert.Voltage(3000000000));
            Assert.Equal("1500 nV", UnitConvert.Voltage(1500));
            Assert.Equal("1 mV", UnitConvert.Voltage(1500000, "mV"));
            Assert.Equal("1 V", UnitConvert.Voltage(1500000000, "V"));
        }

        [Fact]
        public void DoseTextToPicomolarAndBack()
        {
            Assert.Equal(7000000000, UnitConvert.Dose("7 mM"));
            Assert.Equal(4000000, UnitConvert.Dose("4 µM"));
            Assert.Equal("7 mM", UnitConvert.Dose(7000000000));
            Assert.Equal("3 nM", UnitConvert.Dose(3000));
            Assert.Equal("1500 pM", UnitConvert.Dose(1500));
        }

        /// <summary>
        /// The whole message is compared, so rewording any error message breaks these tests.
        /// </summary>
        private static void AssertThrows(string message, Action call)
        {
            Assert.Equal(message, Assert.Throws<ArgumentException>(call).Message);
        }

        [Fact]
        public void ValueWithoutExactlyOneSpaceThrows()
        {
            AssertThrows("Convert.Distance: incorrect parameter", () => UnitConvert.Distance("5mm"));
            // Two spaces fail just as no space does, because the text must split into exactly two
            // parts.
            AssertThrows("Convert.Frequency: incorrect parameter", () => UnitConvert.Frequency("2  kHz"));
            AssertThrows("Convert.Time: incorrect parameter", () => UnitConvert.Time("5ms"));
            AssertThrows("Convert.Voltage: incorrect parameter", () => UnitConvert.Voltage("5mV"));
            // "5 n M" has two spaces, so it fails as a bad parameter rather than a bad unit.
            AssertThrows("Convert.Dose: incorrect parameter", () => UnitConvert.Dose("5 n M"));
        }

        [Fact]
        public void UnknownOrUnsupportedUnitThrows()
        {
            AssertThrows("Convert.Distance: incorrect unit", () => UnitConvert.Distance("5 km"));
            AssertThrows("Convert.Frequency: incorrect unit", () => UnitConvert.Frequency("2 MHz"));
            AssertThrows("Convert.Time: incorrect unit", () => UnitConvert.Time("5 d"));
            AssertThrows("Convert.Voltage: incorrect unit", () => UnitConvert.Voltage("5 kV"));
            AssertThrows("Convert.Dose: incorrect unit", () => UnitConvert.Dose("5 M"));
            // Hours parse as text, yet as a target unit they get the separate unsupported-unit
            // message.
            AssertThrows("Convert.Time: unsupported unit", () => UnitConvert.Time(7200000000, "h"));
            AssertThrows("Convert.Voltage: unsupported unit", () => UnitConvert.Voltage(5, "kV"));
        }

        [Fact]
        public void FrequencyOfAMegahertzOrMoreThrows()
        {
            // Counts below 1000000 format as Hz or kHz, but 1000000 is rejected rather than shown
            // in MHz.
            AssertThrows("Convert.Frequency: incorrect value", () => UnitConvert.Frequency(1000000));
        }
    }
}
