/*
 * Checks the JSROOT TH1F JSON built from a histogram, including the statistics lines computed from
 * its bins, and that a histogram without bins throws.
 */
using CZT_SPECTROMETER.Common.Model;
using CZT_SPECTROMETER.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using Xunit;

namespace CZT_SPECTROMETER.Tests
{
    public class JSROOTHistogramTests
    {
        [Fact]
        public void SerializesTH1FWithStatisticsFromTheBins()
        {
            // Bins holds underflow, two range bins and overflow, so fNcells is 4 and the entries
            // total is 3+1+3+7 = 14.
            var histogram = new Histogram("Spectrum", "Energy", "Counts", 2, 0, 10) { Bins = { [0] = 3, [1] = 1, [2] = 3, [3] = 7 } };

            var json = JObject.Parse(JsonConvert.SerializeObject(new JSROOTHistogram(histogram)));

            Assert.Equal("TH1F", (string)json["_typename"]);
            Assert.Equal("Spectrum", (string)json["fTitle"]);
            Assert.Equal(14f, (float)json["fEntries"]);
            Assert.Equal(4, (int)json["fNcells"]);
            Assert.Equal(new[] { 3, 1, 3, 7 }, json["fArray"].ToObject<int[]>());
            var lines = json["fFunctions"]["arr"][0]["fLines"]["arr"];
            Assert.Equal("Entries\t=\t14", (string)lines[1]["fTitle"]);
            // The mean uses only the range bins, with centres 2.5 and 7.5: (1×2.5 + 3×7.5) / 4 =
            // 6.25.
            Assert.Equal("Mean\t=\t6.25", (string)lines[2]["fTitle"]);
            Assert.Equal("Underflow\t=\t3", (string)lines[3]["fTitle"]);
            Assert.Equal("Owerflow\t=\t7", (string)lines[4]["fTitle"]);
        }

        [Fact]
        public void HistogramWithNoBinsThrows()
        {
            Assert.Throws<IndexOutOfRangeException>(() => new JSROOTHistogram(new Histogram()));
        }
    }
}
