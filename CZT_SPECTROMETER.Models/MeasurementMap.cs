/*
 * Maps Measurement records to CSV through CsvHelper, one column per listed property, each named
 * after its property.
 */
using CsvHelper.Configuration;
using CZT_SPECTROMETER.Common.Model;

namespace CZT_SPECTROMETER.Models
{
    public sealed class MeasurementMap : ClassMap<Measurement>
    {
        public MeasurementMap()
        {
            Map(m => m.Type);
            Map(m => m.Start);
            Map(m => m.Stop);
            Map(m => m.Notes);
        }

    }
}
