using System.ComponentModel.DataAnnotations;

namespace CZT_SPECTROMETER.Common.Model
{
    /// <summary>
    /// Class to Keep Coeficients for converting ADC chanell to Energy value
    /// </summary>
    public class Config
    {
        /// <summary>
        /// The calibration pair A and B has no link to any measurement.
        /// </summary>
        [Key]
        public int ID { get; set; }
        public double A { get; set; }
        public double B { get; set; }
    }
}
