/*
 * Multiplies a TimeSpan by repeated addition; the method is marked Obsolete at error level. It
 * adds ts once per unit of the absolute multiplier and negates the sum for negative multipliers.
 */
using System;

namespace EVMETEC.Common.Extensions
{
    public static class TimeSpanExtensions
    {
        [Obsolete("Use the native * operator to multiply the duration of TimeSpan objects", true)]
        public static TimeSpan Multiply(this TimeSpan ts, int multiplier)
        {
            if (multiplier == 0)
            {
                return TimeSpan.Zero;
            }

            var positiveMultiplier = multiplier > 0;
            // Math.Abs throws OverflowException for int.MinValue.
            var absoluteMultiplier = Math.Abs(multiplier);

            var result = TimeSpan.Zero;

            for (int i = 0; i < absoluteMultiplier; i++)
            {
                result = result.Add(ts);
            }

            if (!positiveMultiplier)
            {
                // For example, 2 seconds multiplied by -3 sums to 6 seconds and returns -6
                // seconds.
                return TimeSpan.Zero - result;
            }

            return result;
        }
    }
}
