using System;
using System.Collections.Generic;

using Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure;

                namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
                {

    public class GlycanSymbol
    {
        public GlycanShape Shape;
        public System.Drawing.Color Color;
        public System.Drawing.Pen Pen;
        public String Label;

        public GlycanSymbol(GlycanShape shape, System.Drawing.Color color, System.Drawing.Pen pen)
        {
            Shape = shape;
            Color = color;
            Pen = pen;
            pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
        }
        public void Draw(System.Drawing.Graphics g, System.Drawing.Rectangle rect, int rotation)
        {
            if (Shape != null)
            {
                Shape.Draw(g, Color, Pen, Label, rect, rotation);
            }
        }
    }

    /// <summary>
    /// GlycanTree represents a glycan structure as a tree of nodes.
    /// </summary>
    public class GlycanTree
    {
        public class GlycanNode
        {
            public string Name = "";
            public string Id = "";
            public System.Drawing.Rectangle Bounds = new System.Drawing.Rectangle(0, 0, 8, 8);
            public List<GlycanNode> Children = new List<GlycanNode>();
            public List<GlycanNode> Parents = new List<GlycanNode>();
            public GlycanSymbol Symbol = new GlycanSymbol(new Circle(), System.Drawing.Color.Black, GlycanStructure.pen);
            public GlycanEdge ParentEdge = null;
            public String SortKey = "";
            public String TopLabel = "";
            public String BottomLabel = "";

            // When a series of monomers are grouped together, and there are symbols
            // with a bracket, a symbol will have RightAngleOnly = true if linkage should
            // only be drawn at a right angle, only for the toplevel object of a bracket,
            // indicating the whole bracket.
            public bool RightAngleOnly = false;

            /// <summary>
            /// With showLinkage false, digits are stripped and the rest trimmed, so "b1-4 " becomes
            /// "b-".
            /// </summary>
            public string RemoveLinkage(string str, bool showLinkage)
            {
                if (showLinkage)
                {
                    return str.Trim();
                }
                else
                {
                    string s = "";
                    for (int i = 0; i < str.Length; i++)
                    {
                        char c = str[i];
                        if (!Char.IsDigit(c))
                        {
                            s = s + c;
                        }
                    }
                    return s.Trim();
                }
            }

            /// <summary>
            /// inserts this node after the given parent, fixing parent-child and parentEdge relationships.
            /// </summary>
            public void InsertNodeAfter(GlycanNode parent, GlycanTree tree, Char linkage)
            {
                this.Parents.Add(parent);
                // if this is a bracket, then the bracket takes over the parent's children,
                // so they are placed after the bracket.
                if (this.Symbol.Shape is LeftBracket)
                {
                    // The bracket shares the parent's child list itself rather than a copy, so the
                    // loop below re-parents those same children under the bracket.
                    this.Children = Parents[0].Children;
                }
                this.ParentEdge = new GlycanEdge();
                this.ParentEdge.ParentNode = parent; // new parent
                this.ParentEdge.ChildNode = this;
                // A bracket edge keeps empty linkages; only a monomer takes the given linkage and
                // inherits the parent's own parent linkage.
                if (!(this.Symbol.Shape is LeftBracket))
                {
                    this.ParentEdge.ChildLinkage = linkage.ToString();
                    if (parent.ParentEdge != null)
                    {
                        this.ParentEdge.ParentLinkage = parent.ParentEdge.ParentLinkage;
                    }
                }
                tree.Edges.Add(this.ParentEdge);
                // now fix the original parent and all of this node's children
                parent.Children = new List<GlycanTree.GlycanNode>();
                parent.Children.Add(this);
                // For a non-bracket node the child list is usually empty here, so only a bracket
                // re-parents anything; each child must already have a ParentEdge.
                for (int i = 0; i < Children.Count; i++)
                {
                    GlycanNode node = Children[i];
                    node.Parents.Clear();
                    node.Parents.Add(this);
                    node.ParentEdge.ParentNode = this;
                }
            }

            /// <summary>
            /// inserts the given child under this node, fixing parent-child and parentEdge relationships.
            /// </summary>
            public void InsertNodeBefore(GlycanNode child, GlycanTree tree)
            {
                // A child keeps a single parent; any earlier parent is dropped here, though that
                // parent's child list is not changed.
                child.Parents.Clear();
                child.Parents.Add(this);
                // A node with no edge, such as a former head, gets an empty-linkage edge so every
                // child of a node has one in the tree's edge list.
                if (child.ParentEdge == null)
                {
                    child.ParentEdge = new GlycanEdge();
                    child.ParentEdge.ChildNode = child;
                    child.ParentEdge.ChildLinkage = "";
                    child.ParentEdge.ParentLinkage = "";
                    tree.Edges.Add(child.ParentEdge);
                }
                child.ParentEdge.ParentNode = this;
                Children.Add(child);
            }

            /// <summary>
            /// Remove this node from the tree.  We pass in the glycan tree here
            /// to remove our ParentEdge from the tree, and to remove this node from
            /// the list of nodes in the tree.
            /// </summary>
            public void RemoveNode(GlycanTree tree)
            {
                // Expects at least one parent; calling this on a node without parents throws.
                this.Parents[0].Children.Remove(this); // remove us from our parent's children
                // now set all the children's parents to our parent.
                for (int i = 0; i < Children.Count; i++)
                {
                    // Children are lifted to our first parent in order, after that parent's
                    // existing children, so drawing order among siblings can change.
                    Children[i].Parents.Remove(this);
                    if (this.Parents.Count > 0) Children[i].Parents.Add(Parents[0]);
                    Parents[0].Children.Add(Children[i]); // add our child to the parent
                    // The child's edge is re-pointed rather than replaced, so its linkages are
                    // kept and this node's own edge is the only one removed.
                    if (Children[i].ParentEdge != null)
                    {
                        Children[i].ParentEdge.ParentNode = Parents[0];
                    }
                }
                tree.Edges.Remove(ParentEdge);
                tree.Nodes.Remove(this);
            }
        }

        public class GlycanEdge
        {
            public GlycanNode ParentNode = null;
            public GlycanNode ChildNode = null;
            public String ChildLinkage = "";
            public String ParentLinkage = "";
        }

        public List<GlycanNode> Nodes = new List<GlycanNode>();
        public List<GlycanEdge> Edges = new List<GlycanEdge>();
        public GlycanNode HeadNode = null; // top node in the tree
        /// <summary>
        /// Stands in as a common root when a structure has more than one component.
        /// </summary>
        public GlycanNode AmbiguousNode = null; // a dummy node, created automatically for trees with multiple components
        public String GlycanId = null;

        /// <summary>
        /// Set by whoever builds the tree when input can't be read; nothing here checks it.
        /// </summary>
        public bool ParseError = false;
    }

    }
