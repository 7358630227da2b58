/*
 * Turns a nested, bracketed text specification into a GlycanTree of nodes and edges and picks a
 * drawing symbol for each node. ParseStructureSpec starts ProcessNode with no parent. ProcessNode
 * splits the text after a node's first '{' into brace-balanced child groups with ParseChildren,
 * reads each child's name and linkages with a regex, cleans the name with CleanupName, chooses
 * color and shape in SetSymbol and recurses into the child's own text. After each level the
 * children are ordered by linkage and equal neighbours are marked with '?'. At the end the tree's
 * edge list is sorted.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
    public class GlycanLinucsParser:GlycanParser
    {
        /// <summary>
        /// Instance state, so the alternation of '*' nodes carries over between ParseStructureSpec
        /// calls on the same parser.
        /// </summary>
        private int m_Openbrackets = 0;

        /// <summary>
        /// Orders edges by descending ParentLinkage string, so "6" comes before "3" and "3?" before
        /// "3".
        /// </summary>
        private static Comparison<GlycanTree.GlycanEdge> s_EdgeComparison = delegate(GlycanTree.GlycanEdge e1, GlycanTree.GlycanEdge e2)
        {
            return -e1.ParentLinkage.CompareTo(e2.ParentLinkage);
        };

        public GlycanTree ParseStructureSpec(string structureSpec)
        {
            GlycanTree tree = new GlycanTree();
            // The top level passes a null parent, so the spec must begin with "[]" for ProcessNode
            // to create the head node. Otherwise the null parent is dereferenced and throws.
            this.ProcessNode(tree, structureSpec, null);

            tree.Edges.Sort(s_EdgeComparison);

            return tree; 
        }

        /// <summary>
        /// Each character is appended to word. When a '}' brings the depth back to zero, the text
        /// gathered since the last group, including any bracket text before its '{', becomes one
        /// entry. For "[a][b]{}[c][d]{x{}}}" the result is "[a][b]{}" and "[c][d]{x{}}". The final
        /// unmatched '}' drives the depth to -1, so it and anything after it are dropped.
        /// </summary>
        private string[] ParseChildren(string structureSpec)
        {
            List<string> temp = new List<string>();

            int brackets = 0;

            string word = "";
            for (int i = 0; i < structureSpec.Length; i++)
            {
                word = word + structureSpec[i];
                if (structureSpec[i] == '{')
                {
                    brackets++;
                    continue;
                }

                if (structureSpec[i] == '}')
                {
                    brackets--;
                    if (brackets == 0)
                    {
                        if(word.Length>0)
                            temp.Add(word);
                        word = "";
                    }
                }
            }

            return temp.ToArray();
        }
        

        /// <summary>
        /// When the name contains a pattern like "x-y-z", the first four characters are skipped,
        /// counted from the start wherever the match occurs. Every lowercase 'p' and every numeric
        /// character is then dropped. For "a-D-Glcp" the skip leaves "Glcp" and the filter returns
        /// "Glc".
        /// </summary>
        private string CleanupName(string name)
        {
            string newName = "";

            int i = 0;

            Regex numbers = new Regex("\\w-\\w-\\w+");
            Match m = numbers.Match(name);

            if (Regex.Match(name, "\\w-\\w-\\w+").Success)
            {
                i = i + 4;
            }
            else
                if (Regex.Match(name, "\\w-\\w-ol").Success)
                {
                    i = i + 2;
                    name = name.Substring(name.Length - 3);
                }

            while (i < name.Length)
            {
                if (name[i] != 'p' && !char.IsNumber(name[i]))
                {
                    newName = newName + name[i];
                }

                i++;
            }

            return newName;
        }

        /// <summary>
        /// Orders child nodes by descending SortKey, treating null as empty so that such nodes sort
        /// last.
        /// </summary>
        private static Comparison<GlycanTree.GlycanNode> s_NodeComparison = delegate(GlycanTree.GlycanNode n1, GlycanTree.GlycanNode n2)
        {
            string sortKey1 = n1.SortKey == null ? "" : n1.SortKey;
            string sortKey2 = n2.SortKey == null ? "" : n2.SortKey;
            return -sortKey1.CompareTo(sortKey2);
        };

        private void ProcessNode(GlycanTree tree, string structureSpec, GlycanTree.GlycanNode parent)
        {
            if (structureSpec == null)
                return;

            if (structureSpec.Length < 1)
                return;

            // Child groups start after the first '{'; text with no brace holds no children, so the
            // recursion stops here.
            int i = structureSpec.IndexOf('{');
            if (i == -1)
                return;

            // A leading "[]" marks the root. A fresh node replaces parent, takes its name from the
            // bracket right after "[]" and becomes the tree's HeadNode.
            if (structureSpec.StartsWith("[]"))
            {
                parent = new GlycanTree.GlycanNode();
                Regex r = new Regex("\\[\\]\\[(.*?)\\]{");
                Match m = r.Match(structureSpec);
                if (m.Success)
                {
                    parent.Name = CleanupName(m.Groups[1].Value);
                }
                SetSymbol(parent);
                tree.Nodes.Add(parent);
                tree.HeadNode = parent;
            }

            string[] children = ParseChildren(structureSpec.Substring(i + 1));

            for (int cnt = 0; cnt < children.Length; cnt++)
            {
                GlycanTree.GlycanNode node = new GlycanTree.GlycanNode();

                // Group 3 is the bracket just before the child's '{' and gives the name and, from
                // its first character, the child linkage. Group 2 gives the parent linkage from
                // its second character. A group 2 shorter than two characters or an empty group 3
                // throws IndexOutOfRangeException.
                Regex r = new Regex("\\[(.*?)+(.*?)\\]\\[(.*?)\\]{");
                Match m = r.Match(children[cnt]);
                // When the pattern fails, node is neither added to the tree nor to parent. The
                // recursion below still runs with node as parent, so node's matched children enter
                // tree.Nodes and tree.Edges linked to a node the tree does not list.
                if (m.Success)
                {
                    node.Name = CleanupName(m.Groups[3].Value);
                    if (node.Name.ToLower().Contains("fuc") || node.Name.ToLower().Contains("xyl"))
                        node.RightAngleOnly = true;

                    node.Parents.Add(parent);

                    node.ParentEdge = new GlycanTree.GlycanEdge();
                    node.ParentEdge.ChildNode = node;
                    node.ParentEdge.ParentNode = parent;
                    node.ParentEdge.ParentLinkage = m.Groups[2].Value[1].ToString();
                    // For a group 3 of "a-D-Glcp" the child linkage becomes "α" and the name
                    // "Glc".
                    node.ParentEdge.ChildLinkage = m.Groups[3].Value[0].ToString();
                    if (node.ParentEdge.ChildLinkage.Length > 0)
                    {
                        if (node.ParentEdge.ChildLinkage[0] == 'a')
                            node.ParentEdge.ChildLinkage = "α";
                        if (node.ParentEdge.ChildLinkage[0] == 'b')
                            node.ParentEdge.ChildLinkage = "β";
                    }

                    // A missing or "?" parent linkage is stored as "0", so it sorts after numbered
                    // linkages in both descending orders.
                    node.SortKey = node.ParentEdge.ParentLinkage;
                    if (node.ParentEdge.ParentLinkage.Length < 1 || node.ParentEdge.ParentLinkage.Equals("?"))
                    {
                        node.ParentEdge.ParentLinkage = "0";
                        node.SortKey = "0";
                    }

                    SetSymbol(node);

                    // Children are prepended here; with more than one child, the sort after the
                    // loop sets the final order.
                    parent.Children.Insert(0, node);
                    tree.Nodes.Add(node);
                    tree.Edges.Add(node.ParentEdge);
                }

                ProcessNode(tree, children[cnt], node);                                
            }

            if (parent.Children.Count > 1)
            {
                parent.Children.Sort(s_NodeComparison);
            }

            // After sorting, adjacent children with the same parent linkage both get '?' appended,
            // and the later child's SortKey does too. For three children at "3", the first two
            // become "3?"; the third no longer equals "3?" and stays "3".
            for (int j = 1; j < parent.Children.Count; j++)
            {
                if (parent.Children[j].ParentEdge.ParentLinkage.Equals(parent.Children[j - 1].ParentEdge.ParentLinkage))
                {
                    parent.Children[j].SortKey = parent.Children[j].SortKey + "?";
                    parent.Children[j].ParentEdge.ParentLinkage = parent.Children[j].ParentEdge.ParentLinkage + "?";
                    parent.Children[j-1].ParentEdge.ParentLinkage = parent.Children[j - 1].ParentEdge.ParentLinkage + "?";
                }
            }            
        }

        private void SetSymbol(GlycanTree.GlycanNode node)
        {
            // In each chain the first matching test wins, so "glca", "gala" and "mana" must be
            // tested before "glc", "gal" and "man". A name that matches no test leaves Color or
            // Shape as it was. For "glcnac" the color comes from the "glc" test, and the shape
            // comes from the "ac" test because the name does not end in "glcn".
            string name = node.Name.Trim().ToLower();

            //set fill color
            if (name.Contains("neu") && name.Contains("ac"))
                node.Symbol.Color = System.Drawing.Color.FromArgb(200, 0, 200);
            else
                if (name.Contains("neu") && name.Contains("gc"))
                    node.Symbol.Color = System.Drawing.Color.FromArgb(233, 255, 255);
                else
                    if (name.Contains("kdn"))
                        node.Symbol.Color = System.Drawing.Color.FromArgb(0, 200, 50);
                    else
                        if(name.Contains("rha"))
                            node.Symbol.Color = System.Drawing.Color.FromArgb(0, 200, 50);
                        else
                            if (name.Contains("glca"))
                                node.Symbol.Color = System.Drawing.Color.FromArgb(0, 0, 250);
                            else
                                if (name.Contains("idoa"))
                                    node.Symbol.Color = System.Drawing.Color.FromArgb(150, 100, 50);
                                else
                                    if (name.Contains("gala"))
                                        node.Symbol.Color = System.Drawing.Color.FromArgb(255, 255, 0);
                                    else
                                        if (name.Contains("mana"))
                                            node.Symbol.Color = System.Drawing.Color.FromArgb(0, 200, 50);
                                        else
                                            if (name.Contains("gal"))
                                                node.Symbol.Color = System.Drawing.Color.FromArgb(225, 255, 0);
                                            else
                                                if (name.Contains("glc") || name.Contains("glu"))
                                                    node.Symbol.Color = System.Drawing.Color.FromArgb(0, 0, 250);
                                                else
                                                    if (name.Contains("man"))
                                                        node.Symbol.Color = System.Drawing.Color.FromArgb(0, 200, 50);
                                                    else
                                                        if (name.Contains("fuc"))
                                                            node.Symbol.Color = System.Drawing.Color.FromArgb(250, 0, 0);
                                                        else
                                                            if (name.Contains("xyl"))
                                                                node.Symbol.Color = System.Drawing.Color.FromArgb(250, 234, 213);
                                                            else
                                                                if (name.Contains("hex"))
                                                                    node.Symbol.Color = System.Drawing.Color.FromArgb(255, 255, 255);

            //set shape
            if (name.Contains("rha")) node.Symbol.Shape = new RotatedTriangle();
            else if (name.EndsWith("glcn") || name.EndsWith("galn") || name.EndsWith("mann") || name.EndsWith("hexn")) node.Symbol.Shape = new DiagonalSquare();
            else if (name.Contains("glca")) node.Symbol.Shape = new TopHalfDiamond();
            else if (name.Contains("idoa")) node.Symbol.Shape = new BottomHalfDiamond();
            else if (name.Contains("gala")) node.Symbol.Shape = new LeftHalfDiamond();
            else if (name.Contains("mana")) node.Symbol.Shape = new RightHalfDiamond();
            else if (name.Contains("neu") || name.Contains("kdn")) node.Symbol.Shape = new Diamond();
            else if (name.Contains("xyl")) node.Symbol.Shape = new Star();
            else if (name.Contains("ac")) node.Symbol.Shape = new Square();
            else if (name.Contains("uc")) node.Symbol.Shape = new Triangle();
            else if (name.Contains("er") || name.Contains("sn")) node.Symbol.Shape = new Squiggle();
            else if (name.Equals("*"))
            {
                // The first "*" name gets a RightBracket and the next a LeftBracket, after which
                // the counter returns to zero.
                if (m_Openbrackets == 0)
                {
                    node.Symbol.Shape = new RightBracket();
                    m_Openbrackets++;
                }
                else
                {
                    node.Symbol.Shape = new LeftBracket();
                    m_Openbrackets = 0;
                }
            }  
        }
    }
}
