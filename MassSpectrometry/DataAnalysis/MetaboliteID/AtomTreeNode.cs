/*
 * Builds a tree of atoms and enumerates, for each node under the one it is called on, every
 * connected subtree rooted at that node. AddChild links nodes and sets the child's parent.
 * EnumSubTrees recurses into the children first. It then lists the root-to-leaf paths and lets
 * NextTree step one depth pointer per path like an odometer, handing each subtree to the listener
 * as the set of its leaf nodes.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    /// <summary>
    /// Represents an atom in a MolecularStructure.
    /// </summary>
    public class AtomTreeNode : Atom
    {
        /// <summary>
        /// Set only by AddChild; the upward walks in EnumSubTrees and NextTree follow it back
        /// toward the enumeration root.
        /// </summary>
        private AtomTreeNode m_Parent;
        private AtomTreeNode Parent { get { return m_Parent; } }

        private AtomTreeNodeCollection m_Children = new AtomTreeNodeCollection();

        /// <summary>
        /// Constructs the tree node based on given atom.
        /// </summary>
        /// <param name="atom"></param>
        public AtomTreeNode(Atom atom)
            : base(atom)
        {
        }

        /// <summary>
        /// Adds a child to this node.
        /// </summary>
        /// <param name="atom"></param>
        /// <returns></returns>
        public AtomTreeNode AddChild(Atom atom)
        {
            // Built through the Atom copy constructor, so the node carries the atom's field values
            // rather than being the given atom.
            AtomTreeNode newChild = new AtomTreeNode(atom);
            m_Children.Add(newChild);
            newChild.m_Parent = this;
            return newChild;
        }

        /// <summary>
        /// Adds an atom tree node as child to this node.
        /// </summary>
        /// <param name="atomNode"></param>
        /// <returns></returns>
        public AtomTreeNode AddChild(AtomTreeNode atomNode)
        {
            // The node is linked as given, not copied, so later changes to it show in this tree.
            m_Children.Add(atomNode);
            atomNode.m_Parent = this;
            return atomNode;
        }

        /// <summary>
        /// Enumerates the sub-trees by invoking the given listener.
        /// </summary>
        /// <param name="listener"></param>
        public void EnumSubTrees(SubTreeListenerDelegate listener)
        {
            // Children go first, so the listener sees subtrees rooted at the deepest nodes before
            // those rooted here.
            foreach (AtomTreeNode child in m_Children)
            {
                child.EnumSubTrees(listener);
            }

            AtomTreeNodeCollection leaves = new AtomTreeNodeCollection();
            System.Collections.Generic.List<AtomTreeNodeCollection> leafPaths = new System.Collections.Generic.List<AtomTreeNodeCollection>();
            this.GetLeaves(leaves);

            for (int i = 0; i < leaves.Count; i++)
            {
                AtomTreeNode aLeaf = leaves[i];
                AtomTreeNodeCollection path = new AtomTreeNodeCollection();
                path.Add(aLeaf);
                // Walks up from the leaf and inserts at the front, so each path starts with this
                // node and each node's index equals its depth below it; NextTree relies on that to
                // copy one path's pointer to another.
                while (!this.Equals(aLeaf))
                {
                    aLeaf = aLeaf.Parent;
                    path.Insert(0, aLeaf);
                }
                leafPaths.Add(path);
            }
            AtomTreeNodeSet sharedNodes = new AtomTreeNodeSet();
            sharedNodes.Add(this);
            int[] leafPointers = new int[leafPaths.Count];
            int ret = 0;
            // With this node R and leaf children A and B, the listener gets {R}, {A}, {B}, then
            // {A, B}, standing for the subtrees R, R-A, R-B and R-A-B; a childless node gets a
            // single call with just itself.
            do
            {
                if (listener != null)
                {
                    // The same set instance is passed on every call and changed by NextTree
                    // afterwards, so a listener must copy it to keep it.
                    listener(this, sharedNodes);
                }
                // Only a carry past the last path returns leafPaths.Count and ends the loop.
                ret = NextTree(sharedNodes, 0, leafPointers, leafPaths);

            } while (ret != leafPaths.Count);
        }

        /// <summary>
        /// Treats each path as an odometer digit: steps the given path one node deeper, or, if it
        /// is at its leaf, winds it back and carries into the next path.
        /// </summary>
        private int NextTree(AtomTreeNodeSet leaves, int pathPointer, int[] leafPointers, System.Collections.Generic.List<AtomTreeNodeCollection> leafPaths)
        {
            AtomTreeNodeCollection path = leafPaths[pathPointer];
            // The old node leaves the set and the deeper one enters; later paths through that node
            // take the same pointer, keeping shared prefixes in step.
            if (leafPointers[pathPointer] < path.Count - 1)  // wind one step forward
            {
                leaves.Remove(path[leafPointers[pathPointer]]);
                leafPointers[pathPointer] += 1;
                AtomTreeNode nextLeaf = path[leafPointers[pathPointer]];
                for (int i = pathPointer + 1; i < leafPointers.GetLength(0); i++)  // uptate all paths
                {
                    if (leafPaths[i].Contains(nextLeaf))
                    {
                        leafPointers[i] = leafPointers[pathPointer];
                    }
                }
                leaves.Add(nextLeaf);
                return pathPointer;
            }
            else if (pathPointer < leafPaths.Count - 1) // it's at the end of the current path, wind back
            {
                // Winds back to the deepest node this path shares with the next one, the branch
                // point, from which the next path advances.
                AtomTreeNode backLeaf = path[leafPointers[pathPointer]];
                leaves.Remove(backLeaf);
                AtomTreeNodeCollection nextPath = leafPaths[pathPointer + 1];
                while (!nextPath.Contains(backLeaf))
                {
                    backLeaf = backLeaf.Parent;
                }
                leafPointers[pathPointer] = path.IndexOf(backLeaf);
                for (int i = 0; i < pathPointer; i++)  // uptate all paths
                {
                    if (leafPaths[i].Contains(backLeaf))
                    {
                        leafPointers[i] = leafPointers[pathPointer];
                    }
                }
                return NextTree(leaves, pathPointer + 1, leafPointers, leafPaths);
            }
            // Reached only on the last path at its leaf, where pathPointer + 1 equals the path
            // count.
            return pathPointer + 1;
        }

        /// <summary>
        /// Collects the childless nodes below, depth first in child order; a childless node adds
        /// itself.
        /// </summary>
        private void GetLeaves(AtomTreeNodeCollection leaves)
        {
            if (m_Children.Count == 0)
            {
                leaves.Add(this);
                return;
            }
            foreach (AtomTreeNode child in m_Children)
            {
                child.GetLeaves(leaves);
            }
        }
    }
}
