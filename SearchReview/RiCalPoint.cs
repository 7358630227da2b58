/*
 * Holds a compound name and Cas together with its Ri and Rt values, all set by the constructor as
 * public fields.
 */
using System;

namespace SearchReview
{
    public class RiCalPoint
    {
        public String Compound;
        public String Cas;
        public Double Ri;
        public Double Rt;

        public RiCalPoint(String compound, String cas, Double ri, Double rt)
        {
            Compound = compound;
            Cas = cas;
            Ri = ri;
            Rt = rt;
        }
    }




}
