using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Settings for searching compounds in the database.
    /// </summary>
    public interface IPSetCpdDbSearch : IParameterSet
    {
        /// <summary>
        /// The fields that will be searched in db search
        /// should be set to AllFields by default
        /// </summary>
        CpdDbSearchFields SearchFields { get; set; }

        /// <summary>
        /// The tolerance units for the MW IdentityMassRange stored in the .cef.
        /// If false, the units will be relative, determined by the RelativeMassTolerance property
        /// </summary>
        bool UseAbsoluteMassTolerance { get; set; }

        /// <summary>
        /// The absolute mass window range.
        /// </summary>
        double AbsoluteMassTolerance { get; set; }
        /// <summary>
        /// The relative mass window range.
        /// </summary>
        double RelativeMassTolerance { get; set; }

        /// <summary>
        /// The retention time window range.
        /// </summary>
        double RetentionTimeTolerance { get; set; }
        /// <summary>
        /// Limits the number of hits per target.
        /// </summary>
        bool LimitNumberOfHits { get; set; }

        /// <summary>
        /// The maximum number of identification hits...
        /// </summary>
        long MaxHits { get; set; }

        /// <summary>
        /// Use/don't use isotope ranking...
        /// </summary>
        bool UseIsotopeRanking { get; set; }

        /// <summary>
        /// Caps how many peaks are sent to the search.
        /// </summary>
        long MaxPeaksToSearch { get; set; }

        /// <summary>
        /// When set, a simple ion's mass is searched as if it were a neutral mass.
        /// </summary>
        bool SearchSimpleIonMassAsNeutral { get; set; }


        #region ICloneable<IPSetCpdDbSearch> Members
        /// <summary>
        /// Returns an independent copy of the search settings.
        /// </summary>
        IPSetCpdDbSearch Clone();
        bool Equals(IPSetCpdDbSearch other);
        #endregion
    }
}
