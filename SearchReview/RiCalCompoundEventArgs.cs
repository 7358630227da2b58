/*
 * Event data carrying the RiCalibration compound that an event concerns.
 */
using Lanraren.Extensions;
using System;

namespace SearchReview
{
    public class RiCalCompoundEventArgs : EventArgs
    {
        public RiCalCompoundEventArgs(RiCalibration compound)
        {
            Compound = compound;
        }

        public RiCalibration Compound { get; }

    }
}
