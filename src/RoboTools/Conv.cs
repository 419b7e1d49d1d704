/*
 * Holds unit conversion factors in int, double and decimal forms, plus helpers that convert
 * between microsecond times and sample counts at a given sample rate.
 */
namespace RoboTools
{
    public static class Conv
    {
        /// <summary>
        /// Each factor is how many of the smaller unit make one of the larger. Divide by it to move
        /// up a unit and multiply by it to move down.
        /// </summary>
        public const int MicroToMilli = 1000;
        public const double MicroToMilliD = 1000.0;
        public const decimal MicroToMilliDec = 1000.0m;

        public const int DeciMicroToMicro = 10;
        public const int DeciMicroToMilli = 10000;
        public const double DeciMicroToMilliD = 10000.0;
        public const decimal DeciMicroToMilliDec = 10000.0m;

        public const int DeciPicoToNano = 10000;
        public const double DeciPicoToNanoD = 10000.0;
        public const decimal DeciPicoToNanoDec = 10000.0m;

        public const int DeciPicoToPico = 10;
        public const double DeciPicoToPicoD = 10.0;
        public const decimal DeciPicoToPicoDec = 10.0m;

        public const int MilliToSI = 1000;
        public const double MilliToSID = 1000.0;

        public const int MicroToSI = 1000000;
        public const double MicroToSID = 1000000.0;
        
        public const int MicroToMinute = 60000000;
        public const double MicroToMinuteD = 60000000.0;
        
        public const int VelPicoLToNanoL = 1000;
        public const double VelPicoLToNanoLD = 1000.0;
        public const decimal VelumPicoLToNanoLDec = 1000.0m;

        public const int PicoLToNanoL = 1000;
        public const double PicoLToNanoLD = 1000.0;
        public const decimal PicoLToNanoLDec = 1000.0m;

        public const int PicoLToMicroL = 1000000;
        public const decimal PicoLToMicroLDec = 1000000.0m;
        
        /// <summary>
        /// Treats t as microseconds. For example, 2,000 µs at 48,000 Hz gives 2,000 × 48,000 /
        /// 1,000,000 = 96 samples. The product is computed in long before the cast, and the
        /// division truncates.
        /// </summary>
        public static int TimeToSamples(long t, int sampleRate)
        {            
            return (int)(t * sampleRate / MicroToSI);
        }

        public static long SamplesToTime(int s, int sampleRate)
        {
            // Reverses TimeToSamples: 96 samples at 48,000 Hz give 96,000,000 / 48,000 = 2,000 µs.
            // The 1000000L literal makes the multiply run in long.
            return s * 1000000L / sampleRate;
        }

        public static int GetTick(int sampleRate)
        {
            // Gives microseconds per sample, truncated, so 48,000 Hz gives 20 rather than 20.8. A
            // zero rate throws DivideByZeroException.
            return (MicroToSI / sampleRate);
        }
    }
}
