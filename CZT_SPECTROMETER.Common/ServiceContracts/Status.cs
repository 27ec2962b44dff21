/*
 * Enumerates the states that each service contract reports through GetStatus.
 */
namespace CZT_SPECTROMETER.Common.ServiceContracts
{
    public enum Status
    {
        Connected = 0,
        Working,
        Error,
        NotUsed,
        Initializing
    }
}
