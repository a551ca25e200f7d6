/*
 * Checks how LoSAnalyzer turns prediction statistics into one accuracy row. Its private settings
 * and state counters are filled through reflection, two SPaT rows are added to dtStats, and
 * FillLOS is invoked. State accuracy is the share of good states. Timing hits are weighted by
 * exp(-distance / 15), and the two parts are mixed by the state weight. The average error uses the
 * same distance weights.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using SGPredictionAnalyzer;
using Xunit;

namespace Calrara.Tests.Performance
{
    [Collection("NoDatabase")]
    public class PredictionAccuracyTests
    {
        [Fact]
        public void AccuracyMixesStateAndDistanceWeightedTimingHits()
        {
            var analyzer = new LoSAnalyzer("");
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // Writes a private field of the analyzer by name, standing in for the settings
            // CalculateLoS would load.
            Action<string, object> set = (name, value) => typeof(LoSAnalyzer).GetField(name, flags).SetValue(analyzer, value);
            // As CalculateLoS takes them from the Setting SignalPredAccuracy builds.
            var start = new DateTime(2024, 3, 5, 8, 0, 0);
            set("m_iControllerId", 7);
            set("m_lGroupsId", new List<int> { 1 });
            set("m_dtStart", start);
            set("m_iDuration", 3600);
            set("m_fStateWeight", 0.5f);
            set("m_fDistConst", 15f);
            // Predicted 5 s ahead, 1 s off (accepted); 30 s ahead, 10 s off (not accepted).
            foreach (var (distance, error) in new[] { (5, 1), (30, 10) })
            {
                // Both rows belong to group 1, the only group in m_lGroupsId.
                DataRow r = analyzer.dtStats.NewRow();
                r["ProgressID"] = 1; r["SPATDistance"] = distance; r["SPATError"] = error;
                analyzer.dtStats.Rows.Add(r);
            }
            ((int[])typeof(LoSAnalyzer).GetField("m_vnStateAll", flags).GetValue(analyzer))[1] = 4;
            ((int[])typeof(LoSAnalyzer).GetField("m_vnStateGood", flags).GetValue(analyzer))[1] = 3;

            typeof(LoSAnalyzer).GetMethod("FillLOS", flags).Invoke(analyzer, null);

            DataRow los = analyzer.dtLOS.Rows[0];
            float w5 = (float)Math.Exp(-5 / 15.0), w30 = (float)Math.Exp(-30 / 15.0);
            Assert.Equal(50f, (float)los["Confidence"], 3);
            // Three good states out of four give 75 %.
            Assert.Equal(75f, (float)los["StateAccur"], 3);
            // Only the 5 s row is a hit. Its weight is exp(-1/3) ≈ 0.717 against exp(-2) ≈ 0.135,
            // so the timing part is ≈ 84.1 % and the accuracy is ≈ 37.5 + 42.1 = 79.6.
            Assert.Equal(0.5f * 75 + 0.5f * (w5 * 100 / (w5 + w30)), (float)los["Accuracy"], 2);
            // The errors weighted by distance give (0.717 * 1 + 0.135 * 10) / 0.852 ≈ 2.43 s.
            Assert.Equal((1 * w5 + 10 * w30) / (w5 + w30), (float)los["AvgError"], 2);
            // The end time is the start plus m_iDuration, 3600 s.
            Assert.Equal(start.AddHours(1), (DateTime)los["EndTime"]);
        }
    }
}
