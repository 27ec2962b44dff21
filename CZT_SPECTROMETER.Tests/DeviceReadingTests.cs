/*
 * Checks two device reading types: Position replaces NaN with fallback values when a property is
 * set, and MeteoData keeps its values through a DataContractSerializer round trip.
 */
using CZT_SPECTROMETER.Common.ServiceContracts;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

namespace CZT_SPECTROMETER.Tests
{
    public class DeviceReadingTests
    {
        [Fact]
        public void PositionTurnsNaNIntoDefaults()
        {
            var position = new Position { Latitude = double.NaN, Speed = double.NaN, HorizontalAccuracy = double.NaN, VerticalAccuracy = 2.5 };

            Assert.Equal(0, position.Latitude);
            Assert.Equal(0, position.Speed);
            // A NaN horizontal accuracy becomes 99 rather than 0, while a real value such as 2.5
            // is kept.
            Assert.Equal(99, position.HorizontalAccuracy);
            Assert.Equal(2.5, position.VerticalAccuracy);
        }

        [Fact]
        public void MeteoDataKeepsItsValuesThroughDataContractSerialization()
        {
            var serializer = new DataContractSerializer(typeof(MeteoData));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, new MeteoData(21.5, 40, 1013));
                // Rewinds the stream so ReadObject starts at the written data.
                stream.Position = 0;
                var read = (MeteoData)serializer.ReadObject(stream);

                Assert.Equal("temp: 21.5C, hum: 40%, pres: 1013hpa", read.ToString());
            }
        }
    }
}
