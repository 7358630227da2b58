/*
 * Holds a width and height as doubles, with no checks on sign.
 */
using System;

namespace SearchReview
{
    public struct DataSize
    {
        public Double Width;
        public Double Height;

        public DataSize(Double width, Double height)
        {
            Width = width;
            Height = height;
        }
    }
}
