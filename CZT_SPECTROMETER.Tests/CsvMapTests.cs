/*
 * Checks that each CSV class map writes its header and one record with the columns in mapped
 * order, using a helper that writes into a string and splits it into rows.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CZT_SPECTROMETER.Common.Model;
using CZT_SPECTROMETER.Models;
using System;
using System.IO;
using Xunit;

namespace CZT_SPECTROMETER.Tests
{
    public class CsvMapTests
    {
        static string[] Write<TMap, T>(T record) where TMap : ClassMap<T>
        {
            using (var text = new StringWriter())
            using (var csv = new CsvWriter(text))
            {
                csv.Configuration.RegisterClassMap<TMap>();
                csv.WriteRecords(new[] { record });
                // Flushing pushes rows buffered in the CSV writer into the StringWriter before it
                // is read; splitting on CRLF then drops the empty piece after the last row.
                csv.Flush();
                return text.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        [Fact]
        public void MapsWriteTheirColumnsInMappedOrder()
        {
            var @event = new Event { TimeStamp = 7, Energy = 662, Temperature = 21, Pressure = 1013, Latitude = 50, Lognitude = 19 };
            // Humidity is left unset, so its column is written empty.
            Assert.Equal(new[] { "TimeStamp,Energy,Temperature,Pressure,Humidity,Latitude,Lognitude", "7,662,21,1013,,50,19" },
                Write<EventMap, Event>(@event));

            var histogram = new Histogram("Spectrum", "Energy", "Counts", 1, 0, 10);
            histogram.Fill(5);
            // With one bin over 0 to 10, filling 5 gives underflow 0, range bin 1 and overflow 0,
            // joined by pipes.
            Assert.Equal(new[] { "Title,XAxisTitle,YAxisTitle,BinCount,Min,Max,Bins", "Spectrum,Energy,Counts,1,0,10,0|1|0" },
                Write<HistogramMap, Histogram>(histogram));

            var start = new DateTime(2024, 5, 1, 12, 0, 0);
            var measurement = new Measurement { Type = Types.Outside, Start = start, Notes = "roof" };
            Assert.Equal(new[] { "Type,Start,Stop,Notes", "Outside," + start + ",,roof" },
                Write<MeasurementMap, Measurement>(measurement));
        }
    }
}
