/*
 * Converts between strings of the form "<integer> <unit>" and integers in base units: µm for
 * distance, Hz for frequency, µs for time, nV for voltage and pM for dose. Parsers split on single
 * spaces, need exactly two tokens and throw ArgumentException on any other count or an unknown
 * unit. Time and Voltage parsers also accept a "± " prefix and double the result. Single-argument
 * formatters pick the largest unit that divides the value exactly. The two-argument formatters use
 * the given unit and truncating division.
 */
using System;

namespace RoboTools
{
    public static class UnitConvert
    {
        #region constants
        /// <summary>
        /// Factors used to multiply whole units are long, and fractional scale factors are double.
        /// </summary>
        public const long s2µs = 1000 * 1000;
        public const long s2ms = 1000;
        public const long ms2µs = 1000;
        public const double µs2s = 0.000001;
        public const double µs2ms = 0.001;
        /// <summary>
        /// A .NET tick is 100 ns, so one microsecond is 10 ticks.
        /// </summary>
        public const long µs2DotNetTick = 10;
        public const double nV2V = 0.000000001;
        public const double nV2mV = 0.000001;
        public const double nV2µV = 0.001;
        public const long V2nV = 1000000000;
        public const long mV2nV = 1000000;
        public const long µV2nV = 1000;          	

        #endregion

        #region public static methods
        /// <summary>
        /// Parses text such as "5 cm" into micrometres: 5 × 10,000 = 50,000. Units are matched
        /// case-sensitively against µm, mm, cm and m.
        /// </summary>
        public static int Distance(String value) 
        {
            int result = -1;
            // Splitting on single spaces means "5cm" or "5  cm" give the wrong token count and
            // throw.
            String[] splitValue = value.Split(' ');

            if (splitValue.Length != 2) 
            {
                throw new System.ArgumentException("Convert.Distance: incorrect parameter");
            }
            
            // Int32.Parse throws FormatException on a non-integer such as "1.5", and it does so
            // before the unit is checked.
            result = Int32.Parse(splitValue[0]);
            if (splitValue[1] == "µm")
            {
                // nothing to convert
            } 
            else if (splitValue[1] == "mm") 
            {
                result *= 1000;
            }
            else if (splitValue[1] == "cm")
            {
                result *= 10000;
            }
            else if (splitValue[1] == "m")
            {
                result *= 1000000;
            }
            else
            {
                throw new System.ArgumentException("Convert.Distance: incorrect unit");
            }

            return result;
        }

        /// <summary>
        /// Formats micrometres in the largest of m, cm and mm that divides the value exactly,
        /// otherwise in µm. For example, 30,000 gives "3 cm" and 1,500 gives "1500 µm".
        /// </summary>
        public static String Distance(int v) {
            int value = v;
            String result = "";
            // Zero is handled first because it divides evenly by every factor and would otherwise
            // print as "0 m".
            if (value == 0)
            {
                result = value.ToString() + " µm";
                return result;
            } 

            // Checks run from largest to smallest so the biggest exact unit wins: 2,000,000 gives
            // "2 m", not "200 cm". Negative values scale the same way, so -3,000 gives "-3 mm".
            if (value % 1000000 == 0)
            {
                // µm -> m
                value = (value / 1000000);
                result = value.ToString() + " m";
                return result;
            } 

            if (value % 10000 == 0)
            {
                // µm -> cm
                value = (value / 10000);
                result = value.ToString() + " cm";
                return result;
            }
            
            if (value % 1000 == 0)
            {
                // µm -> mm
                value = (value / 1000);
                result = value.ToString() + " mm";
                return result;
            }
            
            result = value.ToString() + " µm";
            return result;
        }

        /// <summary>
        /// Parses "&lt;integer&gt; Hz" or "&lt;integer&gt; kHz" into hertz; for example, "2 kHz"
        /// gives 2,000.
        /// </summary>
        public static int Frequency(String f) 
        {
            int result = -1;
            String[] splitValue = f.Split(' ');

            if (splitValue.Length != 2)
            {
                throw new System.ArgumentException("Convert.Frequency: incorrect parameter");
            }

            result = Int32.Parse(splitValue[0]);
            if (splitValue[1] == "Hz")
            {
                // nothing to convert
            }
            else if (splitValue[1] == "kHz")
            {
                result *= 1000;
            }            
            else
            {
                throw new System.ArgumentException("Convert.Frequency: incorrect unit");
            }

            return result;
        }

