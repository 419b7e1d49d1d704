/*
 * Prints one sample result each from the unit converters, the sample-count helper, the enum
 * attribute lookup and the config path helper to the console.
 */
using System;
using ExtendedEnums;
using RoboTools;

namespace Example
{
    internal enum Channel
    {
        /// <summary>
        /// Only Marked carries the attribute, so the checks in Main are expected to print True for
        /// Marked and False for Plain.
        /// </summary>
        [Enum]
        Marked,
        Plain
    }

    internal static class Program
    {
        private static void Main()
        {
            Console.WriteLine("Distance(\"5 mm\") = " + UnitConvert.Distance("5 mm") + " µm");
            Console.WriteLine("Time(\"± 5 ms\") = " + UnitConvert.Time("± 5 ms") + " µs");
            Console.WriteLine("Time(7200000000) = " + UnitConvert.Time(7200000000));
            // Given a target unit, the value is truncated into it, so 1500000 nV prints as 1 mV.
            Console.WriteLine("Voltage(1500000, \"mV\") = " + UnitConvert.Voltage(1500000, "mV"));
            Console.WriteLine("TimeToSamples(2500, 48000) = " + Conv.TimeToSamples(2500, 48000));
            Console.WriteLine("Marked has EnumAttribute: " + (Channel.Marked.GetAttribute() != null));
            Console.WriteLine("Plain has EnumAttribute: " + (Channel.Plain.GetAttribute() != null));
            Console.WriteLine("Ini file: " + new ConfigFileHelper("app.ini", "Demo").GetIniFileName("demo.ini"));
        }
    }
}
