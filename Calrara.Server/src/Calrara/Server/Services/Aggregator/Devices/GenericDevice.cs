/*
 * Stores a device's measures keyed by measure type and timestamp, plus class-keyed copies of the
 * same shape. Aggregate and AggregateClassified build this device's aggregated measures from the
 * Measures or ClassifiedMeasures of its associated devices. Only times flagged true in
 * ToBeAggregated or ClassifiedToBeAggregated are aggregated. Each pass first gathers the union of
 * times reported by the associated devices, then combines them per time through a GenericMeasures
 * collection created for the type, and sets an accuracy. Associated devices, their measures and
 * the flags must be filled in before either pass is called, and Dispose empties every nested
 * dictionary before calling the subclass hook.
 */
using Calrara.Server.Services.Aggregator.Measures;
using Calrara.Server.Services.Performance;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrara.Server.Services.Aggregator.Devices
{
    internal abstract class GenericDevice : IDisposable
    {
        public enum Types
        {
            Unknown,
            Detector,
            MeasurementStation
        };

        public abstract Types Type { get; }

        /// <summary>
        /// Gives the display text used in the log messages below; Unknown and any value not listed
        /// fall to the default branch.
        /// </summary>
        public static string DeviceName(Types type)
        {
            string name = string.Empty;
            switch (type)
            {
                case Types.Detector:
                    name = "Detector";
                    break;

                case Types.MeasurementStation:
                    name = "Measurement Station";
                    break;

                default:
                    name = "Unknown Device";
                    break;
            }

            return name;
        }

        public int Id { get; private set; }

        public int TimeResolution { get; private set; }

        public HashSet<int> Classes { get; private set; }

        /// <summary>
        /// Like the other Has* properties, this only checks that the collection is non-empty, not
        /// what its entries hold.
        /// </summary>
        public bool HasClasses => Classes != null && Classes.Count > 0;        

        public Dictionary<int, GenericDevice> AssociatedDevices { get; private set; }

        public bool HasAssociatedDevices => AssociatedDevices != null && AssociatedDevices.Count > 0;

        /// <summary>
        /// Per measure type, the timestamps that may be aggregated; only entries whose value is
        /// true are acted on, so a false entry and a missing one behave the same.
        /// </summary>
        public Dictionary<GenericMeasure.Types, Dictionary<DateTime, bool>> ToBeAggregated { get; private set; }

        /// <summary>
        /// True as soon as any flag under any type is true; an empty map or one holding only false
        /// flags gives false.
        /// </summary>
        public bool HasToBeAggregated
        {
            get
            {
                if (ToBeAggregated == null || ToBeAggregated.Count == 0)
                    return false;

                foreach (GenericMeasure.Types type in ToBeAggregated.Keys)
                    foreach (DateTime time in ToBeAggregated[type].Keys)
                        if (ToBeAggregated[type][time])
                            return true;

                return false;
            }
        }

        /// <summary>
        /// Results of Aggregate, filled only for flagged times; a time already present here is
        /// skipped with a warning on later passes.
        /// </summary>
        public Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>> AggregatedMeasures { get; private set; }

        public bool HasAggregatedMeasure => AggregatedMeasures != null && AggregatedMeasures.Count > 0;

        /// <summary>
        /// Raw per-device measures; the Aggregate of a parent device reads these from each
        /// associated device.
        /// </summary>
        public Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>> Measures { get; private set; }

        public bool HasMeasure => Measures != null && Measures.Count > 0;

        /// <summary>
        /// Same as ToBeAggregated with an extra outer key for the class id, read by
        /// AggregateClassified.
        /// </summary>
        public Dictionary<int, Dictionary<GenericMeasure.Types, Dictionary<DateTime, bool>>> ClassifiedToBeAggregated { get; private set; }

        public bool HasClassifiedToBeAggregated
        {
            get
            {
                if (ClassifiedToBeAggregated == null || ClassifiedToBeAggregated.Count == 0)
                    return false;

                foreach (int cl in ClassifiedToBeAggregated.Keys)
                    foreach (GenericMeasure.Types type in ClassifiedToBeAggregated[cl].Keys)
                        foreach (DateTime time in ClassifiedToBeAggregated[cl][type].Keys)
                            if (ClassifiedToBeAggregated[cl][type][time])
                                return true;

                return false;
            }
        }

        /// <summary>
        /// Results of AggregateClassified, nested class, then type, then time.
        /// </summary>
        public Dictionary<int, Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>>> AggregatedClassifiedMeasures { get; private set; }

        public bool HasAggregatedClassifiedMeasure => AggregatedClassifiedMeasures != null && AggregatedClassifiedMeasures.Count > 0;

        public Dictionary<int, Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>>> ClassifiedMeasures { get; private set; }

        public bool HasClassifiedMeasures => ClassifiedMeasures != null && ClassifiedMeasures.Count > 0;


        /// <summary>
        /// Every collection starts empty rather than null, so the Has* properties return false
        /// until data is added.
        /// </summary>
        public GenericDevice(int id, int timeResolution)
        {
            Id = id;
            TimeResolution = timeResolution;

            AssociatedDevices = new Dictionary<int, GenericDevice>();

            Classes = new HashSet<int>();

            ToBeAggregated = new Dictionary<GenericMeasure.Types, Dictionary<DateTime, bool>>();

            AggregatedMeasures = new Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>>();

            Measures = new Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>>();

            ClassifiedToBeAggregated = new Dictionary<int, Dictionary<GenericMeasure.Types, Dictionary<DateTime, bool>>>();

            AggregatedClassifiedMeasures = new Dictionary<int, Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>>>();

            ClassifiedMeasures = new Dictionary<int, Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>>>();
        }

        /// <summary>
        /// Inner dictionaries are emptied before their parents so that any other holder of a
        /// reference to an inner map also sees it emptied.
        /// </summary>
        public void Dispose()
        {
            Classes.Clear();

            AssociatedDevices.Clear();

            foreach (Dictionary<DateTime, bool> d in ToBeAggregated.Values) d.Clear();
            ToBeAggregated.Clear();

            foreach (Dictionary<DateTime, GenericMeasure> d in AggregatedMeasures.Values) d.Clear();
            AggregatedMeasures.Clear();

            foreach (Dictionary<DateTime, GenericMeasure> d in Measures.Values) d.Clear();
            Measures.Clear();

            foreach (Dictionary<GenericMeasure.Types, Dictionary<DateTime, bool>> d1 in ClassifiedToBeAggregated.Values)
            {
                foreach (Dictionary<DateTime, bool> d2 in d1.Values) d2.Clear();
                d1.Clear();
            }
            ClassifiedToBeAggregated.Clear();

            foreach(Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>> d1 in AggregatedClassifiedMeasures.Values)
            {
                foreach (Dictionary<DateTime, GenericMeasure> d2 in d1.Values) d2.Clear();
                d1.Clear();
            }
            AggregatedClassifiedMeasures.Clear();


            foreach (Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>> d1 in ClassifiedMeasures.Values)
            {
                foreach (Dictionary<DateTime, GenericMeasure> d2 in d1.Values) d2.Clear();
                d1.Clear();
            }
            ClassifiedMeasures.Clear();


            // Runs after the shared collections are cleared, so subclasses release only their own
            // data.
            DisposeData();

            GC.SuppressFinalize(this);
        }

        public abstract void DisposeData();

        /// <summary>
        /// Builds AggregatedMeasures from the associated devices' Measures; does nothing when there
        /// are no associated devices.
        /// </summary>
        public void Aggregate()
        {
            if (!HasAssociatedDevices) return;

            // Union of timestamps per type across associated devices; the HashSet keeps a time
            // once even when several devices report it.
            var aggregator = new Dictionary<GenericMeasure.Types, HashSet<DateTime>>();
            foreach (GenericDevice ad in AssociatedDevices.Values.Where(ad => ad.HasMeasure))
            {
                foreach (GenericMeasure.Types type in ad.Measures.Keys)
                {
                    if (!aggregator.ContainsKey(type)) aggregator.Add(type, new HashSet<DateTime>());

                    foreach (DateTime time in ad.Measures[type].Keys)
                        if (!aggregator[type].Contains(time)) 
                            aggregator[type].Add(time);
                }
            }

            foreach (GenericMeasure.Types type in aggregator.Keys)
            {
                // A type with no entry in ToBeAggregated is ignored entirely, even if associated
                // devices report it.
                if (ToBeAggregated.ContainsKey(type))
                {
                    if (!AggregatedMeasures.ContainsKey(type)) AggregatedMeasures.Add(type, new Dictionary<DateTime, GenericMeasure>());

                    foreach (DateTime time in aggregator[type])
                    {
                        // Both checks are needed: the time must be listed and its flag must be
                        // true.
                        if (ToBeAggregated[type].ContainsKey(time) && ToBeAggregated[type][time])
                        {
                            if (AggregatedMeasures[type].ContainsKey(time))
                            {
                                Util.Logger.Instance.Warning($"Measure of type '{type}' already aggregated on {DeviceName(Type)} {Id}", null);
                                continue;
                            }

                            // Creates the type-specific collection that knows how to combine
                            // measures; a null result skips only this time and the pass continues.
                            GenericMeasures measures = GenericMeasures.CreateInstance(type);
                            if (measures == null)
                            {
                                Util.Logger.Instance.Error($"{DeviceName(Type)} {Id} cannot aggregate '{type}' measures. Type not recognize", null);
                                continue;
                            }

                            // N counts contributing devices; accuracies keeps only values in the
                            // range 0 to 100.
                            int N = 0;
                            List<float> accuracies = new List<float>(AssociatedDevices.Count);


                            foreach (GenericDevice ad in AssociatedDevices.Values.Where(ad => ad.HasMeasure))
                            {
                                if (ad.Measures.ContainsKey(type) && ad.Measures[type].ContainsKey(time))
                                {
                                    GenericMeasure m = ad.Measures[type][time];
                                    // An out-of-range accuracy still lets the measure be combined
                                    // and counted in N, but it makes N differ from
                                    // accuracies.Count, which forces the fallback formula below.
                                    if (m.Accuracy >= 0 && m.Accuracy <= 100) accuracies.Add(m.Accuracy);
                                    measures.Add(m);
                                    N++;
                                }
                            }

                            // Avoids calling Aggregate on an empty collection.
                            if (measures.Count == 0) continue;

                            GenericMeasure aggregated = measures.Aggregate(time);
                            // If every associated device contributed and all gave a valid
                            // accuracy, the result is their mean, for example 90, 80, 100 and 70
                            // give 85. Otherwise it is the share of associated devices that
                            // contributed, so 3 of 4 gives 75. The float cast prevents integer
                            // division from giving 0.
                            aggregated.Accuracy = (N == AssociatedDevices.Count && N == accuracies.Count) ? MathFunction.Average(accuracies.ToArray()) : (float)N / AssociatedDevices.Count * 100.0f;
                            AggregatedMeasures[type].Add(time, aggregated);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Classified counterpart of Aggregate, repeating the same steps for each class id found
        /// among the associated devices.
        /// </summary>
        public void AggregateClassified()
        {
            if (!HasAssociatedDevices) return;

            // Union of timestamps per class and type, built like the unclassified one.
            var aggregator = new Dictionary<int, Dictionary<GenericMeasure.Types, HashSet<DateTime>>>();
            foreach (GenericDevice ad in AssociatedDevices.Values.Where(ad => ad.HasClassifiedMeasures))
            {
                foreach (int cl in ad.ClassifiedMeasures.Keys)
                {
                    if (!aggregator.ContainsKey(cl)) aggregator.Add(cl, new Dictionary<GenericMeasure.Types, HashSet<DateTime>>());

                    foreach (GenericMeasure.Types type in ad.ClassifiedMeasures[cl].Keys)
                    {
                        if (!aggregator[cl].ContainsKey(type)) aggregator[cl].Add(type, new HashSet<DateTime>());

                        foreach (DateTime time in ad.ClassifiedMeasures[cl][type].Keys)
                            if (!aggregator[cl][type].Contains(time))
                                aggregator[cl][type].Add(time);
                    }
                }
            }

            foreach (int cl in aggregator.Keys)
            {
                // Classes with no entry in ClassifiedToBeAggregated are skipped, as are types
                // missing under a flagged class.
                if (ClassifiedToBeAggregated.ContainsKey(cl))
                {
                    if (!AggregatedClassifiedMeasures.ContainsKey(cl)) AggregatedClassifiedMeasures.Add(cl, new Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>>());

                    foreach (GenericMeasure.Types type in aggregator[cl].Keys)
                    {
                        if (ClassifiedToBeAggregated[cl].ContainsKey(type))
                        {
                            if (!AggregatedClassifiedMeasures[cl].ContainsKey(type)) AggregatedClassifiedMeasures[cl].Add(type, new Dictionary<DateTime, GenericMeasure>());

                            foreach (DateTime time in aggregator[cl][type])
                            {
                                if (ClassifiedToBeAggregated[cl][type].ContainsKey(time) && ClassifiedToBeAggregated[cl][type][time])
                                {
                                    if (AggregatedClassifiedMeasures[cl][type].ContainsKey(time))
                                    {
                                        Util.Logger.Instance.Warning($"Measure of type '{type}' already aggregated on {DeviceName(Type)} {Id}", null);
                                        continue;
                                    }

                                    GenericMeasures measures = GenericMeasures.CreateInstance(type);
                                    if (measures == null)
                                    {
                                        Util.Logger.Instance.Error($"{DeviceName(Type)} {Id}, class {cl} cannot aggregate '{type}' measures. Type not recognize", null);
                                        // Unlike Aggregate, an unrecognised type here returns from
                                        // the method, so any remaining classes, types and times
                                        // are left unaggregated in this call.
                                        return;
                                    }

                                    int N = 0;
                                    List<float> accuracies = new List<float>(AssociatedDevices.Count);

                                    foreach (GenericDevice ad in AssociatedDevices.Values.Where(ad => ad.HasClassifiedMeasures))
                                    {
                                        // All three keys are checked in turn because a device may
                                        // hold the class without the type, or the type without
                                        // this time.
                                        if (ad.ClassifiedMeasures.ContainsKey(cl) &&
                                            ad.ClassifiedMeasures[cl].ContainsKey(type) &&
                                            ad.ClassifiedMeasures[cl][type].ContainsKey(time))
                                        {
                                            GenericMeasure m = ad.ClassifiedMeasures[cl][type][time];
                                            if (m.Accuracy >= 0 && m.Accuracy <= 100) accuracies.Add(m.Accuracy);
                                            measures.Add(m);
                                            N++;
                                        }
                                    }

                                    if (measures.Count == 0) continue;

                                    GenericMeasure aggregated = measures.Aggregate(time);
                                    // Same accuracy rule as in Aggregate; AssociatedDevices.Count
                                    // includes devices with no classified measures, so they lower
                                    // the fallback percentage.
                                    aggregated.Accuracy = (N == AssociatedDevices.Count && N == accuracies.Count) ? MathFunction.Average(accuracies.ToArray()) : (float)N / AssociatedDevices.Count * 100.0f;
                                    AggregatedClassifiedMeasures[cl][type].Add(time, aggregated);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
