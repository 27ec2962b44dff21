/*
 * Counts values into BinCount equal-width bins over the range from Min up to Max, with one extra
 * slot at each end for values outside it. Bins is a plain list in memory and on the wire, and
 * Entity Framework stores it through BinsJsonForDb as a JSON string.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.Serialization;

namespace CZT_SPECTROMETER.Common.Model
{
    [DataContract]
    public class Histogram
    {
        [NotMapped]
        [DataMember]
        public List<int> Bins { get; set; } = new List<int>();

        public Histogram() { }

        public Histogram(string title, string xAxisTitle, string yAxisTitle, int bins, int min, int max)
        {
            Title = title;
            XAxisTitle = xAxisTitle;
            YAxisTitle = yAxisTitle;
            BinCount = bins;
            // Index 0 counts values below Min and the last index counts values at or above Max, so
            // the list holds bins + 2 entries.
            Bins = new List<int>(new int[bins + 2]);
            Min = min;
            Max = max;
        }

        public void Fill(double value)
        {
            // With BinCount 10, Min 0 and Max 100, the value 25 gives floor(2.5) = 2 and goes to
            // Bins[3]. The value 100 gives 10, which is not below BinCount, so it goes to the last
            // slot. The value -1 gives floor(-0.1) = -1 and goes to Bins[0].
            value = Math.Floor(BinCount * ((value - Min) / (Max - Min)));
            if (value < 0)
                ++Bins[0];
            else if (value >= BinCount)
                ++Bins[Bins.Count -1];
            else
                ++Bins[(int)(value + 1)];
        }
      
        [Key]
        public int ID { get; set; }
        public int MeasurementID { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string XAxisTitle { get; set; }
        [DataMember]
        public string YAxisTitle { get; set; }
        [DataMember]
        public int BinCount { get; set; }
        [DataMember]
        public int Min { get; set; }
        [DataMember]
        public int Max { get; set; }

        [Obsolete("Only for Persistence by EntityFramework")]
        public string BinsJsonForDb
        {
            get
            {
                // A null or empty list is stored as null, and the setter turns null or blank text
                // back into an empty list by clearing it.
                if (Bins != null && Bins.Any())
                    return JsonConvert.SerializeObject(Bins);
                else
                    return null;

            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                    Bins.Clear();
                else
                    Bins = JsonConvert.DeserializeObject<List<int>>(value);
            }
        }
    }
}
