/*
 * Memberless marker attribute that may be applied only to properties.
 */
using System;

namespace SearchReview
{
    [AttributeUsage(AttributeTargets.Property)]
    public class UseNamePeakAttribute : Attribute
    {
    }
}
