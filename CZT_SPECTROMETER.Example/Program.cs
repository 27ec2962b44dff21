/*
 * Parses each command-line argument as an energy, fills a 100-bin spectrum over 0 to 1000 with
 * them, and saves it as a new measurement with one event per energy, together with a config row. A
 * second context then reads every stored measurement back from the database. It exports them, plus
 * this run's events and spectrum, as CSV files through the column maps and as a JSROOT JSON file.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CZT_SPECTROMETER.Common;
using CZT_SPECTROMETER.Common.Model;
using CZT_SPECTROMETER.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CZT_SPECTROMETER.Example
{
    /// <summary>
    /// Fills a spectrum with the energies given as arguments, stores it as a measurement, then
    /// writes the stored measurements, and the events and spectrum of this one, in the current folder.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // Invariant culture makes "661.7" parse the same under any locale; an argument that is
            // not a number throws FormatException before anything is stored.
            var energies = args.Select(a => double.Parse(a, CultureInfo.InvariantCulture)).ToList();
            // 100 bins over 0 to 1000 gives 10 keV per bin, so 662 lands in the bin covering 660
            // to 670.
            var histogram = new Histogram("Spectrum", "Energy [keV]", "Counts", 100, 0, 1000);
            energies.ForEach(histogram.Fill);
            var measurement = new Measurement
            {
                Type = Types.None,
                Start = DateTime.Now,
                Stop = DateTime.Now,
                Notes = "example",
                Histogram = histogram,
                Events = energies.Select(e => new Event { TimeStamp = DateTimeOffset.Now.ToUnixTimeMilliseconds(), Energy = e }).ToList()
            };

            using (var context = new MeasurementContext())
            {
                context.Measurement.Add(measurement);
                context.Config.Add(new Config { A = 1, B = 0 });
                context.SaveChanges();
            }

            using (var context = new MeasurementContext())
            {
                // A fresh context reads the rows from the database rather than the objects the
                // first one tracked; measurement.ID was filled in by SaveChanges.
                var measurements = context.Measurement.Include(m => m.Histogram).OrderBy(m => m.ID).ToList();
                var stored = measurements.Single(m => m.ID == measurement.ID);
                Write<MeasurementMap, Measurement>("measurements.csv", measurements);
                Write<EventMap, Event>("events.csv", stored.Events);
                Write<HistogramMap, Histogram>("histogram.csv", new[] { stored.Histogram });
                File.WriteAllText("histogram.json", JsonConvert.SerializeObject(new JSROOTHistogram(stored.Histogram)));
                Console.WriteLine("wrote histogram.json");
            }
        }

        static void Write<TMap, T>(string path, IEnumerable<T> records) where TMap : ClassMap<T>
        {
            using (var writer = new StreamWriter(path))
            using (var csv = new CsvWriter(writer))
            {
                csv.Configuration.RegisterClassMap<TMap>();
                csv.WriteRecords(records);
            }
            Console.WriteLine("wrote " + path + " (" + records.Count() + " rows)");
        }
    }
}
