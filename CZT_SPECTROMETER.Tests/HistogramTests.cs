/*
 * Checks how Fill sorts values into an underflow slot, the range bins and an overflow slot.
 */
using CZT_SPECTROMETER.Common.Model;
using Xunit;

namespace CZT_SPECTROMETER.Tests
{
    public class HistogramTests
    {
        [Fact]
        public void FillCountsUnderflowRangeBinAndOverflow()
        {
            var histogram = new Histogram("Spectrum", "Energy", "Counts", 10, 0, 100);
            histogram.Fill(-1);
            histogram.Fill(25);
            histogram.Fill(100);
            histogram.Fill(250);

            // With 10-wide bins, 25 lands in slot 3; 100 equals Max and counts as overflow.
            Assert.Equal(new[] { 1, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 2 }, histogram.Bins);
        }
    }
}
