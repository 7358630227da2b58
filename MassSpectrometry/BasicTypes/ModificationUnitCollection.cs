/*
 * Totals a signed count per modification unit. Adding a unit equal to one already present, by
 * IModificationUnit's formula-and-charge equality, increases that entry instead of adding another,
 * and the totals are exposed only inside the assembly.
 */
using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis;

namespace BasicTypes
{
    public class ModificationUnitCollection
    {
        private Dictionary<IModificationUnit, short> m_modifications = new Dictionary<IModificationUnit, short>(2);

        [CLSCompliant(false)]
        public void Add(IModificationUnit unit, ushort count)
        {
            if (this.m_modifications.ContainsKey(unit))
            {
                this.m_modifications[unit] += (short) count;
            }
            else
            {
                this.m_modifications.Add(unit, (short) count);
            }
        }

        internal IDictionary<IModificationUnit, short> Modifications
        {
            get { return this.m_modifications; }
        }
    }
}
