/*
 * Immutable pair of unsigned 16-bit coordinates, each fixed when the constructor runs.
 */
using System;

namespace SearchReview
{
    public readonly struct ShortPoint
    {
        public readonly UInt16 X;
        public readonly UInt16 Y;

        public ShortPoint(UInt16 x, UInt16 y)
        {
            X = x;
            Y = y;
        }
    }
}
