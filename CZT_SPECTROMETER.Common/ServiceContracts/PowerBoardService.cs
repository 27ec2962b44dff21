/*
 * Defines the power board service contract, which reads and sets the voltage and reads the battery
 * level. PowerBoardState bundles the status, the current voltage, the set voltage and the battery
 * level so that one call returns them all.
 */
using CZT_SPECTROMETER.Common.Model;
using System.ServiceModel;

namespace CZT_SPECTROMETER.Common.ServiceContracts
{
    public struct PowerBoardState
    {
        public Status Status;
        public double CurrentVoltage;
        public double SettedVoltage;            
        public double BatteryLevel;
    }

    [ServiceContract]
    public interface IPowerBoardService
    {
        [OperationContract]
        Status GetStatus();
        [OperationContract]
        bool SetVoltage(int voltage);
        [OperationContract]
        double GetCurrentVoltage();
        [OperationContract]
        double GetSetVoltage();
        [OperationContract]
        double GetBatteryLevel();
        [OperationContract]
        PowerBoardState GetState();
    }
}
