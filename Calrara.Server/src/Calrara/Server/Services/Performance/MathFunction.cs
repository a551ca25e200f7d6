namespace Calrara.Server.Services.Performance
{
    using System.Linq;

    public class MathFunction
    {
        /// <summary>
        /// Calculate the standard deviation of a vector of values
        /// </summary>
        /// <param name="values">A vector of values</param>
        /// <returns>the standard deviation</returns>
        public static double StandardDeviation(double[] values, DeviationType calculationType)
        {
            // The deviation is computed from the sum of squares as (sum of x² - (sum x)²/n)/n, or
            // divided by n-1 for a sample.
            double sumOfSquares = 0.0;
            double sum = values.Sum();
            // An empty array gives NaN, and a single value with Sample divides by zero.
            double dlenght = System.Convert.ToDouble(values.Length);

            foreach (var val in values)
            {
                sumOfSquares += val * val;
            }

            double std = 0.0;
            switch (calculationType)
            {
                // For example, {2, 4} gives sum 6 and squares 20. The population value is sqrt((20
                // - 18)/2) = 1.
                case DeviationType.Population: // when dealing with a population
                    std = System.Math.Sqrt((sumOfSquares - ((sum * sum) / dlenght)) / dlenght);
                    break;
                case DeviationType.Sample: // When dealing with a sample
                    std = System.Math.Sqrt((sumOfSquares - ((sum * sum) / dlenght)) / (dlenght - 1.0));
                    break;
                default:
                    // Any unlisted DeviationType returns 0.
                    break;
            }

            return std;
        }

        public enum DeviationType
        {
            Population = 0,
            Sample = 1,
        }

        /// <summary>
        /// Average of inputted values
        /// </summary>
        public static double Average(double[] values, double[] weights = null)
        {
            double n = System.Convert.ToDouble(values.Length);
            // With weights, the divisor is the weight sum, and weights must be at least as long as
            // values. A zero divisor, including an empty array, returns 0 instead of NaN.
            double d = weights != null ? weights.Sum() : n;
            double s = 0;

            for (int i = 0; i < values.Length; i++)
            {
                s += (weights != null ? weights[i] : 1) * values[i];
            }

            return d != 0 ? (s / d) : 0;
        }

        public static float Average(float[] values, float[] weights = null)
        {
            double n = System.Convert.ToDouble(values.Length);
            // The float weights are summed in double to limit rounding before the final conversion
            // back to float.
            double d = weights != null ? weights.Sum() : n;
            double s = 0;

            for (int i = 0; i < values.Length; i++)
            {
                s += (weights != null ? weights[i] : 1d) * values[i];
            }

            return d != 0 ? System.Convert.ToSingle(s / d) : 0;
        }

        /// <summary>
        /// Harmonic mean with weights
        /// </summary>
        public static double WeightedHarmonicMean(double[] values, double[] weights = null)
        {
            // Without weights, each value weighs 1. For example, {2, 4} gives 2/(0.5 + 0.25) = 2.667.
            double d = weights != null ? weights.Sum() : values.Length;
            double s = 0;

            for (int i = 0; i < values.Length; i++)
            {
                // A zero value is treated as 1 to avoid division by zero, so it counts as a value
                // of 1.
                s += (weights != null ? weights[i] : 1) / (values[i] != 0 ? values[i] : 1);
            }

            return s != 0 ? d / s : 0;
        }

        public static float WeightedHarmonicMean(float[] values, float[] weights = null)
        {
            double d = weights != null ? weights.Sum() : values.Length;
            double s = 0;

            for (int i = 0; i < values.Length; i++)
            {
                s += (weights != null ? System.Convert.ToDouble(weights[i]) : 1) / (values[i] != 0 ? System.Convert.ToDouble(values[i]) : 1);
            }

            return s != 0 ? System.Convert.ToSingle(d / s) : 0;
        }
    }
}
