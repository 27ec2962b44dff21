/*
 * Defines the weather service contract and the data it returns. MeteoData has private setters, so
 * its values come only from the constructor or from deserialization. MeteoState pairs that data
 * with the service status.
 */
using CZT_SPECTROMETER.Common.Model;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace CZT_SPECTROMETER.Common.ServiceContracts
{
    [DataContract]
    public class MeteoData
    {
        [DataMember]
        public double Temperature { get; private set; }
        [DataMember]
        public double Humidity { get; private set; }
        [DataMember]
        public double Pressure { get; private set; }

        public MeteoData(double temperature, double humidity, double pressure)
        {
            Temperature = temperature;
            Humidity = humidity;
            Pressure = pressure;
        }

        public MeteoData()
        {

        }

        /// <summary>
        /// Formats the values with the current culture's number format, for example "temp: 21.5C,
        /// hum: 40%, pres: 1013hpa".
        /// </summary>
        public override string ToString()
        {
            return string.Format("temp: {0}C, hum: {1}%, pres: {2}hpa", Temperature, Humidity, Pressure);
        }
    }

    [ServiceContract]
    public interface IMeteoService
    {
        [OperationContract]
        Status GetStatus();
        [OperationContract]
        MeteoData GetMeteoData();
        [OperationContract]
        MeteoState GetState();
    }

    public struct MeteoState
    {
        public Status Status;
        public MeteoData MeteoData;
    }
}
