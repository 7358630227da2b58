using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Names the resource key that holds the display text of an enum member (or other item).
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class DisplayTextResourceAttribute : Attribute
    {
        public DisplayTextResourceAttribute(string resourceKey)
        {
            ResourceKey = resourceKey;
        }

        public string ResourceKey { get; private set; }
    }

    /// <summary>
    /// Names the resource base name whose resources hold the keys of a type's
    /// <see cref="DisplayTextResourceAttribute"/>s; the resources are looked up in the type's assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class DisplayTextResourceAssemblyAttribute : Attribute
    {
        public DisplayTextResourceAssemblyAttribute(string baseName)
        {
            BaseName = baseName;
        }

        public string BaseName { get; private set; }
    }
}