        /// <summary>
        /// Values under 1,000, including negatives, print in Hz. Values from 1,000 to 999,999 print
        /// in kHz with truncation, so 1,500 gives "1 kHz". Values of 1,000,000 and above throw.
        /// </summary>
        public static String Frequency(int f)
        {
            String result = "";
            if (f < 1000)
            {
                result = f.ToString() + " Hz";
            }            
            else if (f >= 1000 && f < 1000000)
            {
                result = (f / 1000).ToString() + " kHz";
            }
            else
            {
                throw new System.ArgumentException("Convert.Frequency: incorrect value");
            }
            return result;
        }

        /// <summary>
        /// Parses into microseconds from µs, ms, s, min or h; for example, "2 min" gives
        /// 120,000,000.
        /// </summary>
        public static long Time(String t)
        {
            int tolVal = 1;
            // The "± " prefix is stripped and the result doubled, so "± 5 ms" gives 5,000 × 2 =
            // 10,000 µs.
            if (t.Contains("± "))
            {
                tolVal = 2;
                t = t.Replace("± ", "");
            }
            String[] splitValue = t.Split(' ');
            long result = -1;

            if (splitValue.Length != 2)
            {
                throw new System.ArgumentException("Convert.Time: incorrect parameter");
            }

            result = long.Parse(splitValue[0]);
            if (splitValue[1] == "µs")
            {
                // nothing to convert
            }
            else if (splitValue[1] == "ms")
            {
                result *= ms2µs;
            }
            else if (splitValue[1] == "s")
            {
                result *= s2µs;
            }
            else if (splitValue[1] == "min")
            {
                // A minute is 60 × 1,000,000 µs. The hour factor below, 3,600 × 1,000,000, exceeds
                // the int range, but the multiplication still runs in long.
                result *= 60000000;
            }

            else if (splitValue[1] == "h")
            {
                result *= 3600000000;
            }
                 
            else
            {
                throw new System.ArgumentException("Convert.Time: incorrect unit");
            }

            return result * tolVal;
        }

        /// <summary>
        /// Divides by 1,000 while the division is exact, at most twice (µs → ms → s). Only if
        /// seconds are reached does it then divide by 60 while exact, at most twice (s → min → h).
        /// </summary>
        public static String Time(long t)
        {
            long value = t;
            int i = 0;
            // Stops at a remainder or at a value under 1,000, so 1,500,000 gives "1500 ms" and
            // negatives always print in µs.
            for (; value >= 1000 && i < 2; i++)
            {
                if (value % 1000 != 0)
                {
                    break;
                }
                value /= 1000;
            }
            String result = "";
            if (i == 0)
            {
                result = value.ToString() + " µs";
            }
            else if (i == 1)
            {
                result = value.ToString() + " ms";
            }
            else if (i == 2)
            {
                // For example, 7,200,000,000 reaches 7,200 s, then 120 min, then 2, printed as "2
                // h". By contrast, 90,000,000 stops at 90 s because 90 % 60 is 30.
                i = 0;
                for (; value >= 60 && i < 2; i++)
                {
                    if (value % 60 != 0)
                    {
                        break;
                    }
                    value /= 60;
                }
                if (i == 0)
                {
                    result = value.ToString() + " s";
                }
                else if (i == 1)
                {
                    result = value.ToString() + " min";
                }
                else if (i == 2)
                {
                    result = value.ToString() + " h";
                }
            }
            return result;            
        }

        /// <summary>
        /// Formats microseconds in the caller's unit using truncating integer division, so
        /// 1,500,000 with "s" gives "1 s". "h" and any other unit throw.
        /// </summary>
        public static String Time(long t, String unit)
        {
            String result = "";
            if (unit == "µs")
            {
                result = t.ToString() + " µs";
            }
            else if (unit == "ms")
            {
                t = t / ms2µs;
                result = t.ToString() + " ms";
            }
            else if (unit == "s")
            {
                t = t / s2µs;
                result = t.ToString() + " s";
            }
            else if (unit == "min")
            {
                // µs -> min
                t = t / (60 * 1000 * 1000);
                result = t.ToString() + " min";
            }
            
            else
            {
                throw new System.ArgumentException("Convert.Time: unsupported unit");
            }
            return result;
        }
        /// <summary>
        /// Parses into nanovolts from nV, µV, mV or V, with the same "± " doubling as Time; for
        /// example, "± 2 mV" gives 2,000,000 × 2 = 4,000,000.
        /// </summary>
        public static long Voltage(String v)
        {
            int tolVal = 1;
            if (v.Contains("± "))
            {
                tolVal = 2;
                v = v.Replace("± ", "");
            }
            String[] splitValue = v.Split(' ');
            long result = -1;

            if (splitValue.Length != 2)
            {
                throw new System.ArgumentException("Convert.Voltage: incorrect parameter");
            }

            // long.Parse throws on decimals, so "1.5 V" has to be written as "1500 mV".
            result = long.Parse(splitValue[0]);
            if (splitValue[1] == "nV")
            {
                // nothing to convert
            }
            else if (splitValue[1] == "µV")
            {
                result *= µV2nV;
            }
            else if (splitValue[1] == "mV")
            {
                result *= mV2nV;
            }
            else if (splitValue[1] == "V")
            {
                result *= V2nV;
            }
            else
            {
                throw new System.ArgumentException("Convert.Voltage: incorrect unit");
            }

            return result * tolVal;
        }

