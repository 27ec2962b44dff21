/*
 * Tells CsvHelper how to map Event records to CSV: each of the seven listed properties becomes one
 * column, named after the property.
 */
using CsvHelper.Configuration;
using CZT_SPECTROMETER.Common.Model;

namespace CZT_SPECTROMETER.Models
{
    public sealed class EventMap : ClassMap<Event>
    {
        public EventMap()
        {
            Map(m => m.TimeStamp);
            Map(m => m.Energy);
            Map(m => m.Temperature);
            Map(m => m.Pressure);
            Map(m => m.Humidity);
            Map(m => m.Latitude);
            Map(m => m.Lognitude);
        }

    }
}
