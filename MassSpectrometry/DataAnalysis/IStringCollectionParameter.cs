/*
 * A parameter whose value and default value are lists of strings. It also provides equality typed
 * to this interface and a Clone that returns this interface.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IStringCollectionParameter : IParameter, ICollectionElement, ICloneable
    {
        ICoreList<string> Value
        {
            get;
            set;
        }

        ICoreList<string> DefaultValue
        {
            get;
            set;
        }

        bool Equals(IStringCollectionParameter other);

        IStringCollectionParameter Clone();
    }
}
