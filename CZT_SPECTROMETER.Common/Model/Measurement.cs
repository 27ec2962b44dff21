/*
 * Defines the kinds of measurement and the measurement record, which ties a start time, an
 * optional stop time, notes, one histogram and its logged events together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CZT_SPECTROMETER.Common.Model
{
    /// <exclude/>
    public enum Types
    {
        None = 0,
        Calibration,
        Inside,
        Outside
    }

    public class Measurement
    {
        [Key]
        public int ID { get; set; }
        public Types? Type { get; set; }
        public DateTime Start { get; set; }
        public DateTime? Stop { get; set; }
        public string Notes { get; set; }
        public Histogram Histogram { get; set; }
        public virtual ICollection<Event> Events { get; set; }
        public bool Synchronised { get; set; }   
    }
}
