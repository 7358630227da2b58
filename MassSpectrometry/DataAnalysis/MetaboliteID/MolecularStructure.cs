/*
 * Holds a two-dimensional molecular graph as a list of atoms and a list of bonds whose endpoints
 * are atom positions. From that graph it derives a per-atom adjacency list, a set of rings of at
 * most seven bonds, articulation points and biconnected components. Initialize must run after the
 * atoms and bonds are filled or changed. It builds the adjacency list first, because the ring
 * search, the graph analysis, the traversals and the implicit-hydrogen count all read it. On top
 * of the graph the class builds a formula with implicit hydrogens, walks the graph, splits it at a
 * bond into renumbered fragments, joins another structure onto an atom, moves and rotates
 * coordinates, and saves itself as a .mol file. Edits such as AddAtom, AddBond, RemoveBond,
 * RemoveAtom and ConnectStructure leave the derived data stale until Initialize runs again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID
{
    public class MolecularStructure : IMolecularStructure
    {
        /// <summary>
        /// Only the valence table is filled here: atoms and bonds start empty and Initialize is not
        /// called, so code that fills this instance must call Initialize before any neighbour, ring
        /// or hydrogen query.
        /// </summary>
        internal MolecularStructure()
        {
            InitValenceTable();
        }

        /// <summary>
        /// Default valences by element symbol, read by GetImplicitHForAtom; a symbol missing here
        /// makes that method fall back to the atom's own bond count. Dictionary.Add throws on a
        /// repeated key, so each constructor calls this exactly once.
        /// </summary>
        private void InitValenceTable()
        {
            m_ValenceTable.Add("Br", 1);
            m_ValenceTable.Add("Cl", 1);
            m_ValenceTable.Add("B", 3);
            m_ValenceTable.Add("C", 4);
            m_ValenceTable.Add("N", 3);
            m_ValenceTable.Add("O", 2);
            m_ValenceTable.Add("P", 3);
            m_ValenceTable.Add("S", 2);
            m_ValenceTable.Add("F", 1);
            m_ValenceTable.Add("I", 1);
        }

        /// <summary>
        /// Builds a fragment from the bonds of a substructure: each atom touched by those bonds is
        /// cloned once, in order of first appearance, and each bond is cloned. RenumberAtoms then
        /// maps the old indices to the new positions. Example: bonds 3-5 and 5-7 copy atoms 3, 5
        /// and 7 to positions 0, 1 and 2, and the bonds become 0-1 and 1-2.
        /// </summary>
        internal MolecularStructure(MolecularStructure template, BondCollection substructure)
        {
            // Template indices already copied, so an atom shared by several bonds is cloned only
            // once.
            List<int> addedAtomIndices = new List<int>();

            foreach (Bond bond in substructure)
            {
                int idx1 = bond.IndexAtom1;
                int idx2 = bond.IndexAtom2;
                if (!addedAtomIndices.Contains(idx1))
                {
                    Atoms.Add(template.Atoms[idx1].Clone());
                    addedAtomIndices.Add(idx1);
                }

                if (!addedAtomIndices.Contains(idx2))
                {
                    Atoms.Add(template.Atoms[idx2].Clone());
                    addedAtomIndices.Add(idx2);
                }

                // The cloned bond still carries template indices here; they are rewritten by
                // RenumberAtoms below.
                Bonds.Add(bond.Clone());
            }

            // Must come before Initialize, because the adjacency list indexes atoms by the bond
            // endpoints and these must be positions in this instance.
            RenumberAtoms();

            // Init structure
            InitValenceTable();
            Initialize();
        }

        /// <summary>
        /// Makes each atom's Index equal its position and rewrites both endpoints of every bond to
        /// match. The map is keyed by the atom's current Index, so a bond whose endpoint matches no
        /// atom throws KeyNotFoundException, and two atoms with the same Index make Dictionary.Add
        /// throw.
        /// </summary>
        internal void RenumberAtoms()
        {
            // Old Index to new position, filled completely before any bond is touched.
            Dictionary<int, int> oldToNewIndex = new Dictionary<int, int>();

            for (int i = 0; i < m_Atoms.Count; i++)
            {
                Atom atom = m_Atoms[i];
                oldToNewIndex.Add(atom.Index, i);
                atom.Index = i;
            }

            foreach (Bond bond in m_Bonds)
            {
                bond.IndexAtom1 = oldToNewIndex[bond.IndexAtom1];
                bond.IndexAtom2 = oldToNewIndex[bond.IndexAtom2];
            }
        }

        /// <summary>
        /// Clones atoms and bonds in their existing order, so bond endpoints stay valid without
        /// renumbering; adjacency, rings and graph analysis are recomputed rather than copied.
        /// </summary>
        internal MolecularStructure(MolecularStructure orig)
        {

            // Copy atoms
            foreach (Atom atom in orig.Atoms)
            {
                this.m_Atoms.Add(atom.Clone());
            }

            foreach (Bond bond in orig.Bonds)
            {
                this.m_Bonds.Add(bond.Clone());
            }

            // Init valence table
            InitValenceTable();

            // Determine neighbors
            Initialize();
        }

        /// <summary>
        /// Returns an independent copy built by the copy constructor, with its own freshly
        /// initialised derived data.
        /// </summary>
        internal virtual MolecularStructure Clone()
        {
            MolecularStructure clone = new MolecularStructure(this);
            return clone;
        }

        /// <summary>
        /// Recomputes all derived graph data; it must be called again after any change to atoms or
        /// bonds.
        /// </summary>
        internal virtual void Initialize()
        {
            // Runs first because FindRings and AnalyzeMoleculeGraph both read the adjacency list.
            BuildAdjacencyList();
            // A minSize of -1 means no lower bound; rings of more than seven bonds are never
            // stored.
            m_Rings = FindRings(-1, 7);
            AnalyzeMoleculeGraph();
        }

        /// <summary>
        /// For each atom position i it collects the bonds touching i with a scan over all bonds, so
        /// the cost is atoms times bonds. Each entry records the atom at the other end, the bond's
        /// index in the bond list and the bond itself. Entry i of the list therefore belongs to
        /// atom i.
        /// </summary>
        protected void BuildAdjacencyList()
        {
            // Cleared so repeated Initialize calls do not append a second set of lists.
            m_AtomsAdjacencyList.Clear();

            // For each atom ...
            for (int i = 0; i < m_Atoms.Count; i++)
            {
                // ... find all attached bonds ...
                BondCollection bonds = GetBondsForAtom(i);

                AdjacencyInfoList adjacencyInfoList = new AdjacencyInfoList();

                // ... and add this to the list together with the bond's index.
                foreach (Bond bond in bonds)
                {
                    // The stored bond index is only valid until the bond list changes.
                    int bondIndex = m_Bonds.GetIndexForBond(bond);

                    int index1 = bond.IndexAtom1;
                    // Only the endpoint that is not i is the neighbour; a bond from i to itself
                    // adds no entry.
                    if (index1 != i)
                    {
                        adjacencyInfoList.Add(new AdjacencyInfo(index1, bondIndex, bond));
                    }

                    int index2 = bond.IndexAtom2;
                    if (index2 != i)
                    {
                        adjacencyInfoList.Add(new AdjacencyInfo(index2, bondIndex, bond));
                    }
                }

                // Added once per atom, even for atoms without bonds, so the list index stays
                // aligned with the atom index.
                m_AtomsAdjacencyList.Add(adjacencyInfoList);
            }
        }

        #region IMolecularStructure Members

        /// <summary>
        /// Counts atoms in the list; it does not depend on Initialize.
        /// </summary>
        int IMolecularStructure.AtomCount
        {
            get
            {
                return m_Atoms.Count;
            }
        }

        /// <summary>
        /// Returns a new array, so resizing it does not affect this structure, but its elements are
        /// the structure's own atom objects.
        /// </summary>
        ICollection<IAtom> IMolecularStructure.GetAtoms()
        {
            int nrAtoms = m_Atoms.Count;
            IAtom[] atoms = new IAtom[nrAtoms];
            for ( int i = 0; i < nrAtoms; ++i )
            {
                atoms[i] = m_Atoms[i]; // implicit cast
            }
            return atoms;
        }

        /// <summary>
        /// Same as GetAtoms: a new array holding the live bond objects.
        /// </summary>
        ICollection<IBond> IMolecularStructure.GetBonds()
        {
            int nrBonds = m_Bonds.Count;
            IBond[] bonds = new IBond[nrBonds];
            for ( int i = 0; i < nrBonds; ++i )
            {
                bonds[i] = m_Bonds[i]; // implicit cast
            }
            return bonds;
        }

        /// <summary>
        /// Looks the bond up among the stored rings (at most seven bonds) and reports the second
        /// bond of that ring as ordered by FindRing. connectingAtom is the atom that the second
        /// bond shares with the given bond, and neighborAtom is the far end of the second bond.
        /// Example: ring bonds A-B then B-C give connectingAtom B and neighborAtom C. The out atoms
        /// stay null when the bond is on no stored ring.
        /// </summary>
        bool IMolecularStructure.BondIsOnARing(IBond bond, out IAtom atomA, out IAtom atomB, out IAtom connectingAtom, out IAtom neighborAtom)
        {
            // The interface bond is used as this assembly's Bond so its atom indices can be read.
            Bond b = bond as Bond;
            atomA = m_Atoms[b.IndexAtom1];
            atomB = m_Atoms[b.IndexAtom2];

            connectingAtom = null;
            neighborAtom = null;

            // FindRing returns the ring with the given bond first and each following bond sharing
            // an atom with the one before, so ring[1] always touches the given bond.
            BondCollection ring = FindRing(b);
            if (ring == null)
            {
                return false;
            }

            Bond secondBond = ring[1];
            IAtom atom1 = m_Atoms[secondBond.IndexAtom1];
            IAtom atom2 = m_Atoms[secondBond.IndexAtom2];

            // Atoms are compared by reference, so the check finds which end of the second bond is
            // shared.
            if (atom1 == atomA || atom1 == atomB)
            {
                connectingAtom = atom1;
                neighborAtom = atom2;
            }
            else
            {
                connectingAtom = atom2;
                neighborAtom = atom1;
            }

            return true;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Builds a formula by adding each atom in turn, plus that atom's implicit hydrogens. It
        /// returns null when IsValid is false or any atom has a symbol the periodic table lacks; a
        /// null at the first unknown symbol discards what was already added.
        /// </summary>
        public Molecule Molecule
        {
            get
            {
                // IsValid is only a flag set from outside; nothing in this class clears it.
                if (!m_IsValid)
                {
                    return null;
                }

                Molecule molecule = new Molecule();
                foreach (Atom atom in m_Atoms)
                {
                    if (PeriodicTable.Contains(atom.Symbol))
                    {
                        // An alias atom contributes its parsed formula instead of its symbol and
                        // gets no implicit hydrogens. If parsing throws, the atom adds nothing and
                        // the loop goes on with the next atom.
                        if (!string.IsNullOrEmpty(atom.Alias))
                        {
                            try
                            {
                                Molecule aliasMolecule = Molecule.Parse(atom.Alias);
                                if (aliasMolecule != null)
                                {
                                    molecule.Add(aliasMolecule, 1);
                                }
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // An isotope atom is written as mass and symbol in brackets, for
                            // example a carbon with IsotopeMass 13 becomes [13C].
                            if (atom.MassDifference != 0)
                            {
                                molecule.AddElements("[" + atom.IsotopeMass.ToString(CultureInfo.InvariantCulture) + atom.Symbol + "]", 1);
                            }
                            else
                            {
                                molecule.AddElements(atom.Symbol, 1);
                            }
                            // For example, a carbon with one double bond and no charge gets 4 - 2
                            // = 2 hydrogens.
                            int implicitHNumber = GetImplicitHForAtom(atom);
                            molecule.AddElements("H", implicitHNumber);
                        }

                    }
                    else
                    {
                        return null;
                    }
                }

                return molecule;
            }
        }

        /// <summary>
        /// The live bond list; changes to it need Initialize before graph queries are correct
        /// again.
        /// </summary>
        internal BondCollection Bonds
        {
            get
            {
                return m_Bonds;
            }
        }

        /// <summary>
        /// The live atom list; bonds refer to atoms by their position here.
        /// </summary>
        internal AtomCollection Atoms
        {
            get
            {
                return m_Atoms;
            }
        }

        /// <summary>
        /// Only the Molecule property reads this flag.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return m_IsValid;
            }

            set
            {
                m_IsValid = value;
            }
        }

        /// <summary>
        /// The dictionary is created with the instance and this property never replaces it.
        /// </summary>
        public StructurePropertyDictionary ExtendedProperties
        {
            get { return this.m_ExtendedProperties; }
        }

        /// <summary>
        /// This property and the header values below have internal setters, so only this assembly
        /// assigns them; none of them affects the graph logic.
        /// </summary>
        public string Name
        {
            get
            {
                return this.m_Name;
            }

            internal set
            {
                this.m_Name = value;
            }
        }

        public string UserInitials
        {
            get
            {
                return this.m_UserInitials;
            }

            internal set
            {
                this.m_UserInitials = value;
            }
        }

        public string ProgramName
        {
            get
            {
                return this.m_ProgramName;
            }

            internal set
            {
                this.m_ProgramName = value;
            }
        }

        public DateTime DateAndTime
        {
            get
            {
                return this.m_DateAndTime;
            }

            internal set
            {
                this.m_DateAndTime = value;
            }
        }

        public string DimCode
        {
            get
            {
                return this.m_DimCode;
            }

            internal set
            {
                this.m_DimCode = value;
            }
        }

        public int ScalingFactor1
        {
            get
            {
                return this.m_ScalingFactor1;
            }

            internal set
            {
                this.m_ScalingFactor1 = value;
            }
        }

        public double ScalingFactor2
        {
            get
            {
                return this.m_ScalingFactor2;
            }

            internal set
            {
                this.m_ScalingFactor2 = value;
            }
        }

        public double Energy
        {
            get
            {
                return this.m_Energy;
            }

            internal set
            {
                this.m_Energy = value;
            }
        }

        public int RegistryNumber
        {
            get
            {
                return this.m_RegistryNumber;
            }

            internal set
            {
                this.m_RegistryNumber = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.m_Comment;
            }

            internal set
            {
                this.m_Comment = value;
            }
        }

        /// <summary>
        /// Plain sum of atom charges, so +1 and -1 on different atoms give 0 even though HasCharge
        /// is true.
        /// </summary>
        public int TotalCharge
        {
            get
            {
                int charge = 0;
                foreach (Atom atom in m_Atoms)
                {
                    charge += atom.Charge;
                }
                return charge;
            }
        }

        /// <summary>
        /// True as soon as one atom carries a charge, even when the charges cancel out.
        /// </summary>
        public bool HasCharge
        {
            get
            {
                foreach (Atom atom in m_Atoms)
                {
                    if (atom.Charge != 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Gets the articulation points.
        /// </summary>
        /// <value>The articulation points.</value>
        internal AtomCollection ArticulationPoints
        {
            // Filled by AnalyzeMoleculeGraph on each Initialize; it stays empty for a structure
            // that has not been initialised.
            get
            {
                return m_ArticulationPoints;
            }
        }

        /// <summary>
        /// Gets the biconnected components.
        /// </summary>
        /// <value>The biconnected components.</value>
        internal List<BondCollection> BiconnectedComponents
        {
            // Each entry is the bond set of one component, as popped from the bond stack in
            // AnalyzeMoleculeGraph.
            get
            {
                return m_BiconnectedComponents;
            }
        }

        /// <summary>
        /// Gets the simple rings.
        /// </summary>
        /// <value>The simple rings.</value>
        internal List<BondCollection> SimpleRings
        {
            // These are the rings stored by Initialize, so none has more than seven bonds.
            get
            {
                return m_Rings;
            }
        }

        /// <summary>
        /// Colour states for the graph searches. Black is 0, which is the default of a new array,
        /// so the searches set each atom to White before they start.
        /// </summary>
        private enum SearchMarker
        {
            Black = 0,  // Element is closed
            White = 1,  // Element is unvisited
            Gray = 2,   // Element is open
        };

        /// <summary>
        /// Yields the bonds of a breadth-first spanning tree, built on a fresh root node that the
        /// caller never sees. The method is an iterator, so nothing runs until the result is
        /// enumerated.
        /// </summary>
        internal IEnumerable<Bond> BreadthFirst(Atom start)
        {
            AtomTreeNode rootNode = new AtomTreeNode(start);
            // The extra level is needed because the overload below also grows a node tree that
            // other callers keep.
            foreach (Bond bond in BreadthFirst(start, rootNode))
            {
                yield return bond;
            }
        }

        /// <summary>
        /// Yields, in breadth-first order, each bond that first reaches an atom, so only the atoms
        /// connected to start are visited. While it does so it grows the tree under rootNode: each
        /// newly reached atom becomes a child of the node of the atom that reached it. The tree is
        /// only complete after the sequence has been fully enumerated.
        /// </summary>
        internal IEnumerable<Bond> BreadthFirst(Atom start, AtomTreeNode rootNode)
        {
            SearchMarker[] marker = new SearchMarker[m_Atoms.Count];
            int[] length = new int[m_Atoms.Count];
            int[] predecessor = new int[m_Atoms.Count];

            // Two queues are kept in step: the front of one is an atom index and the front of the
            // other is that atom's tree node.
            Queue<int> queue = new Queue<int>(m_Atoms.Count);
            Queue<AtomTreeNode> nodeQueue = new Queue<AtomTreeNode>(m_Atoms.Count);

            int index = m_Atoms.GetIndexForAtom(start);
            marker[index] = SearchMarker.Gray;
            length[index] = 0;
            predecessor[index] = -1;

            queue.Enqueue(index);
            nodeQueue.Enqueue(rootNode);

            foreach (Atom atom in m_Atoms)
            {
                index = m_Atoms.GetIndexForAtom(atom);
                marker[index] = SearchMarker.White;
                length[index] = int.MaxValue;
                predecessor[index] = -1;
            }

            while (queue.Count > 0)
            {
                // Peek rather than Dequeue: both fronts are removed together after the neighbours
                // are handled, which keeps the two queues aligned.
                int atomIndex = queue.Peek();
                AtomTreeNode currentNode = nodeQueue.Peek();

                AdjacencyInfoList adInfoList = m_AtomsAdjacencyList[atomIndex];

                foreach (AdjacencyInfo adInfo in adInfoList)
                {
                    // Only unvisited atoms are taken, so each atom gets exactly one tree node and
                    // one incoming bond.
                    if (marker[adInfo.AtomIndex] == SearchMarker.White)
                    {
                        marker[adInfo.AtomIndex] = SearchMarker.Gray;
                        length[adInfo.AtomIndex] = length[atomIndex] + 1;
                        predecessor[adInfo.AtomIndex] = atomIndex;
                        queue.Enqueue(adInfo.AtomIndex);
                        // AddChild's result is queued so that this atom's own children hang below
                        // it.
                        nodeQueue.Enqueue(currentNode.AddChild(m_Atoms[adInfo.AtomIndex]));
                        // Yielding inside the loop suspends the search at this point, so a caller
                        // that stops early leaves the tree partly built.
                        yield return adInfo.ConnectingBond;
                    }
                }

                queue.Dequeue();
                nodeQueue.Dequeue();
                marker[atomIndex] = SearchMarker.Black;
            }
        }

        /// <summary>
        /// Yields the bonds of a depth-first spanning tree from start; the predecessor and
        /// discovery arrays are allocated here and dropped.
        /// </summary>
        internal IEnumerable<Bond> DepthFirst(Atom start)
        {
            int[] predecessor = new int[m_Atoms.Count];
            int[] discoverTime = new int[m_Atoms.Count];
            foreach (Bond bond in DepthFirst(start, predecessor, discoverTime))
            {
                yield return bond;
            }
        }

        /// <summary>
        /// Iterative depth-first search with an explicit stack. An atom stays on the stack while it
        /// is Gray and is popped when it turns Black. An atom can be pushed several times before it
        /// is reached, and a later push replaces its predecessor, so the bond it finally yields
        /// leads to the atom it was actually reached from. Example, chain 0-1-2 from 0: it yields
        /// 0-1, then 1-2, then finishes atoms 2, 1 and 0.
        /// </summary>
        private IEnumerable<Bond> DepthFirst(Atom start, int[] predecessor, int[] discoverTime)
        {
            // Init marker and order array
            SearchMarker[] marker = new SearchMarker[m_Atoms.Count];
            int[] highestDepth = new int[m_Atoms.Count];
            int[] lowestDepth = new int[m_Atoms.Count];
            Stack<int> stack = new Stack<int>(m_Atoms.Count);

            int time = 1;

            foreach (Atom atom in m_Atoms)
            {
                int index = m_Atoms.GetIndexForAtom(atom);
                marker[index] = SearchMarker.White;
                discoverTime[index] = 0;
                lowestDepth[index] = 0;
                highestDepth[index] = 0;
                predecessor[index] = -1;
            }

            int startIndex = m_Atoms.GetIndexForAtom(start);
            stack.Push(startIndex);

            // Only atoms connected to start are ever pushed, so other fragments are never visited.
            while (stack.Count > 0)
            {
                int atomIndex = stack.Peek();

                // First time on top of the stack: the atom is discovered and its unvisited
                // neighbours are pushed above it.
                if (marker[atomIndex] == SearchMarker.White)
                {
                    marker[atomIndex] = SearchMarker.Gray;
                    discoverTime[atomIndex] = time++;

                    lowestDepth[atomIndex] = discoverTime[atomIndex];

                    AdjacencyInfoList adInfoList = m_AtomsAdjacencyList[atomIndex];
                    foreach (AdjacencyInfo adInfo in adInfoList)
                    {
                        if (marker[adInfo.AtomIndex] == SearchMarker.White)
                        {
                            predecessor[adInfo.AtomIndex] = atomIndex;
                            stack.Push(adInfo.AtomIndex);
                        }
                        else
                        {
                            lowestDepth[atomIndex] = Math.Min(lowestDepth[atomIndex], discoverTime[adInfo.AtomIndex]);
                        }
                    }

                    // The start atom has predecessor -1 and yields no bond; every other discovered
                    // atom yields the bond to its tree parent.
                    if (predecessor[atomIndex] >= 0)
                    {
                        yield return m_Bonds.GetConnectingBond(atomIndex, predecessor[atomIndex]);
                    }
                }
                else if (marker[atomIndex] == SearchMarker.Gray)
                {
                    // Second time on top: all atoms pushed above it are done, so it is finished
                    // and removed.
                    marker[atomIndex] = SearchMarker.Black;
                    highestDepth[atomIndex] = time++;

                    int parentIndex = predecessor[atomIndex];
                    if (predecessor[atomIndex] >= 0)
                    {
                        lowestDepth[parentIndex] = Math.Min(lowestDepth[parentIndex], lowestDepth[atomIndex]);
                    }

                    stack.Pop();
                }
                else
                {
                    // A Black entry is a leftover duplicate push of an atom already finished, so
                    // it is just dropped.
                    stack.Pop();
                }
            }
        }

        /// <summary>
        /// Builds the breadth-first tree from the first atom and counts how many callbacks
        /// EnumSubTrees makes on it. It needs at least one atom.
        /// </summary>
        internal int DetermineSubTrees()
        {
            Atom startAtom = m_Atoms[0];
            AtomTreeNode startNode = new AtomTreeNode(startAtom);

            // The empty loop drains the lazy iterator; without it the tree would hold only the
            // root node.
            foreach (Bond bond in BreadthFirst(startAtom, startNode))
            {
            }

            int count = 0;

            int time = Environment.TickCount;

            // Each callback adds one to the count, so the result is the number of callbacks.
            startNode.EnumSubTrees(
                delegate(AtomTreeNode root, AtomTreeNodeSet leaves)
                {
                    count++;
                });

            time = Environment.TickCount;

            return count;
        }

        /// <summary>
        /// Resets the articulation points and biconnected components and fills them with one
        /// recursive search from atom 0. Atoms not connected to atom 0 keep discover time 0 and add
        /// nothing, and the recursion start means at least one atom is required.
        /// </summary>
        internal virtual void AnalyzeMoleculeGraph()
        {
            int[] discoverTime = new int[m_Atoms.Count];
            int[] minDiscoverTime = new int[m_Atoms.Count];
            List<int> articulationPoints = new List<int>(m_Atoms.Count);
            Stack<Bond> biconnStack = new Stack<Bond>(m_Bonds.Count);
            // Times start at 1 so that 0 can mean unvisited and the root is recognised by time 1.
            int time = 1;

            for (int i = 0; i < m_Atoms.Count; i++)
            {
                discoverTime[i] = minDiscoverTime[i] = 0;
            }

            m_ArticulationPoints.Clear();
            m_BiconnectedComponents.Clear();

            // Analyze molecule tree starting at node 0
            AnalyzeMoleculeGraph(
                0,                          // visit index
                -1,                         // from index
                m_BiconnectedComponents,    // biconnected components
                articulationPoints,         // list of articulation points
                discoverTime,               // order of visit
                minDiscoverTime,            // smallest node order
                biconnStack,                // bond stack
                ref time);                  // count of visited nodes


            // An atom can appear once for each child subtree it separates, so the same atom can be
            // added more than once.
            foreach (int atomIndex in articulationPoints)
            {
                m_ArticulationPoints.Add(m_Atoms[atomIndex]);
            }
        }

        /// <summary>
        /// Recursive depth-first search that finds cut vertices and biconnected blocks.
        /// discoverTime holds the visit order; minDiscoverTime holds the smallest discover time
        /// reachable from the subtree through one non-tree bond. Bonds go on biconnStack as they
        /// are first crossed, and each time a child cannot reach above this atom the bonds down to
        /// that tree bond are popped as one component. Recursion depth grows with the longest
        /// search path.
        /// </summary>
        private void AnalyzeMoleculeGraph(
            int visitIndex,                     // index to node to check
            int fromIndex,                      // node we came from
            List<BondCollection> biconnComponents, // biconnected components
            List<int> articulationPoints,       // list of articulation points
            int[] discoverTime,                 // order of visit
            int[] minDiscoverTime,              // smallest node order
            Stack<Bond> biconnStack,            // bond stack
            ref int time)                       // count of visited nodes
        {
            // The lowest reachable time starts as the atom's own time and can only go down.
            minDiscoverTime[visitIndex] = discoverTime[visitIndex] = time++;

            // For all neighbors of the visited node
            AdjacencyInfoList adjacencyInfoList = m_AtomsAdjacencyList[visitIndex];

            foreach (AdjacencyInfo adjInfo in adjacencyInfoList)
            {
                // Skipping the atom we came from stops the tree bond to the parent from counting
                // as a way back up.
                if (adjInfo.AtomIndex != fromIndex)
                {
                    // An unvisited neighbour has time 0, which is below any visited time, so this
                    // pushes both tree bonds and bonds back to earlier atoms, but never a bond
                    // whose other end was visited later, so each bond is pushed once.
                    if (discoverTime[adjInfo.AtomIndex] < discoverTime[visitIndex])
                    {
                        biconnStack.Push(m_Bonds.GetConnectingBond(visitIndex, adjInfo.AtomIndex));
                    }

                    // Unvisited neighbour: the bond is a tree bond and the search descends into
                    // it.
                    if (discoverTime[adjInfo.AtomIndex] == 0)
                    {
                        AnalyzeMoleculeGraph(
                            adjInfo.AtomIndex,  // new visit index
                            visitIndex,  // from index
                            biconnComponents, // biconnected components
                            articulationPoints,       // list of articulation points
                            discoverTime, 
                            minDiscoverTime,
                            biconnStack,
                            ref time);

                        // Whatever the child subtree can reach is also reachable from this atom.
                        minDiscoverTime[visitIndex] = Math.Min(minDiscoverTime[visitIndex], minDiscoverTime[adjInfo.AtomIndex]);

                        // The first child of the root always gets time 2. A later child with
                        // another time means the root has a second, separate subtree. Example:
                        // root 0 with neighbours 1 and 2 not linked to each other gives child 2
                        // time 3, so the root is a cut vertex. If 1 and 2 are bonded, 2 is reached
                        // inside 1's subtree and no second child appears.
                        if (discoverTime[visitIndex] == 1 && discoverTime[adjInfo.AtomIndex] != 2)
                        {
                            articulationPoints.Add(visitIndex);
                        }
                        else if (discoverTime[visitIndex] != 1 && 
                            minDiscoverTime[adjInfo.AtomIndex] >= discoverTime[visitIndex])
                        {
                            articulationPoints.Add(visitIndex);
                        }

                        // The child's subtree cannot get above this atom, so the bonds pushed
                        // since the tree bond to the child form one block. Example, triangle 0-1-2
                        // from 0: bonds 0-1, 1-2 and 2-0 are pushed, atom 2 reaches time 1, and at
                        // the root all three are popped as one component.
                        if (minDiscoverTime[adjInfo.AtomIndex] >= discoverTime[visitIndex])
                        {
                            BondCollection biconnectedComponent = new BondCollection();

                            // Popping stops after the tree bond between this atom and the child,
                            // in either orientation, so bonds of outer blocks stay on the stack.
                            while (biconnStack.Count > 0)
                            {
                                Bond b = biconnStack.Pop();
                                biconnectedComponent.Add(b);

                                if ((b.IndexAtom1 == visitIndex && b.IndexAtom2 == adjInfo.AtomIndex) ||
                                    (b.IndexAtom2 == visitIndex && b.IndexAtom1 == adjInfo.AtomIndex))
                                {
                                    break;
                                }
                            }

                            // A new collection holds at least the bond popped first, so the check
                            // only guards against an empty stack.
                            if (biconnectedComponent.Count > 0)
                            {
                                biconnComponents.Add(biconnectedComponent);
                            }
                        }
                    }
                    else
                    {
                        // Update minimal discover time.
                        minDiscoverTime[visitIndex] = 
                            Math.Min(
                                minDiscoverTime[visitIndex], 
                                discoverTime[adjInfo.AtomIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the atom's position and delegates; bonds are matched by position, not by the
        /// atom's Index field.
        /// </summary>
        internal BondCollection GetBondsForAtom(Atom atom)
        {
            int index = m_Atoms.GetIndexForAtom(atom);
            return GetBondsForAtom(index);
        }

        /// <summary>
        /// Scans the bond list directly, so bonds added after the last Initialize are included. It
        /// returns a new collection holding the live bond objects.
        /// </summary>
        internal BondCollection GetBondsForAtom(int atomIndex)
        {
            BondCollection bondsForAtom = new BondCollection();
            foreach (Bond bond in m_Bonds)
            {
                if (bond.IndexAtom1 == atomIndex || bond.IndexAtom2 == atomIndex)
                {
                    bondsForAtom.Add(bond);
                }
            }
            return bondsForAtom;
        }

        /// <summary>
        /// Sums bond orders from the bond list: single 1, double 2, triple 3. Every query or
        /// aromatic type adds 0. Example: a carbon with one double and two single bonds gives 4.
        /// </summary>
        internal int GetBondCountForAtom(Atom atom)
        {
            BondCollection bonds = GetBondsForAtom(atom);
            int bondCount = 0;
            foreach (Bond bond in bonds)
            {
                switch (bond.Type)
                {
                    case BondType.Single:
                        bondCount++;
                        break;
                    case BondType.Double:
                        bondCount += 2;
                        break;
                    case BondType.Triple:
                        bondCount += 3;
                        break;
                    // These types are listed only to show they add nothing; GetBindCount counts
                    // two of them differently.
                    case BondType.None:
                    case BondType.Aromatic:
                    case BondType.SingleOrDouble:
                    case BondType.SingleOrAromatic:
                    case BondType.DoubleOrAromatic:
                    case BondType.Any:
                        break;
                }
            }
            return bondCount;
        }

        /// <summary>
        /// Neighbours come from the adjacency list, so they reflect the bonds as of the last
        /// Initialize.
        /// </summary>
        internal AtomCollection GetNeighbours(Atom atom)
        {
            int index = m_Atoms.GetIndexForAtom(atom);
            return GetNeighbours(index);
        }

        /// <summary>
        /// Returns the cached list itself, not a copy, so changes to it alter what later graph
        /// queries see.
        /// </summary>
        internal AdjacencyInfoList GetAdjacencyInfoList(Atom atom)
        {
            int index = m_Atoms.GetIndexForAtom(atom);
            return m_AtomsAdjacencyList[index];
        }

        /// <summary>
        /// Neighbour atoms in adjacency order; an atom joined by two bonds appears twice.
        /// </summary>
        internal AtomCollection GetNeighbours(int index)
        {
            AdjacencyInfoList adInfoList = m_AtomsAdjacencyList[index];

            AtomCollection neighbours = new AtomCollection();

            foreach (AdjacencyInfo adInfo in adInfoList)
            {
                neighbours.Add(m_Atoms[adInfo.AtomIndex]);
            }

            return neighbours;
        }

        /// <summary>
        /// Looks up the atom's position and delegates to the index overload.
        /// </summary>
        internal int GetImplicitHForAtom(Atom atom)
        {
            int index = m_Atoms.GetIndexForAtom(atom);
            return GetImplicitHForAtom(index);
        }

        /// <summary>
        /// Hydrogens = valence minus bond order sum, adjusted for charge and radical, and never
        /// below zero. Example: a neutral oxygen with one single bond gets 2 - 1 = 1, and the same
        /// oxygen with charge -1 gets 0.
        /// </summary>
        internal int GetImplicitHForAtom(int atomIndex)
        {
            int bondCount = GetBindCount(atomIndex);

            int implicitHNumber;

            Atom atom = m_Atoms[atomIndex];
            string symbol = atom.Symbol;
            // For a symbol without a table entry the valence equals the bond count, so before any
            // charge or radical change the result is 0.
            int valence = m_ValenceTable.ContainsKey(symbol) ? m_ValenceTable[symbol] : bondCount;

            // A nonzero explicit valence on the atom overrides both the table and the fallback.
            if (atom.Valence != 0)
            {
                valence = atom.Valence;
            }
            implicitHNumber = valence - bondCount;

            int charge = atom.Charge;

            // Only charges of exactly -1 or +1 change N, O and S; for example a nitrogen with
            // charge +1 and no bonds gets 3 + 1 = 4 hydrogens.
            if (symbol == "N" || symbol == "O" || symbol == "S")
            {
                if (charge == -1)
                {
                    implicitHNumber--;
                }
                else if (charge == 1)
                {
                    implicitHNumber++;
                }
            }
            else if (symbol == "P")
            {
                if (charge == 1)
                {
                    implicitHNumber++;
                }
            }
            else if (symbol == "C")
            {
                // Any charge on carbon, of either sign, takes one hydrogen away; for example a
                // carbon with charge +1 and one single bond gets 4 - 1 - 1 = 2.
                if (charge != 0)
                {
                    implicitHNumber--;
                }
            }
            else if (symbol == "B")
            {
                if (charge == -1)
                {
                    implicitHNumber++;
                }
            }

            Radical radical = atom.Radical;

            // A singlet or triplet radical takes two hydrogens and a doublet takes one.
            if (radical == Radical.Singlet || radical == Radical.Triplet)
            {
                implicitHNumber -= 2;
            }
            else if (radical == Radical.Doublet)
            {
                implicitHNumber--;
            }

            // Clamped so that a crowded or heavily adjusted atom reports zero rather than a
            // negative count.
            if (implicitHNumber < 0)
            {
                implicitHNumber = 0;
            }

            return implicitHNumber;
        }

        /// <summary>
        /// Sums bond orders from the cached adjacency list, so it needs a current
        /// BuildAdjacencyList. Unlike GetBondCountForAtom, double-or-aromatic counts 2 and
        /// single-or-aromatic counts 1; types not listed, plain aromatic included, add 0.
        /// </summary>
        private int GetBindCount(int atomIndex)
        {
            AdjacencyInfoList adInfoList = m_AtomsAdjacencyList[atomIndex];

            int bondCount = 0;

            foreach (AdjacencyInfo adInfo in adInfoList)
            {
                switch (adInfo.ConnectingBond.Type)
                {
                    case BondType.Single:
                        bondCount++;
                        break;
                    case BondType.Double:
                        bondCount += 2;
                        break;
                    case BondType.Triple:
                        bondCount += 3;
                        break;
                    case BondType.DoubleOrAromatic:
                        bondCount += 2;
                        break;
                    case BondType.SingleOrAromatic:
                        bondCount++;
                        break;
                }
            }

            return bondCount;
        }

        // Works only for SSSR rings ...
        internal BondCollection DetermineClosedPath(Bond bond)
        {

            // visited holds a nonzero mark for each atom DetermineChains has entered; chains
            // collects every path it records.
            int[] visited = new int[m_Atoms.Count];
            List<BondCollection> chains = new List<BondCollection>();
            Stack<Bond> bonds = new Stack<Bond>();

            for (int i = 0; i < m_Atoms.Count; i++)
            {
                visited[i] = 0;
            }

            // Try to determine the path directly.
            AdjacencyInfoList neighbours1 = m_AtomsAdjacencyList[bond.IndexAtom1];
            AdjacencyInfoList neighbours2 = m_AtomsAdjacencyList[bond.IndexAtom2];

            // An end atom with only one neighbour cannot lie on a path back to the other end, so
            // no path is returned.
            if (neighbours1.Count == 1 || neighbours2.Count == 1)
            {
                return null;
            }
            
            // When the first end has exactly two neighbours, the result is just its other bond,
            // one bond long, not a whole path. The check that picks it compares the endpoints in
            // the given orientation only.
            if (neighbours1.Count == 2)
            {
                BondCollection path = new BondCollection();

                if (neighbours1[0].ConnectingBond.IndexAtom1 == bond.IndexAtom1 &&
                    neighbours1[0].ConnectingBond.IndexAtom2 == bond.IndexAtom2)
                {
                    path.Add(neighbours1[1].ConnectingBond);
                }
                else
                {
                    path.Add(neighbours1[0].ConnectingBond);
                }

                return path;
            }
            
            // The same shortcut for the second end when the first end has more than two
            // neighbours.
            if (neighbours2.Count == 2)
            {
                BondCollection path = new BondCollection();

                if (neighbours2[0].ConnectingBond.IndexAtom1 == bond.IndexAtom1 &&
                    neighbours2[0].ConnectingBond.IndexAtom2 == bond.IndexAtom2)
                {
                    path.Add(neighbours2[1].ConnectingBond);
                }
                else
                {
                    path.Add(neighbours2[0].ConnectingBond);
                }

                return path;
            }

            // Only reached when both ends have three or more neighbours.
            DetermineChains(bond.IndexAtom1, bond.IndexAtom2, visited, 0, bonds, chains);

            if (chains.Count > 0)
            {
                int shortestChainSize = int.MaxValue;
                int shortestChainIndex = -1;

                // Picks the chain with the fewest bonds; on a tie the one found first is kept.
                for (int i = 0; i < chains.Count; i++)
                {
                    BondCollection chain = chains[i];
                    if (chain.Count < shortestChainSize)
                    {
                        shortestChainSize = chain.Count;
                        shortestChainIndex = i;
                    }
                }

                return chains[shortestChainIndex];
            }

            return null;
        }

        /// <summary>
        /// Depth-first walk from startIndex that records the current bond stack as a chain each
        /// time findIndex is reached through at least one other atom. Marks are never cleared, so
        /// each atom is entered at most once over the whole search. A recorded chain lists its
        /// bonds from the stack top down, so it starts with the bond that reached findIndex.
        /// </summary>
        private bool DetermineChains(
            int startIndex, 
            int findIndex, 
            int[] visited, 
            int count, 
            Stack<Bond> bondStack, 
            List<BondCollection> chains)
        {
            AdjacencyInfoList adjacencyInfoList = m_AtomsAdjacencyList[startIndex];

            bool result = false;

            foreach (AdjacencyInfo adjInfo in adjacencyInfoList)
            {
                // Marked atoms are skipped; the start atom itself is never marked.
                if (visited[adjInfo.AtomIndex] == 0)
                {
                    if (adjInfo.AtomIndex == findIndex)
                    {
                        // An empty stack means the target was reached over the direct bond from
                        // the start, which is not recorded as a chain.
                        if (bondStack.Count > 0)
                        {
                            bondStack.Push(adjInfo.ConnectingBond);

                            BondCollection chain = new BondCollection();
                            foreach (Bond bnd in bondStack)
                            {
                                chain.Add(bnd);
                            }

                            chains.Add(chain);
                            bondStack.Pop();
                        }

                        // Marking the target and returning skips the rest of this atom's
                        // neighbours and stops any later branch from reaching the target.
                        visited[adjInfo.AtomIndex] = ++count;
                        return true;
                    }
                    else
                    {
                        // The bond is pushed before descending and popped after, so the stack
                        // always holds the bonds of the current path.
                        bondStack.Push(adjInfo.ConnectingBond);

                        visited[adjInfo.AtomIndex] = ++count;

                        DetermineChains(
                            adjInfo.AtomIndex, 
                            findIndex, 
                            visited, 
                            count, 
                            bondStack, 
                            chains);
                        
                        bondStack.Pop();
                    }
                }
            }

            return result;
        }
        
        /// <summary>
        /// Try to detect scaffold rings directly.
        /// </summary>
        internal List<BondCollection> FindRings(int minSize, int maxSize)
        {
            // Finds ring-closure bonds, collects the rings through each, sorts them by size, drops
            // rings with the same atom set and cuts the list to the number of closure bonds. One
            // dictionary marks both atoms and bonds as visited for the closure search.
            Dictionary<object, bool> visited = new Dictionary<object, bool>();

            foreach (Atom atom in this.m_Atoms)
            {
                visited.Add(atom, false);
            }

            foreach (Bond bond in this.m_Bonds)
            {
                visited.Add(bond, false);
            }

            BondCollection ringBonds = new BondCollection();

            // Starting again from every unvisited atom covers structures with several separate
            // fragments.
            foreach (Atom atom in this.m_Atoms)
            {
                if (!visited[atom])
                {
                    FindRingBonds(atom, visited, ringBonds);
                }
            }

            // A depth-first search finds one closure bond per independent ring, that is bonds
            // minus atoms plus fragments. Example: naphthalene has 11 bonds, 10 atoms and one
            // fragment, so 2.
            int size = ringBonds.Count;

            {
                List<BondCollection> rings = new List<BondCollection>();

                foreach (Bond bond in ringBonds)
                {
                    // With all set to true, every ring through this bond within the size limits is
                    // collected, not just the first.
                    rings.AddRange(FindRings(bond, minSize, maxSize, true));
                }

                // Sorted by bond count, smallest first, so for each atom set the smallest ring
                // comes first.
                rings.Sort(
                    delegate(BondCollection a, BondCollection b)
                    {
                        return a.Count - b.Count;
                    }
                );

                // Keyed by the sorted atom list, so rings over the same atoms count once and the
                // first one kept is the one that sorted first.
                Dictionary<string, BondCollection> uniqueRings = new Dictionary<string, BondCollection>(rings.Count);

                foreach (BondCollection ring in rings)
                {
                    string signature = ComputeSignature(ring);
                    if (!uniqueRings.ContainsKey(signature))
                    {
                        uniqueRings.Add(ComputeSignature(ring), ring);
                    }
                }

                rings.Clear();

                rings.AddRange(uniqueRings.Values);

                // The number of rings kept is never above the number of closure bonds; if fewer
                // were found, all are kept.
                if (size <= rings.Count)
                {
                    rings.RemoveRange(size, rings.Count - size);
                }

                return rings;
            }
        }

        /// <summary>
        /// Returns a copy of the first stored ring that contains the bond, reordered to start with
        /// that bond, with each following bond sharing an atom with the one before; null when no
        /// stored ring has the bond.
        /// </summary>
        internal BondCollection FindRing(Bond bond)
        {
            BondCollection ringBondCollectionSrc = null;
            foreach (BondCollection ring in m_Rings)
            {
                if (ring.Contains(bond))
                {
                    ringBondCollectionSrc = new BondCollection();
                    ringBondCollectionSrc.AddRange(ring);
                    break;
                }
            }

            if (ringBondCollectionSrc == null)
            {
                return null;
            }

            // Each step takes a remaining bond touching the current one; which way round the ring
            // it goes depends on the collection order.
            BondCollection ordered = new BondCollection();

            Bond current = bond;
            ordered.Add(current);
            ringBondCollectionSrc.Remove(current);

            while (ringBondCollectionSrc.Count > 0)
            {
                foreach (Bond neighbour in ringBondCollectionSrc)
                {
                    if (neighbour.IndexAtom1 == current.IndexAtom1 || neighbour.IndexAtom1 == current.IndexAtom2 ||
                        neighbour.IndexAtom2 == current.IndexAtom1 || neighbour.IndexAtom2 == current.IndexAtom2)
                    {
                        current = neighbour;
                        break;
                    }
                }
                ordered.Add(current);
                ringBondCollectionSrc.Remove(current);
            }

            return ordered;
        }

        /// <summary>
        /// For each stored ring through the atom it builds an ordered copy that starts with one of
        /// the atom's two ring bonds and ends with the other. Example, hexagon with atom 0 bonded
        /// to 1 and 5: bonds 0-1, 1-2, 2-3, 3-4, 4-5, then 5-0. It returns null, not an empty list,
        /// when no ring contains the atom.
        /// </summary>
        internal List<BondCollection> FindRings(Atom atom)
        {
            List<BondCollection> result = new List<BondCollection>();
            BondCollection ringBondCollectionSrc = null;

            foreach (BondCollection ring in m_Rings)
            {
                if (ring.ContainsAtom(atom.Index))
                {
                    ringBondCollectionSrc = new BondCollection();
                    ringBondCollectionSrc.AddRange(ring);

                    // The atom is matched by its Index field, so this relies on Index equal to
                    // position.
                    BondCollection atomBonds = ringBondCollectionSrc.GetAtomBonds(atom.Index);

                    BondCollection ordered = new BondCollection();

                    Bond current = atomBonds[0];
                    ordered.Add(current);
                    ringBondCollectionSrc.Remove(current);
                    // Removing the second bond first stops the walk from closing back through the
                    // atom, so it has to go round the ring.
                    ringBondCollectionSrc.Remove(atomBonds[1]);

                    while (ringBondCollectionSrc.Count > 0)
                    {
                        foreach (Bond neighbour in ringBondCollectionSrc)
                        {
                            if (neighbour.IndexAtom1 == current.IndexAtom1 || neighbour.IndexAtom1 == current.IndexAtom2 ||
                                neighbour.IndexAtom2 == current.IndexAtom1 || neighbour.IndexAtom2 == current.IndexAtom2)
                            {
                                current = neighbour;
                                break;
                            }
                        }
                        ordered.Add(current);
                        ringBondCollectionSrc.Remove(current);
                    }

                    // The held-back bond closes the ring at the atom.
                    ordered.Add(atomBonds[1]);
                    result.Add(ordered);
                }
            }

            if (result.Count == 0)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Every stored ring with this bond, as unordered copies; null when there is none.
        /// </summary>
        internal List<BondCollection> FindRings(Bond bond)
        {
            List<BondCollection> result = new List<BondCollection>();

            BondCollection ringBondCollectionSrc = null;
            foreach (BondCollection ring in m_Rings)
            {
                if (ring.Contains(bond))
                {
                    ringBondCollectionSrc = new BondCollection();
                    ringBondCollectionSrc.AddRange(ring);
                    result.Add(ringBondCollectionSrc);
                }
            }

            if (result.Count == 0)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Number of stored rings containing the atom; for example each fusion atom of naphthalene
        /// is in 2.
        /// </summary>
        internal int RingCount(Atom atom)
        {
            int atomIndex = m_Atoms.GetIndexForAtom(atom);
            int result = 0;

            foreach (BondCollection ring in m_Rings)
            {
                if (ring.ContainsAtom(atomIndex))
                {
                    result++;
                }
            }

            return result;
        }

        /// <summary>
        /// Ring size is the number of bonds, which for a simple ring equals its number of atoms.
        /// </summary>
        internal int RingCount(Atom atom, int ringSize)
        {
            int atomIndex = m_Atoms.GetIndexForAtom(atom);
            int result = 0;

            foreach (BondCollection ring in m_Rings)
            {
                if (ring.Count == ringSize && ring.ContainsAtom(atomIndex))
                {
                    result++;
                }
            }

            return result;
        }

        // Uses naive string approach - for large numbers of bonds this might
        // perform badly.
        private string ComputeSignature(BondCollection ring)
        {
            // Collects each ring atom once, whichever bonds share it.
            AtomCollection spanAtoms = new AtomCollection();
            foreach (Bond bond in ring)
            {
                Atom atom1 = m_Atoms[bond.IndexAtom1];
                Atom atom2 = m_Atoms[bond.IndexAtom2];
                if (!spanAtoms.Contains(atom1))
                {
                    spanAtoms.Add(atom1);
                }
                if (!spanAtoms.Contains(atom2))
                {
                    spanAtoms.Add(atom2);
                }
            }

            // Sorting by Index makes the result independent of bond order, so two bond sets over
            // the same atoms give the same signature.
            spanAtoms.Sort(
                delegate(Atom atom1, Atom atom2)
                {
                    return atom1.Index - atom2.Index;
                }
            );

            // Example: a ring over atoms 5, 2 and 3 gives "2 3 5 ", with a trailing space.
            string signature = string.Empty;

            foreach (Atom atom in spanAtoms)
            {
                signature += atom.Index.ToString(CultureInfo.InvariantCulture) + " ";
            }

            return signature;
        }

        /// <summary>
        /// Recursive depth-first search over the shared visited dictionary. A bond reaching an atom
        /// that is already marked is a ring-closure bond and is added to ringBonds. Recursion depth
        /// can reach the atom count.
        /// </summary>
        private void FindRingBonds(Atom atom, Dictionary<object, bool> visited, BondCollection ringBonds)
        {
            visited[atom] = true;
            
            foreach(AdjacencyInfo adInfo in this.m_AtomsAdjacencyList[atom.Index])
            {
                if (!visited[adInfo.ConnectingBond])
                {
                    // The bond is marked before descending, so the tree bond back to the parent is
                    // never seen again and never taken for a closure.
                    visited[adInfo.ConnectingBond] = true;
                    Atom otherAtom = m_Atoms[adInfo.AtomIndex];
                    if (visited[otherAtom])
                    {
                        ringBonds.Add(adInfo.ConnectingBond);
                    }
                    else
                    {
                        FindRingBonds(otherAtom, visited, ringBonds);
                    }
                }
            }
        }

        /// <summary>
        /// Find rings for given bond.
        /// </summary>
        internal List<BondCollection> FindRings(Bond startBond, int minSize, int maxSize, bool all)
        {
            // The search starts at the bond's first atom and requires that bond in every ring it
            // returns.
            Atom startAtom = m_Atoms[startBond.IndexAtom1];
            return FindRings(startAtom, startBond, minSize, maxSize, all);
        }

        /// <summary>
        /// Breadth-first search that gives each reached atom one path (bonds and atoms) from
        /// startAtom. When two paths meet over a bond and share only their first atom, the two
        /// paths plus that bond form a ring candidate. Example, cyclohexane from atom 0: atom 3
        /// gets 0-1-2-3, atom 4 gets 0-5-4, and bond 4-3 closes the six-bond ring. The same ring
        /// found again from atom 3 is dropped as a duplicate.
        /// </summary>
        internal List<BondCollection> FindRings(Atom startAtom, Bond requiredBond, int minSize, int maxSize, bool all)
        {
            // Per-atom paths; an empty path means no path has been assigned to that atom yet.
            Dictionary<Atom, BondCollection> visitedRings = new Dictionary<Atom, BondCollection>();
            Dictionary<Atom, AtomCollection> visitedAtoms = new Dictionary<Atom, AtomCollection>();
            List<BondCollection> result = new List<BondCollection>();

            foreach (Atom atom in m_Atoms)
            {
                visitedRings[atom] = new BondCollection();
                visitedAtoms[atom] = new AtomCollection();
            }

            // Entries are queued in pairs, previous atom then atom, so each step dequeues two;
            // null marks the start as having no previous atom.
            Queue<Atom> queue = new Queue<Atom>();
            queue.Enqueue(null);
            queue.Enqueue(startAtom);
            visitedAtoms[startAtom].Add(startAtom);

            while (queue.Count != 0)
            {
                Atom prev = queue.Dequeue();
                Atom atom = queue.Dequeue();

                foreach (AdjacencyInfo adInfo in m_AtomsAdjacencyList[atom.Index])
                {
                    Atom nextAtom = m_Atoms[adInfo.AtomIndex];
                    if (nextAtom != prev)
                    {
                        BondCollection currentBonds = visitedRings[nextAtom];
                        AtomCollection currentAtoms = visitedAtoms[nextAtom];

                        // First path to reach this atom: extend the current atom's path by the
                        // bond and queue it.
                        if (currentBonds.Count == 0)
                        {
                            // Paths only grow while the current one has at most maxSize / 2 bonds
                            // (integer division), so two of them plus the closing bond can still
                            // fit; with 7 that is up to 4 bonds each.
                            if (maxSize == -1 || 
                                (maxSize != -1 && visitedRings[atom].Count <= (maxSize / 2)))
                            {
                                currentBonds.AddRange(visitedRings[atom]);
                                currentBonds.Add(adInfo.ConnectingBond);

                                currentAtoms.AddRange(visitedAtoms[atom]);
                                currentAtoms.Add(nextAtom);

                                queue.Enqueue(atom);
                                queue.Enqueue(nextAtom);
                            }
                        }
                        else
                        {
                            // Both paths contain startAtom, so a single shared atom means they
                            // meet nowhere else and form a simple cycle.
                            AtomCollection intersect = DetermineIntersection(visitedAtoms[atom], visitedAtoms[nextAtom]);

                            if (intersect.Count == 1)
                            {
                                // Got a ring
                                BondCollection currentCandidate = new BondCollection();
                                currentCandidate.AddRange(visitedRings[nextAtom]);
                                currentCandidate.AddRange(visitedRings[atom]);
                                currentCandidate.Add(adInfo.ConnectingBond);

                                if (minSize == -1 || (minSize != -1 && currentCandidate.Count >= minSize))
                                {
                                    if (maxSize == -1 || (maxSize != -1 && currentCandidate.Count <= maxSize))
                                    {
                                        // The continue skips the early return below, so with all
                                        // false the search goes on past closures that lack the
                                        // required bond or repeat a ring.
                                        if (requiredBond != null && !currentCandidate.Contains(requiredBond))
                                        {
                                            continue;
                                        }

                                        // Closures are seen from both ends of the closing bond, so
                                        // the same ring would otherwise be added twice.
                                        if (ContainsRing(currentCandidate, result))
                                        {
                                            continue;
                                        }

                                        result.Add(currentCandidate);
                                    }
                                }

                                // With all false the search stops here; the result then holds at
                                // most one ring and can be empty when the size limits rejected the
                                // candidate.
                                if (!all)
                                {
                                    return result;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// True when every bond of some earlier ring is also in the candidate. With equal sizes
        /// that means the same ring, but a larger candidate that contains a found ring is rejected
        /// too.
        /// </summary>
        private static bool ContainsRing(BondCollection ring, List<BondCollection> result)
        {
            foreach (BondCollection res in result)
            {
                bool ringFound = true;
                foreach (Bond bond in res)
                {
                    if (!ring.Contains(bond))
                    {
                        ringFound = false;
                        break;
                    }
                }

                if (ringFound)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Atoms of the first collection that are also in the second, in the first collection's
        /// order; each Contains call is a linear search.
        /// </summary>
        private static AtomCollection DetermineIntersection(AtomCollection AtomCollection1, AtomCollection AtomCollection2)
        {
            AtomCollection resultCollection = new AtomCollection();
            foreach (Atom atom in AtomCollection1)
            {
                if (AtomCollection2.Contains(atom))
                {
                    resultCollection.Add(atom);
                }
            }
            return resultCollection;
        }

        /// <summary>
        /// Distance between the first two atoms in the 2D layout, whether or not they are bonded; 0
        /// with fewer than two atoms. Example: (0, 0) and (3, 4) give 5.
        /// </summary>
        internal double GetBondLength()
        {
            if (m_Atoms.Count < 2)
            {
                return 0.0;
            }

            Atom atom1 = m_Atoms[0];
            Atom atom2 = m_Atoms[1];

            double dx = atom2.Coords.X - atom1.Coords.X;
            double dy = atom2.Coords.Y - atom1.Coords.Y;

            double length = Math.Sqrt(dx * dx + dy * dy);

            return length;
        }

        /// <summary>
        /// Bounding rectangle of all atom coordinates: left and top from the minima, width and
        /// height from the spans.
        /// </summary>
        internal System.Drawing.RectangleF GetSize()
        {
            // With no atoms these starting infinities are never replaced, so the rectangle holds
            // infinite values.
            double minX = double.PositiveInfinity;
            double maxX = double.NegativeInfinity;
            double minY = double.PositiveInfinity;
            double maxY = double.NegativeInfinity;

            foreach (Atom atom in m_Atoms)
            {
                if (atom.Coords.X < minX)
                {
                    minX = atom.Coords.X;
                }
                if (atom.Coords.X > maxX)
                {
                    maxX = atom.Coords.X;
                }
                if (atom.Coords.Y < minY)
                {
                    minY = atom.Coords.Y;
                }
                if (atom.Coords.Y > maxY)
                {
                    maxY = atom.Coords.Y;
                }
            }

            return new System.Drawing.RectangleF(
                (float)minX,    // X
                (float)minY,    // Y
                (float)(maxX - minX), // Width
                (float)(maxY - minY));
        }

        /// <summary>
        /// Splits a copy of this structure at the bond; this structure itself is left unchanged. It
        /// returns one fragment per side that has at least one bond, each renumbered from 0.
        /// Breaking a terminal bond leaves the lone atom side with no bonds, so only one fragment
        /// comes back. If the bond lies on a ring, both walks reach the same atoms and the two
        /// fragments hold the same bonds.
        /// </summary>
        internal IList<MolecularStructure> BreakBond(Bond bond)
        {
            // The clone keeps the atom order, so the bond's atom indices are also valid in it.
            MolecularStructure clone = this.Clone();

            // RemoveBond finds the clone's own bond by its endpoints, since the given bond object
            // belongs to this structure.
            clone.RemoveBond(bond);
            // Rebuilds the clone's adjacency list without the removed bond, so the two walks below
            // cannot cross it.
            clone.Initialize();

            Atom atom1 = clone.Atoms[bond.IndexAtom1];
            Atom atom2 = clone.Atoms[bond.IndexAtom2];

            BondCollection bonds1 = new BondCollection();
            BondCollection bonds2 = new BondCollection();

            // A depth-first walk yields only tree bonds, so ring-closure bonds on this side are
            // still missing here.
            foreach (Bond b in clone.DepthFirst(atom1))
            {
                bonds1.Add(b);
            }

            foreach (Bond b in clone.DepthFirst(atom2))
            {
                bonds2.Add(b);
            }

            // Make sure to include bonds between the bonds ...
            AtomCollection atomCollection1 = new AtomCollection();
            foreach (Bond b in bonds1)
            {
                Atom a1 = clone.Atoms[b.IndexAtom1];
                Atom a2 = clone.Atoms[b.IndexAtom2];
                if (!atomCollection1.Contains(a1))
                {
                    atomCollection1.Add(a1);
                }
                if (!atomCollection1.Contains(a2))
                {
                    atomCollection1.Add(a2);
                }
            }

            // Every bond touching a reached atom belongs to the same side once the broken bond is
            // gone.
            foreach (Atom a in atomCollection1)
            {
                BondCollection bc = clone.GetBondsForAtom(a);
                foreach (Bond b in bc)
                {
                    if (!bonds1.Contains(b))
                    {
                        bonds1.Add(b);
                    }
                }
            }

            AtomCollection atomCollection2 = new AtomCollection();
            foreach (Bond b in bonds2)
            {
                Atom a1 = clone.Atoms[b.IndexAtom1];
                Atom a2 = clone.Atoms[b.IndexAtom2];
                if (!atomCollection2.Contains(a1))
                {
                    atomCollection2.Add(a1);
                }
                if (!atomCollection2.Contains(a2))
                {
                    atomCollection2.Add(a2);
                }
            }

            foreach (Atom a in atomCollection2)
            {
                BondCollection bc = clone.GetBondsForAtom(a);
                foreach (Bond b in bc)
                {
                    if (!bonds2.Contains(b))
                    {
                        bonds2.Add(b);
                    }
                }
            }

            // Each fragment is built by the substructure constructor, which clones the atoms and
            // bonds and renumbers them.
            List<MolecularStructure> result = new List<MolecularStructure>();

            if (bonds1.Count > 0)
            {
                result.Add(new MolecularStructure(clone, bonds1));
            }

            if (bonds2.Count > 0)
            {
                result.Add(new MolecularStructure(clone, bonds2));
            }

            return result;
        }

        /// <summary>
        /// Removes the bond of this structure joining the same two atoms, which need not be the
        /// same object. Adjacency and rings stay stale until Initialize.
        /// </summary>
        internal void RemoveBond(Bond bond)
        {
            Bond connectingBond = m_Bonds.GetConnectingBond(bond.IndexAtom1, bond.IndexAtom2);
            m_Bonds.Remove(connectingBond);
        }

        /// <summary>
        /// Removes the atom whose Index matches, not the one at that position. Bonds are left as
        /// they are and the other atoms are not renumbered.
        /// </summary>
        internal void RemoveAtom(int atomIndex)
        {
            int index = m_Atoms.FindIndex(
                delegate(Atom testAtom)
                {
                    return testAtom.Index == atomIndex;
                }
            );
            m_Atoms.RemoveAt(index);
        }

        /// <summary>
        /// Index is set to the current count, which equals the new position as long as the existing
        /// atoms are numbered 0 to n - 1.
        /// </summary>
        internal void AddAtom(Atom atom)
        {
            atom.Index = m_Atoms.Count;
            m_Atoms.Add(atom);
        }

        /// <summary>
        /// Appended as given; endpoints are not checked and the adjacency list is not rebuilt.
        /// </summary>
        internal void AddBond(Bond bond)
        {
            m_Bonds.Add(bond);
        }

        /// <summary>
        /// Rotates every atom about point p by the angle in radians, counter-clockwise in standard
        /// axes. Example: (1, 0) about the origin by π/2 becomes (0, 1).
        /// </summary>
        internal void Rotate(AtomLocation p, double angle)
        {
            foreach (Atom atom in m_Atoms)
            {
                double dx = atom.Coords.X - p.X;
                double dy = atom.Coords.Y - p.Y;

                double cosA = Math.Cos(angle);
                double sinA = Math.Sin(angle);

                double dx_rot = dx * cosA - dy * sinA;
                double dy_rot = dx * sinA + dy * cosA;

                atom.Coords.X = p.X + dx_rot;
                atom.Coords.Y = p.Y + dy_rot;
            }
        }

        /// <summary>
        /// Adds offset[0] to each X and offset[1] to each Y, so the array needs at least two
        /// elements.
        /// </summary>
        internal void Shift(double[] offset)
        {
            foreach (Atom atom in m_Atoms)
            {
                atom.Coords.X += offset[0];
                atom.Coords.Y += offset[1];
            }
        }
        
        /// <summary>
        /// Appends clones of all atoms and bonds of layoutStructure to this structure, with bond
        /// endpoints remapped to the new atom positions, and adds one bond of the given type
        /// between targetConnectAtom and the copy of connectAtom. Example: with 5 atoms here and 3
        /// in the layout, layout atoms 0 to 2 become 5 to 7, and a connectAtom with Index 1 is
        /// bonded to the target as atom 6. Derived data stays stale until Initialize.
        /// </summary>
        internal void ConnectStructure(Atom targetConnectAtom, MolecularStructure layoutStructure, Atom connectAtom, BondType bondType)
        {
            // Keyed by the layout atom's Index, so layout atoms with the same Index make Add
            // throw.
            Dictionary<int, int> layoutAtomToptrojanAtomIndexMap = new Dictionary<int, int>(layoutStructure.Atoms.Count);
            foreach (Atom atom in layoutStructure.Atoms)
            {
                Atom clone = atom.Clone();
                this.AddAtom(clone);
                layoutAtomToptrojanAtomIndexMap.Add(atom.Index, clone.Index);
            }

            // Clones are remapped because the original layout bonds refer to layout positions.
            foreach (Bond tempBond in layoutStructure.Bonds)
            {
                Bond clone = tempBond.Clone();
                clone.IndexAtom1 = layoutAtomToptrojanAtomIndexMap[clone.IndexAtom1];
                clone.IndexAtom2 = layoutAtomToptrojanAtomIndexMap[clone.IndexAtom2];
                this.AddBond(clone);
            }

            // targetConnectAtom.Index is used directly, so the target must be an atom of this
            // structure with Index equal to its position.
            Bond bond = new Bond(targetConnectAtom.Index, this.m_Atoms[layoutAtomToptrojanAtomIndexMap[connectAtom.Index]].Index);
            bond.Type = bondType;
            this.AddBond(bond);
        }

        /// <summary>
        /// Shows a save dialog for a .mol file and writes the structure through MolFileWriter. It
        /// returns false if the user does not confirm, and true after writing.
        /// </summary>
        public bool ExportToFile(string initialDirectory, string proposedName, System.Windows.Forms.IWin32Window owner)
        {
            // Write structure to file in Mol format ...
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.AddExtension = true;
            saveFileDialog.RestoreDirectory = true;

            // Only on Vista and later...
            if (Environment.OSVersion.Version.Major >= 6)
            {
                PreventAutoUpgrade(saveFileDialog);
            }

            // The last saved folder, kept in the user settings, wins over the folder passed in;
            // the parameter is only used while no folder has been stored.
            if (string.IsNullOrEmpty(Properties.Settings.Default.PreviousExportLocation))
            {
                saveFileDialog.InitialDirectory = initialDirectory;
            }
            else
            {
                saveFileDialog.InitialDirectory = Properties.Settings.Default.PreviousExportLocation;
            }
            // The filter text is the resource string plus " (.mol)", and "|*.mol" is the pattern
            // part.
            string filter = Properties.Resources.MolFilesFilterString;
            filter += " (.mol)";
            filter += "|*.mol";
            saveFileDialog.Filter = filter;
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.DefaultExt = ".mol";

            // Contains, not EndsWith: a name such as "a.mol.bak" is kept as it is, while "a"
            // becomes "a.mol".
            if (proposedName.Contains(".mol"))
            {
                saveFileDialog.FileName = proposedName;
            }
            else
            {
                string file = proposedName + ".mol";
                saveFileDialog.FileName = file;
            }

            // Blocks until the dialog closes; owner is the window it is shown over.
            System.Windows.Forms.DialogResult userSelection = saveFileDialog.ShowDialog(owner);

            if (userSelection != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            // Remember the dir
            string newLocation = Path.GetDirectoryName(saveFileDialog.FileName);
            // The settings file is only written when the folder actually changed.
            if (newLocation != Properties.Settings.Default.PreviousExportLocation)
            {
                Properties.Settings.Default.PreviousExportLocation = newLocation;
                Properties.Settings.Default.Save();
            }

            // Writing happens only after the folder is stored, so a failed write still leaves the
            // new folder in the settings.
            MolFileWriter.WriteToFile(saveFileDialog.FileName, this);
            return true;
        }

        /// <summary>
        /// AutoUpgradeEnabled set to false keeps the classic dialog appearance instead of the newer
        /// system dialog.
        /// </summary>
        private void PreventAutoUpgrade(System.Windows.Forms.SaveFileDialog dlg)
        {
            dlg.AutoUpgradeEnabled = false;
        }

        #region Private Fields

        /// <summary>
        /// Header values kept only for callers and the file writer; the graph code never reads
        /// them.
        /// </summary>
        private string m_Name;
        private string m_UserInitials;
        private string m_ProgramName;
        private DateTime m_DateAndTime;
        private string m_DimCode;
        private int m_ScalingFactor1;
        private double m_ScalingFactor2;
        private double m_Energy;
        private int m_RegistryNumber;
        private string m_Comment;

        /// <summary>
        /// Bond endpoints are positions in m_Atoms; the derived fields below depend on both lists.
        /// </summary>
        private BondCollection m_Bonds = new BondCollection();
        private AtomCollection m_Atoms = new AtomCollection();

        // contains for every atom a list of its neighbors together with the connecting bond
        private List<AdjacencyInfoList> m_AtomsAdjacencyList = new List<AdjacencyInfoList>();

        /// <summary>
        /// These three are rebuilt by Initialize and are stale after any edit until it runs again.
        /// </summary>
        private AtomCollection m_ArticulationPoints = new AtomCollection();
        private List<BondCollection> m_BiconnectedComponents = new List<BondCollection>();
        private List<BondCollection> m_Rings = new List<BondCollection>();

        /// <summary>
        /// Capacity 10 matches the ten entries added by InitValenceTable.
        /// </summary>
        private Dictionary<string, int> m_ValenceTable = new Dictionary<string, int>(10);

        private StructurePropertyDictionary m_ExtendedProperties = new StructurePropertyDictionary();

        /// <summary>
        /// Starts true, so Molecule returns a formula unless a caller sets it false.
        /// </summary>
        private bool m_IsValid = true;

        #endregion

        #region Private Types

        /// <summary>
        /// One neighbour entry in the adjacency list: the atom at the other end, the bond's
        /// position in the bond list when the list was built, and the bond object.
        /// </summary>
        internal class AdjacencyInfo
        {
            public AdjacencyInfo(int atomIndex, int bondIndex, Bond bond)
            {
                m_AtomIndex = atomIndex;
                m_BondIndex = bondIndex;
                m_Bond = bond;
            }

            public int AtomIndex
            {
                get
                {
                    return m_AtomIndex;
                }
            }

            public Bond ConnectingBond
            {
                get
                {
                    return m_Bond;
                }
            }

            /// <summary>
            /// The setter lets callers correct the stored position; nothing here updates it when
            /// bonds are removed.
            /// </summary>
            public int BondIndex
            {
                get
                {
                    return m_BondIndex;
                }

                set
                {
                    m_BondIndex = value;
                }
            }

            private int m_AtomIndex;
            private Bond m_Bond;
            private int m_BondIndex;
        }

        /// <summary>
        /// Named list type for the neighbour entries of one atom; m_AtomsAdjacencyList holds one
        /// per atom, in atom order.
        /// </summary>
        internal class AdjacencyInfoList : List<AdjacencyInfo>
        {
        }
        #endregion

    }
}
