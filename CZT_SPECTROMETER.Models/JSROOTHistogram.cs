/*
 * Turns a Histogram into an object tree whose property names and _typename strings follow ROOT's
 * JSON layout, so a JSON serializer can emit it for JSROOT to draw. The JSROOTHistogram
 * constructor copies the title, bin values and x range into a TH1F-shaped object and builds three
 * TAxis-shaped FAxis objects. It then passes the same bin array down through Ffunctions and Arr to
 * Flines, which computes the statistics-box text lines as Arr1 entries. Everything is filled in
 * constructors, and most remaining properties are fixed constants.
 */
using System.Linq;
using CZT_SPECTROMETER.Common.Model;

namespace CZT_SPECTROMETER.Models
{
    /// <summary>
    /// The property names, including the leading underscore and f prefixes, are the field names
    /// ROOT's JSON form uses, so renaming one changes the key a reader looks for.
    /// </summary>
    public class JSROOTHistogram
    {
        /// <summary>
        /// Bins must hold at least one value, because the statistics box reads the first and last
        /// bin.
        /// </summary>
        public JSROOTHistogram(Histogram histogram)
        {
            // Copied once into an array so the stats box and fArray share one snapshot; Count and
            // Sum below still read the original collection.
            var bins = histogram.Bins.ToArray();
            _typename = "TH1F";
            fUniqueID = 0;
            fBits = 50331656;
            fName = "histogram";
            fTitle = histogram.Title;
            fLineColor = 4;
            fLineStyle = 1;
            fLineWidth = 1;
            fFillColor = 4;
            fFillStyle = 1001;
            fMarkerColor = 1;
            fMarkerStyle = 1;
            fMarkerSize = 1;
            // Taken from the stored bin list rather than BinCount; Flines treats the first and
            // last stored values as underflow and overflow, so with that layout the list holds
            // BinCount + 2 cells.
            fNcells = histogram.Bins.Count;
            fXaxis = new FAxis("xaxis", histogram.XAxisTitle, histogram.BinCount, histogram.Min, histogram.Max);
            // Y and z axes get only a title and a fixed one-bin 0 to 1 range, since a
            // one-dimensional histogram bins along x alone.
            fYaxis = new FAxis("yaxis", histogram.YAxisTitle, 1, 0, 1);
            fZaxis = new FAxis("zaxis", "", 1, 0, 1);
            fBarOffset = 0;
            fBarWidth = 1000;
            // Entries counts every stored value, underflow and overflow included: bins 2, 5, 3 and
            // 1 give 11.
            fEntries = histogram.Bins.Sum();
            // The weighted sums stay 0; the statistics text is computed separately in Flines
            // instead of from these.
            fTsumw = fTsumw2 = fTsumwx = fTsumwx2 = 0;
            // -1111 is ROOT's marker for an unset maximum and minimum, leaving the drawn vertical
            // range to follow the data.
            fMaximum = fMinimum = -1111;
            fNormFactor = 0;
            fContour = new object[] { };
            fSumw2 = new object[] { };
            fOption = "";
            fFunctions = new Ffunctions(bins, histogram.Min, histogram.Max);
            fBufferSize = 0;
            fBuffer = new object[] { };
            fBinStatErrOpt = 0;
            // Same array instance handed to Ffunctions; Flines only reads it while constructing,
            // so later changes to fArray do not alter the statistics text.
            fArray = bins;
        }

        public string _typename { get; set; }
        public int fUniqueID { get; set; }
        public int fBits { get; set; }
        public string fName { get; set; }
        public string fTitle { get; set; }
        public int fLineColor { get; set; }
        public int fLineStyle { get; set; }
        public int fLineWidth { get; set; }
        public int fFillColor { get; set; }
        public int fFillStyle { get; set; }
        public int fMarkerColor { get; set; }
        public int fMarkerStyle { get; set; }
        public float fMarkerSize { get; set; }
        public int fNcells { get; set; }
        public FAxis fXaxis { get; set; }
        public FAxis fYaxis { get; set; }
        public FAxis fZaxis { get; set; }
        public int fBarOffset { get; set; }
        public int fBarWidth { get; set; }
        public float fEntries { get; set; }
        public float fTsumw { get; set; }
        public float fTsumw2 { get; set; }
        public float fTsumwx { get; set; }
        public float fTsumwx2 { get; set; }
        public float fMaximum { get; set; }
        public float fMinimum { get; set; }
        public float fNormFactor { get; set; }
        public object[] fContour { get; set; }
        public object[] fSumw2 { get; set; }
        public string fOption { get; set; }
        public Ffunctions fFunctions { get; set; }
        public int fBufferSize { get; set; }
        public object[] fBuffer { get; set; }
        public int fBinStatErrOpt { get; set; }
        public int[] fArray { get; set; }

