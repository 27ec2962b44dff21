/*
 * Creates client proxies for the local spectrometer services over named pipes. Each getter passes
 * a pipe name to GetClient, which appends it to a fixed net.pipe base address and builds a channel
 * for that contract.
 */
using CZT_SPECTROMETER.Common.ServiceContracts;
using System;
using System.ServiceModel;

namespace CZT_SPECTROMETER.Common
{
    public static class WCFClients
    {
        public static IMeasurementService GetMeasurementServiceClient()
        {
            return GetClient<IMeasurementService>("Measurement");
        }

        public static IFastADCService GetFastADCServiceClient()
        {
            return GetClient<IFastADCService>("FastADC");
        }

        public static IMeteoService GetMeteoServiceClient()
        {
            return GetClient<IMeteoService>("Meteo");
        }

        public static IGPSService GetGPSServiceClient()
        {
            return GetClient<IGPSService>("GPS");
        }

        public static IPowerBoardService GetPowerBoardServiceClient()
        {
            return GetClient<IPowerBoardService>("PowerBoard");
        }

        static T GetClient<T>(string namedPipe)
        {
            namedPipe = "net.pipe://localhost/CZT_SPECTROMETER/" + namedPipe;
            // Each call builds a new ChannelFactory and channel. Received messages above 300000
            // bytes are rejected, and opening, sending and closing each time out after one minute.
            var factory = new ChannelFactory<T>(new NetNamedPipeBinding()
            {
                MaxReceivedMessageSize = 300000,
                OpenTimeout = TimeSpan.FromMinutes(1),
                SendTimeout = TimeSpan.FromMinutes(1),
                CloseTimeout = TimeSpan.FromMinutes(1)
            },
            new EndpointAddress(namedPipe));
            return factory.CreateChannel();
        }
    }
}
