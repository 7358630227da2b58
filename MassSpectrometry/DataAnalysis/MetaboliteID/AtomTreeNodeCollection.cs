using System.Collections.Generic;
namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// A collection of AtomTreeNodes.
    /// </summary>
    public class AtomTreeNodeCollection : List<AtomTreeNode>
    {
    }
}
