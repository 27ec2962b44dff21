/*
 * Service contract that clients use to run a measurement. The measurement is raw, or calibrated
 * with the two coefficients a and b with or without GPS. The client then stops it, with or without
 * saving notes, and reads back the histograms and the logged events.
 */
using CZT_SPECTROMETER.Common.Model;
using System.Collections.Generic;
using System.ServiceModel;

namespace CZT_SPECTROMETER.Common.ServiceContracts
{
    [ServiceContract]
    public interface IMeasurementService
    {
        [OperationContract]
        Status GetStatus();
        [OperationContract]
        Types GetMeasurementType();
        [OperationContract]
        bool StartRawMeasurement();
        [OperationContract]
        bool StartMeasurement(double a, double b);
        [OperationContract]
        bool StartMeasurementWithGPS(double a, double b);
        [OperationContract]
        bool StopWithoutSave();
        [OperationContract]
        bool StopWithSave(string notes);
        [OperationContract]
        Histogram GetHistogram();
        [OperationContract]
        Histogram GetMobileHistogram();
        [OperationContract]
        List<Event> GetDataLog();
    }
}
