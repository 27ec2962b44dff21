/*
 * Service contract for the fast ADC: it reports status, starts and stops acquisition, and returns
 * an energy value as an integer.
 */
using System.ServiceModel;

namespace CZT_SPECTROMETER.Common.ServiceContracts
{
    [ServiceContract]
    public interface IFastADCService
    {
        [OperationContract]
        Status GetStatus();
        [OperationContract]
        bool Start();
        [OperationContract]
        bool Stop();
        [OperationContract()]
        int GetEnergy();
    }
}
