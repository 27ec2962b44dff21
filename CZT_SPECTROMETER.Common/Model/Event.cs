/*
 * Holds one detected event: its timestamp, its energy and optional weather and position readings.
 * Members marked DataMember travel over the service contracts, while ID and MeasurementID stay out
 * of the serialized form.
 */
using System.Runtime.Serialization;

namespace CZT_SPECTROMETER.Common.Model
{
    [DataContract]
    public class Event
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int ID { get; set; }
        /// <summary>
        /// MeasurementID is not a DataMember, so an event read from the data log carries no link
        /// back to its measurement.
        /// </summary>
        public int MeasurementID { get; set; }
        [DataMember]
        public long TimeStamp { get; set; }        
        [DataMember]
        public double Energy { get; set; }        
        /// <summary>
        /// The readings from here down are nullable and may stay null, while TimeStamp and Energy
        /// always hold a value.
        /// </summary>
        [DataMember]
        public double? Temperature { get; set; }
        [DataMember]
        public double? Humidity { get; set; }
        [DataMember]
        public double? Pressure { get; set; }
        [DataMember]
        public double? Lognitude { get; set; }
        [DataMember]
        public double? Latitude { get; set; }
        [DataMember]
        public double? HorizontalAccuracy { get; set; }
        [DataMember]
        public double? Altitude { get; set; }
        [DataMember]
        public double? VerticalAccuracy { get; set; }
        [DataMember]
        public double? Course { get; set; }
        [DataMember]
        public double? Speed { get; set; }
    }
}
