using System;
using System.Diagnostics.CodeAnalysis;
using System.EnterpriseServices;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry
{
    #region TofAlIte.h
    /// <summary>
    /// Iterator object for sequential decompression of compressed spectrum arrays.
    /// </summary>
    /// <remarks>
    /// <para>Although this interface is exposed in .NET, usability is not guaranteed
    /// when using a .NET language. If possible, utilize the classes exposed in the 
    /// managed wrapper of this library, which wrap the native C++ interfaces with a 
    /// user-friendly .NET front.</para>
    /// </remarks>
    public interface IRlzArrayIterator
    {
        /// <summary>
        /// Moves the iterator forward, updating the caller-supplied variables to reflect
        /// the next sample bin and its associated intensity.
        /// </summary>
        /// <param name="bin">Index of the next bin to fetch.</param>
        /// <param name="value">Intensity of the given bin.</param>
        /// <returns>True, if the next bin/intensity had nonzero intensity and thus was appended to the buffers.
        ///          False, if the end of the buffer was reached.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Next(
            [Out]out int bin,
            [Out]out int value
        );

        /// <summary>
        /// Rewinds the iterator back to the beginning of the new arrays.
        /// </summary>
        void Reset();

        /// <summary>
        /// Returns the index of the first bin stored in the compressed array.
        /// </summary>
        /// <returns>Idx of the first bin stored in the compressed array. This idx should
        /// be used to pass a true starting idx to the iterator object.</returns>
        int FirstBin();

        /// <summary>
        /// Returns the number of bins stored in the uncompressed arrays.
        /// </summary>
        /// <returns>Number of bins in a newly uncompressed array.</returns>
        int FullLength();
    }
    #endregion
}