        /// <summary>
        /// TAxis-shaped axis; the int limits passed in are widened to the float fXmin and fXmax.
        /// </summary>
        public class FAxis
        {
            public FAxis(string name, string title, int bins, int min, int max)
            {
                _typename = "TAxis";
                fUniqueID = 0;
                fBits = 50331648;
                fName = name;
                fTitle = title;
                fNdivisions = 510;
                fAxisColor = 1;
                fLabelColor = 1;
                fLabelFont = 42;
                fLabelOffset = 0.005f;
                fLabelSize = 0.035f;
                fTickLength = 0.03f;
                fTitleOffset = 1.0f;
                fTitleSize = 0.035f;
                fTitleColor = 1;
                fTitleFont = 42;
                fNbins = bins;
                fXmin = min;
                fXmax = max;
                // An empty fXbins means equal-width bins from fXmin to fXmax.
                fXbins = new int[] { };
                fFirst = 0;
                fLast = 0;
                fBits2 = 0;
                fTimeDisplay = false;
                fTimeFormat = "";
                fLabels = null;
            }

            public string _typename { get; set; }
            public int fUniqueID { get; set; }
            public int fBits { get; set; }
            public string fName { get; set; }
            public string fTitle { get; set; }
            public int fNdivisions { get; set; }
            public int fAxisColor { get; set; }
            public int fLabelColor { get; set; }
            public int fLabelFont { get; set; }
            public float fLabelOffset { get; set; }
            public float fLabelSize { get; set; }
            public float fTickLength { get; set; }
            public float fTitleOffset { get; set; }
            public float fTitleSize { get; set; }
            public int fTitleColor { get; set; }
            public int fTitleFont { get; set; }
            public int fNbins { get; set; }
            public float fXmin { get; set; }
            public float fXmax { get; set; }
            public int[] fXbins { get; set; }
            public int fFirst { get; set; }
            public int fLast { get; set; }
            public int fBits2 { get; set; }
            public bool fTimeDisplay { get; set; }
            public string fTimeFormat { get; set; }
            public string[] fLabels { get; set; }
        }

        /// <summary>
        /// TList wrapper holding one TPaveStats; opt gives one draw option per list item, here
        /// brNDC for the single box.
        /// </summary>
        public class Ffunctions
        {
            public Ffunctions(int[] histo, int min, int max)
            {
                _typename = "TList";
                name = "TList";
                arr = new Arr[] {new Arr(histo, min, max) };
                opt = new string[] {"brNDC"};
            }

            public string _typename { get; set; }
            public string name { get; set; }
            public Arr[] arr { get; set; }
            public string[] opt { get; set; }
        }

        /// <summary>
        /// TPaveStats statistics box; apart from the text lines in fLines, every value is fixed and
        /// does not depend on the histogram.
        /// </summary>
        public class Arr
        {
            public Arr(int[] histo, int min, int max)
            {
                _typename = "TPaveStats";
                fUniqueID = 0;
                fBits = 50331657;
                fLineColor = 1;
                fLineStyle = 1;
                fLineWidth = 1;
                fFillColor = 0;
                fFillStyle = 1001;
                // User-coordinate corners are constants, not derived from the data range.
                fX1 = 2.8f;
                fY1 = 342669.1f;
                fX2 = 4.8f;
                fY2 = 423894.4f;
                // With the NDC option the box spans 0.78 to 0.98 of the pad width and 0.775 to
                // 0.935 of its height, in the upper right.
                fX1NDC = 0.78f;
                fY1NDC = 0.775f;
                fX2NDC = 0.98f;
                fY2NDC = 0.935f;
                fBorderSize = 1;
                fInit = 1;
                fShadowColor = 1;
                fCornerRadius = 0;
                fOption = "brNDC";
                fName = "stats";
                fTextAngle = 0;
                fTextSize = 0;
                fTextAlign = 12;
                fTextColor = 1;
                fTextFont = 42;
                fLabel = "";
                fLongest = 24;
                fMargin = 0.05f;
                fLines = new Flines(histo, min, max);
                fOptFit = 0;
                fOptStat = 1111;
                fFitFormat = "5.4g";
                fStatFormat = "6.4g";
                // JSROOT reference to the first object in the serialized output, which is the
                // enclosing histogram.
                fParent = "$ref:0";
            }

