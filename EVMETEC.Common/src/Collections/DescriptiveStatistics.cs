/*
 * Computes summary statistics over a list of doubles; each property recalculates from Values on
 * every access, and the static helpers can also be called on any list directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETEC.Common.Collections
{
    public class DescriptiveStatistics
    {
        public List<double> Values { get; }
        public int Count => Values.Count;
        public double Mean => Values.Average();
        public double Min => Values.Min();
        public double Max => Values.Max();
        public double Mode => GetMode( Values );
        public double Median => GetMedian( Values );
        public double StandardDeviation => GetStandardDeviation( Values );
        public double Range => Max - Min;

        public DescriptiveStatistics( List<double> values )
        {
            Values = values;
        }

        /// <summary>
        /// Sorts a copy and averages the two middle items when the count is even: {3,1,2,4} sorts
        /// to {1,2,3,4}, middle is 2, giving (3+2)/2 = 2.5. A null or empty list returns 0.
        /// </summary>
        public static double GetMedian( List<double> values )
        {
            if( values == null || values.Count == 0 )
            {
                return 0;
            }

            double[] arr = values.ToArray();
            values.CopyTo( arr, 0 );
            Array.Sort( arr );

            int len = arr.Length;
            int middle = len / 2;
            if( len % 2 == 0 )
            {
                return ( arr[ middle ] + arr[ middle - 1 ] ) / 2;
            }
            return arr[ middle ];
        }
            
        /// <summary>
        /// GroupBy keeps first-appearance order, so on a tie the value seen first wins; an empty
        /// list makes Max throw.
        /// </summary>
        public static double GetMode( List<double> values )
        {
            var groups = values.GroupBy( v => v );
            var glist = groups as IList<IGrouping<double, double>> ?? groups.ToList();
            int maxCount = glist.Max( g => g.Count() );
            return glist.First( g => g.Count() == maxCount ).Key;
        }
            
        /// <summary>
        /// Uses Welford's running update; n ends at count + 1, so dividing by n - 2 gives the
        /// sample variance over count - 1.
        /// </summary>
        public static double GetStandardDeviation( List<double> values )
        {
            double avg = 0;
            double M2 = 0;
            int n = 1;

            foreach( var value in values )
            {
                double delta = value - avg;
                avg += delta / n;
                M2 += delta * ( value - avg );
                n++;
            }

            return Math.Sqrt( M2 / ( n - 2 ) );
        }
    }
}
