/*
 * Defines the GPS service contract and the position it reports. The setters of Position replace
 * NaN with a default: 0 for coordinates, altitude, speed and course, and 99 for both accuracies.
 * Consumers therefore never read NaN from these properties. GPSState pairs a position with the
 * service status.
 */
using CZT_SPECTROMETER.Common.Model;
using System.ServiceModel;

namespace CZT_SPECTROMETER.Common.ServiceContracts
{
   public class Position
    {
       private double _latitude;
       public double Latitude
       {
           get { return _latitude; }
           set { _latitude = NanToDefault(value); }
       }

       private double _longitude;
       public double Longitude
       {
           get { return _longitude; }
           set { _longitude = NanToDefault(value); }
       }

       private double _altitude;
       public double Altitude
       {
           get { return _altitude; }
           set { _altitude = NanToDefault(value); }
       }

       private double _speed;
       public double Speed {
           get { return _speed; }
           set { _speed = NanToDefault(value); }
       }

       private double _course;
       public double Course
       {
           get { return _course; }
           set { _course = NanToDefault(value); }
       }

       /// <summary>
       /// The accuracy fields start at 99, the same as their NaN default, so an accuracy that was
       /// never set and one set to NaN read the same.
       /// </summary>
       private double _horizontalAccuracy = 99;
       public double HorizontalAccuracy
       {
           get { return _horizontalAccuracy; }
           set { _horizontalAccuracy = NanToDefault(value, 99); }
       }

       private double _verticalAccuracy = 99;
       public double VerticalAccuracy
       {
           get { return _verticalAccuracy; }
           set { _verticalAccuracy = NanToDefault(value, 99); }
       }

       /// <summary>
       /// ValidPosition is a plain flag that the other properties do not set, so a zero position
       /// may be marked either way.
       /// </summary>
       public bool ValidPosition { get; set; }

       /// <summary>
       /// NanToDefault(double.NaN, 99) returns 99 and NanToDefault(12.3) returns 12.3. Infinities
       /// are not NaN and pass through unchanged.
       /// </summary>
       static double NanToDefault(double value, double defaultValue = 0)
       {
           return double.IsNaN(value) ? defaultValue : value;
       }
   }

    public struct GPSState
    {
       public Status Status;
       public Position GeoPosition;
    }

    [ServiceContract]
    public interface IGPSService
    {
        [OperationContract]
        Status GetStatus();
        [OperationContract]
        bool Start();
        [OperationContract]
        bool Stop();
        [OperationContract]
        Position GetPosition();
        [OperationContract]
        GPSState GetState();
    }
}
