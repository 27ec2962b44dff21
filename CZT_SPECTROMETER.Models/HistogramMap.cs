/*
 * Maps Histogram records to CSV through CsvHelper; the six scalar properties map directly, and the
 * bin collection becomes one field.
 */
using CsvHelper.Configuration;
using System.Linq;
using CZT_SPECTROMETER.Common.Model;

namespace CZT_SPECTROMETER.Models
{
    public sealed class HistogramMap : ClassMap<Histogram>
    {
        public HistogramMap()
        {
            Map(m => m.Title);
            Map(m => m.XAxisTitle);
            Map(m => m.YAxisTitle);
            Map(m => m.BinCount);
            Map(m => m.Min);
            Map(m => m.Max);
            // Writing bins 3, 5 and 0 gives the single field 3|5|0.
            Map(m => m.Bins)
                .ConvertUsing(m => string.Join("|", m.Bins));

        }
    }
}
