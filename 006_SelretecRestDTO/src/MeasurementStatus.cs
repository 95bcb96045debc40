/*
 * Tracks progress of an averaged or interval measurement. Target and completed counts are stored,
 * and two read-only properties turn them into whole-number percentages on each read, with nothing
 * cached.
 */
using System;

namespace Selretec.Rest.DTO
{

    public class MeasurementStatus
    {

        public int AverageCount { get; set; }

        public int CompletedAverageCount { get; set; }

        public decimal CompletedAveragePercentage
        {

            get
            {

                // Returns 0 when either count is 0, which also avoids a decimal divide by zero.
                if (CompletedAverageCount == 0 || AverageCount == 0)
                {

                    return 0;
                }
                else
                {

                    // Divides in decimal, scales by 100 and rounds up: 1 of 3 gives 33.33, then
                    // 34. Nothing caps the result, so 5 of 4 gives 125.
                    return System.Math.Ceiling((System.Convert.ToDecimal(System.Convert.ToDecimal(CompletedAverageCount) / System.Convert.ToDecimal(AverageCount))) * 100);
                }
            }
        }

        public int CompletedIntervalCount { get; set; }

        public decimal CompletedIntervalPercentage
        {

            get
            {

                // Same zero guard as the average percentage, so an unset IntervalCount reads as 0
                // percent.
                if (CompletedIntervalCount == 0 || IntervalCount == 0)
                {

                    return 0;
                }
                else
                {

                    // Follows the same rule as the average percentage: 2 of 7 gives 28.57, rounded
                    // up to 29.
                    return System.Math.Ceiling(System.Convert.ToDecimal(System.Convert.ToDecimal(CompletedIntervalCount) / System.Convert.ToDecimal(IntervalCount)) * 100);
                }
            }
        }

        public int CurrentAverageCount { get; set; }

        public string CurrentAverageStatus { get; set; }

        public int CurrentIntervalCount { get; set; }

        public string CurrentIntervalStatus { get; set; }

        public string FromConnectionName { get; set; }

        public int IntervalCount { get; set; }

        public TimeSpan IntervalTime { get; set; }

        public bool IsAverageEnabled { get; set; }

        public bool IsIntervalEnabled { get; set; }

        public string FailMessage { get; set; }
    }

}
