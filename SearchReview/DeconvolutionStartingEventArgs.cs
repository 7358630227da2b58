/*
 * Event argument types for a deconvolution run's start, cancellation and per-step progress, plus a
 * plain holder of library entry values with no behaviour.
 */
using System;

namespace SearchReview
{
    public class DeconvolutionStartingEventArgs : EventArgs
    {
        public Int32 NumSteps;

        public DeconvolutionStartingEventArgs(Int32 numSteps)
        {
            // Adds 5 to the total, matching the 5 added to each Step, so both stay on one scale:
            // numSteps 10 reports 15.
            NumSteps = numSteps + 5;
        }
    }

    public class DeconvolutionCancelledEventArgs : EventArgs
    {
        public DeconvolutionCancelledEventArgs()
        {
        }
    }

    public class DeconvolutionStepDoneEventArgs : EventArgs
    {
        public Int32 Step;
        public Double Mz;

        public DeconvolutionStepDoneEventArgs(Int32 step, Double mz)
        {
            // Shifted by the same 5 as NumSteps, so step 10 of 10 reports 15 of 15.
            Step = step + 5;
            Mz = mz;
        }
    }

    public class LibEntryValues
    {
        public String Library;
        public Int32 EntryID;
        public Int32 Match;

        public Int32 AromaticRingCount;

        public String CompoundName;
        public String Cas;
        public String Company;
        public String Info;
        public Double UserIndex;
        public String Formula;
        public Double Bp;
        public Double Mp;
        public Double Mw;

        public Double Ri;
        public Double Rt;

        public Int32 LibRi;
        public Double LibOriginalRi;
        public Int32 RiQuality;

        public String SpectrumBase64;
    }
}