            public string _typename { get; set; }
            public int fUniqueID { get; set; }
            public int fBits { get; set; }
            public int fLineColor { get; set; }
            public int fLineStyle { get; set; }
            public int fLineWidth { get; set; }
            public int fFillColor { get; set; }
            public int fFillStyle { get; set; }
            public float fX1 { get; set; }
            public float fY1 { get; set; }
            public float fX2 { get; set; }
            public float fY2 { get; set; }
            public float fX1NDC { get; set; }
            public float fY1NDC { get; set; }
            public float fX2NDC { get; set; }
            public float fY2NDC { get; set; }
            public int fBorderSize { get; set; }
            public int fInit { get; set; }
            public int fShadowColor { get; set; }
            public float fCornerRadius { get; set; }
            public string fOption { get; set; }
            public string fName { get; set; }
            public float fTextAngle { get; set; }
            public float fTextSize { get; set; }
            public int fTextAlign { get; set; }
            public int fTextColor { get; set; }
            public int fTextFont { get; set; }
            public string fLabel { get; set; }
            public int fLongest { get; set; }
            public float fMargin { get; set; }
            public Flines fLines { get; set; }
            public int fOptFit { get; set; }
            public int fOptStat { get; set; }
            public string fFitFormat { get; set; }
            public string fStatFormat { get; set; }
            public string fParent { get; set; }
        }

        public class Flines
        {
            /// <summary>
            /// An empty array throws here, because histo[0] needs at least one element.
            /// </summary>
            public Flines(int[] histo, int min, int max)
            {
                _typename = "TList";
                name = "TList";
                // Mean is the count-weighted mean of the range bins' centres along the axis from min
                // to max, 0 when they are empty. Underflow and overflow show the first and last
                // stored bins.
                var width = (max - min) / (double)(histo.Length - 2);
                // Drops the first and last stored values, which are the underflow and overflow
                // cells; with fewer than three values this yields nothing.
                var counts = histo.Skip(1).Take(histo.Length - 2);
                // Cell i is centred at min + (i + 0.5) * width. Stored values 1, 2, 0, 3, 4, 0, 9
                // with range 0 to 10 leave counts 2, 0, 3, 4, 0 at centres 1, 3, 5, 7, 9, so mean
                // = (2 + 15 + 28) / 9 = 5. The int Sum is checked, so a total past int.MaxValue
                // throws OverflowException.
                var mean = counts.Sum() == 0 ? 0 : counts.Select((count, i) => count * (min + (i + 0.5) * width)).Sum() / counts.Sum();
                // Five lines: a heading, the total of all stored values, the mean, then the first
                // and last stored values. Numbers are concatenated with the current culture's
                // formatting, so the mean prints at full double precision.
                arr = new Arr1[]
                {
                    new Arr1("Spectrum", 0.0368f, 0.0368f),
                    new Arr1("Entries\t=\t" + histo.Sum(), 0f, 0.04f),
                    new Arr1("Mean\t=\t" + mean, 0f, 0.04f),
                    new Arr1("Underflow\t=\t" + histo[0], 0f, 0.04f),
                    new Arr1("Owerflow\t=\t" + histo[histo.Length-1], 0f, 0.04f)
                };
                opt = new string[] { "", "", "" };
            }

            public string _typename { get; set; }
            public string name { get; set; }
            public Arr1[] arr { get; set; }
            public string[] opt { get; set; }
        }

        /// <summary>
        /// TLatex text line of the statistics box; only the text and the two sizes vary, with the
        /// heading using 0.0368 for both and the value lines using text size 0 and origin size
        /// 0.04.
        /// </summary>
        public class Arr1
        {
            public Arr1(string title, float fTextSize, float fOriginSize)
            {
                _typename = "TLatex";
                fUniqueID = 0;
                fBits = 50331648;
                fName = "";
                fTitle = title;
                fTextAngle = 0;
                this.fTextSize = fTextSize;
                fTextAlign = 0;
                fTextColor = 0;
                fTextFont = 0;
                fX = 0;
                fY = 0;
                fLineColor = 1;
                fLineStyle = 1;
                fLineWidth = 2;
                fLimitFactorSize = 3;
                this.fOriginSize = fOriginSize;
            }

            public string _typename { get; set; }
            public int fUniqueID { get; set; }
            public int fBits { get; set; }
            public string fName { get; set; }
            public string fTitle { get; set; }
            public float fTextAngle { get; set; }
            public float fTextSize { get; set; }
            public int fTextAlign { get; set; }
            public int fTextColor { get; set; }
            public int fTextFont { get; set; }
            public float fX { get; set; }
            public float fY { get; set; }
            public int fLineColor { get; set; }
            public int fLineStyle { get; set; }
            public int fLineWidth { get; set; }
            public int fLimitFactorSize { get; set; }
            public float fOriginSize { get; set; }
        }
    }
}
