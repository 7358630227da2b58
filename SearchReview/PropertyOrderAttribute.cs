/*
 * Sets a property's display position for PropertySorter, with Order defaulting to zero.
 */
using System;

namespace SearchReview
{
    class PropertyOrderAttribute : Attribute
    {
        public int Order { get; set; }
    }
}
