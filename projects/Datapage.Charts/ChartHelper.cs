/*
 * Computes descriptive statistics and process-capability figures for one chart's measured values
 * and writes them into a key-value store. Two lighter helpers return only the mean, or the mean
 * and standard deviation. Each method first refills data.SortDataObj from data.ValidMeasuredTDList
 * and then reads SortDataObj.SortList, so all three work from whatever Set leaves in that object.
 * CaculateSpecifications also marks each list entry as a severe, mild or non-outlier, which
 * changes the Transaction_Data objects held by the caller's data.
 */
namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
    using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
    using System;
    using System.Runtime.CompilerServices;

    public class ChartHelper
    {
        /// <summary>
        /// Returns false when data is null or holds no samples, and spec is not touched. Otherwise
        /// it fills spec with counts, extremes, mean, median, quartiles, outlier counts, sigma and
        /// Pp/Ppk, and returns true. Every entry must carry a Data_Value, because .Value on an
        /// empty nullable throws.
        /// </summary>
        public static bool CaculateSpecifications(SPCChartData data, DPKeyValues spec)
        {
            if (data == null)
            {
                return false;
            }
            data.SortDataObj.Set(data.ValidMeasuredTDList, data.Count, true);
            int count = data.SortDataObj.SortList.Count;
            if (count == 0)
            {
                return false;
            }
            double sum = 0.0;
            double sumSquares = 0.0;
            int outOfSpec = 0;
            // One pass gathers the sum and the sum of squares for the mean and sigma below. It
            // also counts the values that data.Variable.IsOutOfTolPercent flags with a factor of
            // 1.0.
            foreach (Transaction_Data transactionData in data.SortDataObj.SortList)
            {
                double value = transactionData.Data_Value.Value;
                sum += value;
                sumSquares += value * value;
                if (data.Variable.IsOutOfTolPercent(new double?(value), 1.0))
                {
                    outOfSpec++;
                }
            }
            spec.SetValue("Samples", count);
            spec.SetValue("Samples In Spec", count - outOfSpec);
            spec.SetValue("Samples Out Spec", outOfSpec);
            spec.SetValue("Actual Low", data.SortDataObj.MinValue);
            spec.SetValue("Actual High", data.SortDataObj.MaxValue);
            spec.SetValue("Low Deviation", data.SortDataObj.MinValue - data.Nominal);
            spec.SetValue("High Deviation", data.SortDataObj.MaxValue - data.Nominal);
            spec.SetValue("Range", data.SortDataObj.MaxValue - data.SortDataObj.MinValue);
            spec.SetValue("Mean", sum / count);
            // This is the percentage of flagged samples: 3 out of 60 gives 5.
            spec.SetValue("% Out Spec", (outOfSpec * 100.0) / count);
            spec.SetValue("Mean Deviation", spec.GetDoubleValue("Mean", 0.0) - data.Nominal);
            // The median is picked by index, so it relies on SortList being in ascending order: 5
            // samples give index 2, and 4 samples average indexes 1 and 2.
            int index = count / 2;
            spec.SetValue("Median", ((count % 2) != 0) ? data.SortDataObj.SortList[index].Data_Value.Value : ((data.SortDataObj.SortList[index].Data_Value.Value + data.SortDataObj.SortList[index - 1].Data_Value.Value) / 2.0));
            if (count > 1)
            {
                // For 4 samples (index 1, remainder 0), Q1 averages entries 0 and 1 and Q3
                // averages entries 2 and 3. For 6 samples (index 1, remainder 2), Q1 is entry 1
                // and Q3 is entry 4. Remainder 0 or 1 with count above 1 means count is at least
                // 4, so index - 1 is never negative.
                index = count / 4;
                int remainder = count % 4;
                spec.SetValue("25th Quartile", data.SortDataObj.SortList[index].Data_Value.Value);
                if (remainder < 2)
                {
                    spec.SetValue("25th Quartile", (spec.GetDoubleValue("25th Quartile", 0.0) + data.SortDataObj.SortList[index - 1].Data_Value.Value) / 2.0);
                }
                switch (remainder)
                {
                    case 0:
                        spec.SetValue("75th Quartile", (data.SortDataObj.SortList[3 * index].Data_Value.Value + data.SortDataObj.SortList[(3 * index) - 1].Data_Value.Value) / 2.0);
                        break;

                    case 1:
                        spec.SetValue("75th Quartile", (data.SortDataObj.SortList[3 * index].Data_Value.Value + data.SortDataObj.SortList[(3 * index) + 1].Data_Value.Value) / 2.0);
                        break;

                    case 2:
                        spec.SetValue("75th Quartile", data.SortDataObj.SortList[(3 * index) + 1].Data_Value.Value);
                        break;

                    case 3:
                        spec.SetValue("75th Quartile", data.SortDataObj.SortList[(3 * index) + 2].Data_Value.Value);
                        break;
                }
                // Mild fences lie 1.5 interquartile ranges beyond Q1 and Q3, and severe fences
                // twice that. Q1 10 and Q3 14 give step 6, mild limits 4 and 20, and severe limits
                // -2 and 26.
                double step = 1.5 * (spec.GetDoubleValue("75th Quartile", 0.0) - spec.GetDoubleValue("25th Quartile", 0.0));
                double mildLow = spec.GetDoubleValue("25th Quartile", 0.0) - step;
                double mildHigh = spec.GetDoubleValue("75th Quartile", 0.0) + step;
                double severeLow = spec.GetDoubleValue("25th Quartile", 0.0) - (2.0 * step);
                double severeHigh = spec.GetDoubleValue("75th Quartile", 0.0) + (2.0 * step);
                int severes = 0;
                int milds = 0;
                // These are seeded with the opposite extremes and keep those seeds when no value
                // falls inside the mild fences.
                spec.SetValue("LowNonOutlier", double.MaxValue);
                spec.SetValue("HighNonOutlier", double.MinValue);
                for (int i = 0; i < count; i++)
                {
                    double value = data.SortDataObj.SortList[i].Data_Value.Value;
                    // Severe is tested first, so a value beyond both fences is counted once, as
                    // severe.
                    if ((value < severeLow) || (value > severeHigh))
                    {
                        data.SortDataObj.SortList[i].Outlier = Transaction_Data.OutlierType.OUTLIER_SEVERE;
                        severes++;
                    }
                    else if ((value < mildLow) || (value > mildHigh))
                    {
                        data.SortDataObj.SortList[i].Outlier = Transaction_Data.OutlierType.OUTLIER_MILD;
                        milds++;
                    }
                    else
                    {
                        data.SortDataObj.SortList[i].Outlier = Transaction_Data.OutlierType.NON_OUTLIER;
                        // LowNonOutlier and HighNonOutlier start from the extremes set before the
                        // loop, so they end as the lowest and highest non-outlier values.
                        if (spec.GetDoubleValue("LowNonOutlier", 0.0) > value)
                        {
                            spec.SetValue("LowNonOutlier", value);
                        }
                        if (spec.GetDoubleValue("HighNonOutlier", 0.0) < value)
                        {
                            spec.SetValue("HighNonOutlier", value);
                        }
                    }
                }
                spec.SetValue("Milds", milds);
                spec.SetValue("Severes", severes);
            }
            else
            {
                // A single sample makes both quartiles that one value, and Milds, Severes and the
                // non-outlier bounds are not written.
                spec.SetValue("25th Quartile", spec.GetDoubleValue("Actual Low", 0.0));
                spec.SetValue("75th Quartile", spec.GetDoubleValue("Actual High", 0.0));
            }
            if (count > 1)
            {
                // Sample variance uses the shortcut (sum of squares minus sum squared over n) over
                // n - 1: values 2, 4, 6 give (56 - 48) / 2 = 4. Sigma holds this variance until
                // the square root below.
                spec.SetValue("Sigma", (sumSquares - ((sum * sum) / count)) / (count - 1));
            }
            else
            {
                spec.SetValue("Sigma", 0);
            }
            if (DPApplication.IsNotZero(spec.GetDoubleValue("Sigma", 0.0)))
            {
                // The root is taken only when DPApplication.IsNotZero accepts the variance, so 4
                // becomes 2.
                spec.SetValue("Sigma", Math.Sqrt(spec.GetDoubleValue("Sigma", 0.0)));
            }
            spec.SetValue("3 Sigma", spec.GetDoubleValue("Sigma", 0.0) * 3.0);
            spec.SetValue("6 Sigma", spec.GetDoubleValue("Sigma", 0.0) * 6.0);
            spec.SetValue("Est High", spec.GetDoubleValue("Mean", 0.0) + spec.GetDoubleValue("3 Sigma", 0.0));
            spec.SetValue("Est Low", spec.GetDoubleValue("Mean", 0.0) - spec.GetDoubleValue("3 Sigma", 0.0));
            spec.SetValue("Pp", DPApplication.ComputeCP(data.USL, data.LSL, spec.GetDoubleValue("Sigma", 0.0)));
            spec.SetValue("Ppk", DPApplication.ComputeCPK(data.USL, data.LSL, spec.GetDoubleValue("Sigma", 0.0), data.Nominal, spec.GetDoubleValue("Mean", 0.0)));
            // A NaN Pp zeroes Pr and PP%. Otherwise Pr is the reciprocal of Pp and PP% is Pr as a
            // percent, so Pp 1.25 gives Pr 0.8 and PP% 80.
            if (double.IsNaN(spec.GetDoubleValue("Pp", 0.0)))
            {
                spec.SetValue("PP%", 0.0);
                spec.SetValue("Pr", 0.0);
            }
            else
            {
                spec.SetValue("Pr", 1.0 / spec.GetDoubleValue("Pp", 0.0));
                spec.SetValue("PP%", 100.0 * spec.GetDoubleValue("Pr", 0.0));
            }
            return true;
        }

        /// <summary>
        /// Averages only the entries that have a Data_Value. It returns 0 for null data, and NaN
        /// when no entry has a value, since 0.0 / 0 is NaN in double arithmetic.
        /// </summary>
        public static double GetMean(SPCChartData data)
        {
            double mean = 0.0;
            if (data != null)
            {
                data.SortDataObj.Set(data.ValidMeasuredTDList, data.Count, true);
                int count = 0;
                double sum = 0.0;
                foreach (Transaction_Data transactionData in data.SortDataObj.SortList)
                {
                    double? dataValue = transactionData.Data_Value;
                    if (dataValue.HasValue)
                    {
                        sum += transactionData.Data_Value.Value;
                        count++;
                    }
                }
                mean = sum / count;
            }
            return mean;
        }

        /// <summary>
        /// Both outputs are zeroed first, so null data or an empty list returns 0 and 0. Every
        /// entry's .Value is read, so a missing Data_Value throws. One sample gives a NaN deviation
        /// because the n - 1 divisor is zero.
        /// </summary>
        public static void GetMeanAndSigma(SPCChartData data, ref double mean, ref double std_dev)
        {
            mean = std_dev = 0.0;
            if (data != null)
            {
                data.SortDataObj.Set(data.ValidMeasuredTDList, data.Count, true);
                double sum = 0.0;
                double sumSquares = 0.0;
                foreach (Transaction_Data transactionData in data.SortDataObj.SortList)
                {
                    double value = transactionData.Data_Value.Value;
                    sum += value;
                    sumSquares += value * value;
                }
                int count = data.SortDataObj.SortList.Count;
                if (count != 0)
                {
                    std_dev = Math.Sqrt((sumSquares - ((sum * sum) / count)) / (count - 1));
                    mean = sum / count;
                }
            }
        }
    }
}
