/*
 * Checks that DataGenerator, once started, appends random timestamped points to TheData, keeps
 * only the newest 30, and that Stop halts new points until Start runs again. Each test records
 * every added point through a CollectionChanged handler, polls until enough ticks arrive, then
 * stops the generator before asserting. The recorded list is locked because the handler can run on
 * the timer's thread while the test thread reads it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using CommonHelpers.Models;
using Xunit;

namespace QuavoTia.Tests
{
    /// <summary>
    /// The Start and Stop jobs of MainPage, run on DataGenerator as MainPage makes it but with a
    /// short interval.
    /// </summary>
    public class DataGeneratorTests
    {
        private static readonly TimeSpan Interval = TimeSpan.FromMilliseconds(5);

        [Fact]
        public void Start_KeepsTheNewest30RandomPointsInOrder()
        {
            var generator = new DataGenerator(Interval);
            var added = RecordAdded(generator);
            var begin = DateTime.Now;

            generator.Start();
            // Waiting for 45 points means at least 15 must already have been dropped, so a missing
            // trim would show.
            WaitUntil(() => CountOf(added) >= 45);
            generator.Stop();
            var end = DateTime.Now;

            // Reference comparison requires TheData to hold the very same point objects, in the
            // order they were added.
            Assert.Equal<object>(added.Skip(added.Count - 30), generator.TheData, ReferenceEqualityComparer.Instance);
            Assert.All(generator.TheData, point => Assert.True(point.Value >= 0 && point.Value < 1));
            Assert.All(generator.TheData, point => Assert.InRange(point.Date, begin, end));
            for (int i = 1; i < generator.TheData.Count; i++)
                Assert.True(generator.TheData[i - 1].Date <= generator.TheData[i].Date);
            // More than one distinct value rules out a constant value.
            Assert.True(generator.TheData.Select(point => point.Value).Distinct().Count() > 1);
        }

        [Fact]
        public void Stop_HaltsTheTicksUntilStartAgain()
        {
            var generator = new DataGenerator(Interval);
            var added = RecordAdded(generator);

            generator.Start();
            WaitUntil(() => CountOf(added) > 0);
            generator.Stop();
            int stoppedAt = CountOf(added);

            // Forty intervals (200 ms) with no new point shows that no tick ran after Stop
            // returned.
            Thread.Sleep(Interval * 40);
            Assert.Equal(stoppedAt, CountOf(added));

            generator.Start();
            WaitUntil(() => CountOf(added) > stoppedAt);
            generator.Stop();
        }

        // Keeps every point added to TheData, as MainPage's CollectionChanged handler sees it.
        private static List<ChartDataPoint> RecordAdded(DataGenerator generator)
        {
            var added = new List<ChartDataPoint>();
            generator.TheData.CollectionChanged += (sender, e) =>
            {
                // Removals made by the trimming are ignored, so the list keeps every point ever
                // added.
                if (e.Action == NotifyCollectionChangedAction.Add)
                    lock (added) added.AddRange(e.NewItems.Cast<ChartDataPoint>());
            };
            return added;
        }

        private static int CountOf(List<ChartDataPoint> added)
        {
            lock (added) return added.Count;
        }

        private static void WaitUntil(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                // Fails the test instead of hanging if ticks never come.
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(60), "timed out waiting for ticks");
                Thread.Sleep(10);
            }
        }
    }
}
