using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Peak list interface.
    /// </summary>
    public interface IMsPeakList : IPeakList, IResult, ICloneable, IList<IPeak>
    {
        /// <summary>
        /// Max  area.
        /// </summary>
        double MaxArea
        {
            // Largest area in the list.
            get;
        }//end of property MaxArea

    }//end of interface IMsPeakList

}//end of namespace