        /// <summary>
        /// Divides by 1,000 while exact, at most three times (nV → µV → mV → V). Math.Abs lets
        /// negatives scale too, so -2,000,000 gives "-2 mV".
        /// </summary>
        public static String Voltage(long v)
        {
            long value = v;
            int i = 0;
            // For example, 1,500,000,000 stops at 1,500 because of the remainder of 500 and prints
            // "1500 mV", while 3,000,000,000 reaches 3 after three steps and prints "3 V".
            for (; Math.Abs(value) >= 1000 && i < 3; i++)
            {
                if (value % 1000 != 0)
                {
                    break;
                }
                value /= 1000;
            }
            string result = "";
            if (i == 0)
            {
                result = value.ToString() + " nV";
            }
            else if (i == 1)
            {
                result = value.ToString() + " µV";
            }
            else if (i == 2)
            {
                result = value.ToString() + " mV";
            }
            else
            {
                // Reached only when i is 3, because the loop never goes past three steps.
                result = value.ToString() + " V";
            }
            return result;
        }

        /// <summary>
        /// Uses truncating division like Time(long, String), so 2,500,000 nV in "mV" gives "2 mV".
        /// </summary>
        public static String Voltage(long v, String unit)
        {
            long value = v;
            String result = "";
            if (unit == "nV")
            {
                result = value.ToString() + " nV";
            }
            else if (unit == "µV")
            {
                value = value / µV2nV;
                result = value.ToString() + " µV";
            }
            else if (unit == "mV")
            {
                value = value / mV2nV;
                result = value.ToString() + " mV";
            }
            else if (unit == "V")
            {
                value = value / V2nV;
                result = value.ToString() + " V";
            }
            else
            {
                throw new System.ArgumentException("Convert.Voltage: unsupported unit");
            }
            return result;
        }

        /// <summary>
        /// Parses into picomolar from pM, nM, µM or mM. Unlike Time and Voltage, it does not handle
        /// a "± " prefix.
        /// </summary>
        public static long Dose(String dose)
        {
            String[] splitValue = dose.Split(' ');
            long result = -1;

            if (splitValue.Length != 2)
            {
                throw new System.ArgumentException("Convert.Dose: incorrect parameter");
            }

            result = long.Parse(splitValue[0]);
            if (splitValue[1] == "pM")
            {
                // nothing to convert
            }
            else if (splitValue[1] == "nM")
            {
                result *= 1000;
            }
            else if (splitValue[1] == "µM")
            {
                result *= 1000000;
            }
            else if (splitValue[1] == "mM")
            {
                // V2nV is used for its value of 1,000,000,000, which is the number of pM in one
                // mM.
                result *= V2nV;
            }
            else
            {
                throw new System.ArgumentException("Convert.Dose: incorrect unit");
            }

            return result;
        }

        /// <summary>
        /// Uses the same exact-thousands scaling as Voltage(long), printed as pM, nM, µM or mM; for
        /// example, 5,000,000 gives "5 µM".
        /// </summary>
        public static String Dose(long v)
        {
            long value = v;
            int i = 0;
            for (; Math.Abs(value) >= 1000 && i < 3; i++)
            {
                if (value % 1000 != 0)
                {
                    break;
                }
                value /= 1000;
            }
            string result = "";
            if (i == 0)
            {
                result = value.ToString() + " pM";
            }
            else if (i == 1)
            {
                result = value.ToString() + " nM";
            }
            else if (i == 2)
            {
                result = value.ToString() + " µM";
            }
            else if (i == 3)
            {
                result = value.ToString() + " mM";
            }
            return result;
        }
        #endregion
    }
}
