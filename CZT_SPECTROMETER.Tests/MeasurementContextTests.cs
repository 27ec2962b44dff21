/*
 * Checks that the Entity Framework context stores a measurement with its histogram, its events and
 * a config row, and reads them back in a new context. It also checks how the histogram's database
 * column turns bins to and from JSON text.
 */
using CZT_SPECTROMETER.Common;
using CZT_SPECTROMETER.Common.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Xunit;

namespace CZT_SPECTROMETER.Tests
{
    public class MeasurementContextTests
    {
        [Fact]
        public void StoresAndReadsBackAMeasurementWithItsHistogramEventsAndConfig()
        {
            var histogram = new Histogram("Spectrum", "Energy", "Counts", 10, 0, 100);
            histogram.Fill(25);
            var start = new DateTime(2024, 5, 1, 12, 0, 0);
            var measurement = new Measurement
            {
                Type = Types.Inside,
                Start = start,
                Histogram = histogram,
                Events = new List<Event> { new Event { Energy = 25 }, new Event { Energy = 662 } }
            };
            var config = new Config { A = 1.5, B = -2 };
            using (var context = new MeasurementContext())
            {
                context.Measurement.Add(measurement);
                context.Config.Add(config);
                context.SaveChanges();
            }

            // A second context forces a read from the database instead of returning the objects
            // the first one tracked.
            using (var context = new MeasurementContext())
            {
                var read = context.Measurement.Include(m => m.Histogram).Single(m => m.ID == measurement.ID);
                Assert.Equal(Types.Inside, read.Type);
                Assert.Equal(start, read.Start);
                // Stop was never set, so it must come back null.
                Assert.Null(read.Stop);
                Assert.Equal(histogram.Bins, read.Histogram.Bins);
                // Events are compared by sorted energy, since the query does not fix their order.
                Assert.Equal(new[] { 25.0, 662 }, read.Events.Select(e => e.Energy).OrderBy(e => e));
                Assert.Equal(1.5, context.Config.Find(config.ID).A);
            }
        }

        [Fact]
        public void EmptyBinsAreStoredAsNullAndABlankColumnReadsAsNoBins()
        {
#pragma warning disable CS0618 // BinsJsonForDb is meant for Entity Framework, which is what is tested here
            var histogram = new Histogram();
            Assert.Null(histogram.BinsJsonForDb);
            // After JSON text has set the bins, a blank string must clear them instead of leaving
            // the earlier values.
            histogram.BinsJsonForDb = "[1,2]";
            histogram.BinsJsonForDb = " ";
#pragma warning restore CS0618
            Assert.Empty(histogram.Bins);
        }
    }
}
