using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Class to store processing results of an Frag Ion
    /// </summary>
    [Serializable]
    public class FragIonProcessInfo
    {
        /// <summary>
        /// the mz amu value of the ion
        /// </summary>
        public double mz; // mz value

        /// <summary>
        /// any notes about the ion
        /// </summary>
        public string notes; //any notes response messages

        /// <summary>
        /// abundances of the ion
        /// </summary>
        public float[] abundanceList;
        
        /// <summary>
        /// overall scan record info of the ion
        /// </summary>
        public MSOverallScanRecordInfo msOverallScanRecordInfo;

        /// <summary>
        /// chromatogram filter of the ion
        /// </summary>
        public BDAChromFilter chromFilter;

        /// <summary>
        /// target peak of the ion
        /// </summary>
        [NonSerializedAttribute]
        public IChromPeak targetPk;

        /// <summary>
        /// if reference ion (for autoscale)
        /// </summary> 
        [NonSerializedAttribute]
        public bool referenceIon; // if reference ion (for autoscale)

        /// <summary>
        /// index of the target peak
        /// </summary>
        [NonSerializedAttribute]
        public int targetPkIndex;

        /// <summary>
        /// Starts every measured value at NaN rather than 0, so a value that was never computed can
        /// be told apart from a real zero result; test with double.IsNaN, because NaN == NaN is
        /// false.
        /// </summary>
        public FragIonProcessInfo()
        {
            mz = double.NaN;
            notes = string.Empty;
            abundanceList = null;
            msOverallScanRecordInfo = null;
            chromFilter = null;
            optimalCE = double.NaN;
            optimalFV = double.NaN;
            height = double.NaN;
            targetPkRT = double.NaN;
            retentionTimeDiff = double.NaN;
            signalToNoise = double.NaN;
            coelutionScore = double.NaN;
            ionConfirmed = false;
            chromPkList = null;
            parentCpdName = string.Empty;
            fragIonSource = FragmentIonSource.Unknown;

            fragCoreEic = null;
            targetPk = null;
            referenceIon = false;
            // -1 means no target peak has been picked yet; any other value is an index into the
            // compound quant result's peak list.
            targetPkIndex = -1; //in compoundQuantResult peaklist
        }

        /// <summary>
        /// optimal collision energy
        /// </summary>
        public double optimalCE;

        /// <summary>
        /// optimal fragmentor voltage
        /// </summary>
        public double optimalFV;

        /// <summary>
        /// software or instrument height
        /// </summary>
        public double height; // software or instrument height

        /// <summary>
        /// target_peak RT
        /// </summary>
        public double targetPkRT; // target_peak RT

        /// <summary>
        /// retention_time_difference
        /// </summary>
        public double retentionTimeDiff; // retention_time_difference

        /// <summary>
        /// signal_to_noise
        /// </summary>
        public double signalToNoise; // signal_to_noise

        /// <summary>
        /// coelution_score
        /// </summary>
        public double coelutionScore; // coelution_score

        /// <summary>
        /// Qualifies (true) or (not) disqualifies
        /// </summary>
        public bool ionConfirmed; // true = qualifies; false = disqualifies

        /// <summary>
        ///  EIC of the ion
        /// </summary>
        [NonSerializedAttribute]
        public IChromatogram fragCoreEic = null;  // EIC of the ion

        /// <summary>
        /// list of chromatographic peaks for this ion after applying adaptive algo, dynamicSpot 
        /// </summary>
        public IPeakList chromPkList;// chromatographic peaks for this ion after applying adaptive algo, dynamicSpot 

        /// <summary>
        /// name of the parent compound
        /// </summary>
        public string parentCpdName; // compound Name

        /// <summary>
        /// holds the type of fragment
        /// </summary>
        public FragmentIonSource fragIonSource = FragmentIonSource.Unknown;

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="source"></param>
        public FragIonProcessInfo(FragIonProcessInfo source)
        {
            // A null source leaves every field at its type default (0, null, false), not the NaN,
            // empty-string and -1 defaults that the parameterless constructor sets.
            if (source == null)
            {
                return;
            }
            this.mz = source.mz;
            this.notes = source.notes;
            this.optimalFV = source.optimalFV;
            this.optimalCE = source.optimalCE;
            this.height = source.height;
            this.targetPkRT = source.targetPkRT;
            this.retentionTimeDiff = source.retentionTimeDiff;
            this.signalToNoise = source.signalToNoise;
            this.coelutionScore = source.coelutionScore;
            this.ionConfirmed = source.ionConfirmed;
            this.parentCpdName = source.parentCpdName;
            this.fragIonSource = source.fragIonSource;

            // Gives the copy its own array, so editing the copy's abundances does not change the
            // source's abundances.
            if (source.abundanceList != null)
            {
                abundanceList = new float[source.abundanceList.Length];
                Array.Copy(source.abundanceList, this.abundanceList, source.abundanceList.Length);
            }

            if (source.msOverallScanRecordInfo != null)
            {
                this.msOverallScanRecordInfo = source.msOverallScanRecordInfo.Clone();
            }

            // If Clone returns something other than a BDAChromFilter, the "as" cast leaves
            // chromFilter null instead of throwing.
            if (source.chromFilter != null)
            {
                this.chromFilter = source.chromFilter.Clone() as BDAChromFilter;
            }

            if (source.chromPkList != null)
            {
                this.chromPkList = source.chromPkList.Clone();
            }

            // The EIC and target peak are cloned even though they are marked NonSerialized, so
            // they carry over to an in-memory copy but are lost when the object is serialized.
            if (source.fragCoreEic != null)
            {
                this.fragCoreEic = source.fragCoreEic.Clone();
            }

            if (source.targetPk != null)
            {
                this.targetPk = source.targetPk.Clone() as IChromPeak;
            }

            // targetPkIndex is copied together with the cloned target peak; it stays meaningful
            // only while it points into the same peak list as the source.
            this.referenceIon = source.referenceIon;
            this.targetPkIndex = source.targetPkIndex;
        }// end of copy constructor


        /// <summary>
        /// disqualifies a confirmed ion and replaces its notes
        /// </summary>
        /// <param name="disQnote"></param>
        public void DisqualifyFragProcessIon(string disQnote)
        {
            // Does nothing to an ion that is not confirmed, so an ion that is already disqualified
            // keeps its earlier notes and is not overwritten.
            if (this.ionConfirmed)
            {
                this.ionConfirmed = false;

                // Whatever is in notes is replaced by disQnote, which may be null.
                if (this.notes != null && this.notes.Length > 0)
                {
                    this.notes = string.Empty;
                }
                this.notes = disQnote;
            }
        }
    }
}
