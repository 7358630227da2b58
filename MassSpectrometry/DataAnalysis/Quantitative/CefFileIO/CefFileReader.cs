/*
 * CefFileReader.Open returns a CefFile. That CefFile builds a CefFileReaderImp on the given path
 * and reads the instrument type once, in its constructor. Callers then pull compounds one at a
 * time with GetNextCompound and call Dispose to release the reader. CefCompound holds the values
 * for one compound, plus a spectrum and a fragment-ion confirmation object.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
    using System;

    class CefCompound : ICefCompound
    {
        internal CefSpectrum Spectrum;
        internal CefFragmentIonConfirmation FragmentIonConfirmation;

        private string mName;

        /// <summary>
        /// Both sub-objects are created here, so the two getters return these instances unless code
        /// in this assembly replaces the internal fields.
        /// </summary>
        public CefCompound()
        {
            Spectrum = new CefSpectrum();
            FragmentIonConfirmation = new CefFragmentIonConfirmation();
        }

        public ICefFragmentIonConfirmation GetFragmentIonConfirmation()
        {
            return FragmentIonConfirmation;
        }

        public ICefSpectrum GetSpectrum()
        {
            return Spectrum;
        }

        public string FeatureFindingAlgorithm { get; set; }

        public double NeutralMass { get; set; }

        public string BasePeakAbundance { get; set; }

        public string CasNumber { get; set; }

        public string Formula { get; set; }

        public double RetentionTimeInMinutes { get; set; }

        public string Name
        {
            get
            {
                // With no name set, a label is built from the retention time. For example, 5.25
                // minutes gives "C-5.25", formatted in the current culture.
                if (mName == null)
                {
                    return "C-" + RetentionTimeInMinutes.ToString();
                }
                else
                {
                    return mName;
                }
            }
            set { mName = value; }
        }
    }

    sealed class CefFile : ICefFile, IDisposable
    {
        private CefFileReaderImp mFileReader;
        private string mFullFileName;

        private string instrumentType;

        public CefFile(string fullFileName)
        {
            mFullFileName = fullFileName;
            mFileReader = new CefFileReaderImp(fullFileName);

            // The instrument type is read once, here, before any compound is requested. GCQTOF
            // then does an exact, case-sensitive compare against this cached string.
            instrumentType = ReadInstrumentType();
        }

        private string ReadInstrumentType()
        {
            return mFileReader.GetInstrumentType();
        }

        public bool GCQTOF()
        {
            return instrumentType == "GCQTOF";
        }

        public ICefCompound GetNextCompound()
        {
            return mFileReader.GetNextCompound();
        }

        /// <summary>
        /// The reader is kept for the object's whole lifetime, and this is where it is released.
        /// </summary>
        public void Dispose()
        {
            mFileReader.Dispose();
        }
    }

    public class CefFileReader
    {
        public static ICefFile Open(string fullFileName)
        {
            return new CefFile(fullFileName);
        }
    }
}
