/*
 * Reads GlycoCT text into a GlycanTree for drawing. RES lines become nodes with a short residue
 * name, a color and a shape, and LIN lines become parent-child edges. A REP block wraps a repeat
 * unit in bracket nodes, and UND blocks hang their residues under one shared curly-bracket node.
 * ParseStructureSpec walks the lines once, carrying state between lines in section flags and in a
 * dictionary from residue id (and repeat name such as r1) to node; a residue must appear under RES
 * before a LIN line names it, or that edge is dropped. After the walk, substituent nodes such as
 * acetyl or sulfate are folded into their parent's name or labels, and the parent is restyled.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;


namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
 public class GlycanGlycoCTParser:GlycanParser

 { 
  /// <summary>
  /// Lines are split on both \r and \n, so CRLF input yields empty lines that fall through every
  /// branch. A repeated residue id throws from Dictionary.Add.
  /// </summary>
  public GlycanTree ParseStructureSpec(string structureSpec)
  {
   GlycanTree result = new GlycanTree();
   string[] lines = structureSpec.Split(new char[]{'\n','\r'});
   bool resSection = false;
   bool linSection = false;
   bool undSection = false;
   bool repSection = false;

   result.Nodes.Clear();
   result.Edges.Clear();
   // Keys are the numeric RES ids plus, for repeat placeholders, their names such as r1, which the
   // REP branch looks up.
   Dictionary<string, GlycanTree.GlycanNode> nodeDictionary = new Dictionary<string, GlycanTree.GlycanNode>();
   result.GlycanId = null;
   // ambiguousNode is created at the first UND line and shared by all UND blocks; repId holds the
   // residue ids where the current repeat opens and closes, closeNode the r-node and openNode its
   // left-bracket partner.
   GlycanTree.GlycanNode ambiguousNode = null;
   string[] repId = null;
   GlycanTree.GlycanNode closeNode = null;
   GlycanTree.GlycanNode openNode = null;
 
   for (int i = 0; i < lines.Length; i++)
   {
     // RES leaves repSection as it is, so residues of a repeat unit listed after its REP line are
     // still checked against repId.
     if (lines[i].StartsWith("RES"))
     {
      resSection = true;
      linSection = false;
     }
     else if (lines[i].StartsWith("LIN"))
     {
      resSection = false;
      linSection = true;
      repSection = false;
     }
     else if (lines[i].StartsWith("UND"))
     {
      resSection = false;
      linSection = false;
      undSection = true;
      repSection = false;
      if (ambiguousNode == null)
      {
       ambiguousNode = new GlycanTree.GlycanNode();
       ambiguousNode.Id = "-1";
       ambiguousNode.Name = "";
       // The curly-bracket node hangs with empty linkages below the deepest leaf read so far; this
       // throws if no residue has been read yet.
       GlycanTree.GlycanNode deepestNode = findDeepestNode(result);
       this.SetSymbol(ambiguousNode);
       GlycanTree.GlycanEdge ge = new GlycanTree.GlycanEdge();
       ge.ParentNode = deepestNode;
       ge.ChildNode = ambiguousNode;
       ge.ParentLinkage = "";
       ge.ChildLinkage = "";
       deepestNode.Children.Add(ambiguousNode);
       result.Edges.Add(ge);
       result.Nodes.Add(ambiguousNode);
      }
     }
     else if (lines[i].StartsWith("REP"))
     {
      resSection = false;
      linSection = false;
      repSection = true;
 
      // For REP1:13o(3+1)12d=-1--1 the groups are 1, 13 and 12: the placeholder r1, then residue
      // 13, which later gets the left bracket before it, and residue 12, which gets the r1 node
      // after it.
      Regex repRe = new Regex(@"REP(\d+?):(\d+?)\D\(.*\)(\d+?)\D=");
      Match match = repRe.Match(lines[i]);
      
      if (match.Success)
      {
       repId = new string[2];
       repId[0] = match.Groups[2].Value;
       repId[1] = match.Groups[3].Value;
       // The r-node must already be stored under its name by a RES line such as 3r:r1, else the
       // indexer throws KeyNotFoundException.
       closeNode =  (GlycanTree.GlycanNode)nodeDictionary["r" + match.Groups[1]];
       openNode = new GlycanTree.GlycanNode();
       // The [] suffix is also what SetSymbol reads as a left bracket on a repeat placeholder.
       openNode.Id = closeNode.Id + "[]";
       openNode.Symbol.Shape = new LeftBracket();
       openNode.InsertNodeAfter((GlycanTree.GlycanNode)closeNode, result, ' ');
       nodeDictionary.Add(openNode.Id, openNode);
       result.Nodes.Add(openNode);
      }
     }
     else if (resSection)
     {
      // For 2b:b-dglc-HEX-1:5 the id is 2, the one non-digit before the colon is skipped, and the
      // name b-dglc-HEX-1:5 is remapped to b-dGlc.
      Regex re = new Regex(@"(\d+?)\D:(.*)");
      Match m = re.Match(lines[i]);

      if (m.Success)
      {
       GlycanTree.GlycanNode gn = new GlycanTree.GlycanNode();
       gn.Id = m.Groups[1].Value;
       gn.Name = m.Groups[2].Value;
       gn.Name = remapName(gn.Name);
       // Checked on the remapped name, so a-lgal-HEX-1:5|6:d, which becomes a-lFuc, sets
       // RightAngleOnly.
       if (gn.Name.ToLower().Contains("fuc") || gn.Name.ToLower().Contains("xyl"))
       {
        gn.RightAngleOnly = true;
       }
       // The anomer comes from the first character before cleanupName strips it: b-dGlc gives β.
       char linkage = mapLinkage(gn.Name[0]);
       this.SetSymbol(gn);
       result.Nodes.Add(gn);
       // A placeholder such as r1 is stored under both its name and its id, so REP lines can find
       // it by name.
       if (gn.Name.StartsWith("r"))
       {
        nodeDictionary.Add(gn.Name, gn);
       }
       nodeDictionary.Add(gn.Id, gn);

       if (result.HeadNode == null)
        result.HeadNode = gn;

       //
       // early on we detected ambiguities - we now
       // hook those nodes up to the UND ambiguous node
       //
       if (undSection)
       {
        undSection = false;
        GlycanTree.GlycanEdge ge = new GlycanTree.GlycanEdge();
        ge.ParentNode = ambiguousNode;
        ge.ParentNode.Children.Add(gn);
        ge.ParentLinkage = "";
        ge.ChildNode = gn;
        ge.ChildNode.Parents.Add(ambiguousNode);
        ge.ChildLinkage = linkage.ToString();
        result.Edges.Add(ge);
        gn.Name = cleanupName(gn.Name);
       }

       // Only residues read after a REP line and before the next LIN line reach this check.
       if (repSection)
       {
        if (gn.Id.Equals(repId[0]))
        {    
         gn.InsertNodeBefore(openNode, result);
        }

        if (gn.Id.Equals(repId[1]))
        {    
         gn.InsertNodeAfter(closeNode, result, linkage);
        }
       }
      }
     }
     else if (linSection)
     {
      GlycanTree.GlycanEdge ge = new GlycanTree.GlycanEdge();
      // For 1:1d(2+1)2n, group 2 = 1 is the parent id, group 3 = 2 the parent position and group 4
      // = 2 the child id; the letter after each id is skipped.
      Regex re = new Regex(@"(\d+?):(\d*).\((-?[\d|]*)\+.*\)(-?[\d|]*)\D");
      Match m = re.Match(lines[i]);

      if ((m.Success) && (nodeDictionary.ContainsKey(m.Groups[4].Value)))
      {
       ge.ChildNode = nodeDictionary[m.Groups[4].Value];
       // The child's raw name still starts with its anomer letter here (b in b-dGlc); a
       // substituent such as n-acetyl gives n, which mapLinkage turns into a space.
       ge.ChildLinkage = ge.ChildNode.Name.Substring(0,1);
       ge.ChildNode.Name = cleanupName(ge.ChildNode.Name);

       if (nodeDictionary.ContainsKey(m.Groups[2].Value))
       {
        ge.ParentNode = nodeDictionary[m.Groups[2].Value];
        ge.ParentLinkage = m.Groups[3].Value;

        if (ge.ChildLinkage.Length > 0) 
        {
         char c = mapLinkage(ge.ChildLinkage[0]);
         ge.ChildLinkage = c.ToString();
        }

        result.Edges.Add(ge);

        GlycanTree.GlycanNode parentNode = ge.ParentNode;
        GlycanTree.GlycanNode childNode = ge.ChildNode;

        // SortKey is copied before the | replacement below, so it keeps a form such as 3|6; a
        // missing or -1 position becomes 0 in both SortKey and ParentLinkage.
        childNode.SortKey = ge.ParentLinkage;
        childNode.ParentEdge = ge;
        // Prepending means siblings end up in reverse LIN order.
        parentNode.Children.Insert(0,childNode);
        childNode.Parents.Add(parentNode);
        if (ge.ParentLinkage.Length < 1 || ge.ParentLinkage.Equals("-1"))
        {
         ge.ParentLinkage = "0";
         childNode.SortKey = "0";
        }
        // Alternative positions such as 3|6 are shown as 3/6.
        ge.ParentLinkage = System.Text.RegularExpressions.Regex.Replace(ge.ParentLinkage,@"\|","/");

        // Once an ambiguous node exists, a LIN parent with no parents of its own is also linked
        // under it, joining UND subtrees to the curly bracket.
        if (ambiguousNode != null)
        {
         if (ge.ParentNode.Parents.Count == 0)
         {
          GlycanTree.GlycanEdge e = new GlycanTree.GlycanEdge();
          e.ParentNode = ambiguousNode;
          e.ParentLinkage = "";
          e.ChildNode = ge.ParentNode;
          e.ChildLinkage = "";
          ambiguousNode.Children.Add(ge.ParentNode);
          childNode.Parents.Add(ambiguousNode);
          result.Edges.Add(e);
         }
        }
       }
      }
     }
   }

   // The head never appears as a LIN child, so its name is cleaned here; with no residue read,
   // HeadNode is null and this throws.
   result.HeadNode.Name = cleanupName(result.HeadNode.Name);

   // Edges are visited from last to first; each substituent child is removed and folded into its
   // parent.
   for (int j = result.Edges.Count - 1; j >= 0; j--)
   {    
    cleanupSubstituents(result, (GlycanTree.GlycanEdge)result.Edges[j]);
   }
   result.AmbiguousNode = ambiguousNode;
   return result;
  }
 
  /// <summary>
  /// Strips the anomer and configuration prefix: in b-dGlc the pattern matches b, dash and d, then
  /// captures Glc. Names of two characters or fewer, or with no dash, come back unchanged.
  /// </summary>
  string cleanupName(string name)
  {
   if (name.Length > 2)
   {
     Regex re = new Regex(".-[d,l]?(\\D+)-?");
     Match m = re.Match(name);

      if (m.Success)
      {
       name = m.Groups[1].Value;
      }
   }
   return name;
  }

  /// <summary>
  /// Tests run in order on the cleaned child name and the first match wins. For example, acetyl
  /// turns Glc into GlcNac, which SetSymbol draws as a blue square. Methyl, phosphate and sulfate
  /// become position labels only when the substituent has no children, but every matched child is
  /// removed.
  /// </summary>
  void cleanupSubstituents(GlycanTree result,GlycanTree.GlycanEdge e)
  {
   if (e.ChildNode.Name.Contains("acetyl"))
   {
    e.ParentNode.Name = e.ParentNode.Name + "Nac";
    e.ChildNode.RemoveNode(result);
    SetSymbol(e.ParentNode);
   }
   else if (e.ChildNode.Name.Contains("anhydro"))
   {  
    e.ParentNode.Name = e.ParentNode.Name + "?"; 
    e.ChildNode.RemoveNode(result);
    SetSymbol(e.ParentNode);
   }
   else if (e.ChildNode.Name.Contains("pyruvate"))
   {  
    e.ParentNode.Name = e.ParentNode.Name + "?"; 
    e.ChildNode.RemoveNode(result);
    SetSymbol(e.ParentNode);
   }
   else if (e.ChildNode.Name.Contains("methyl"))
   {  
    if (e.ChildNode.Children.Count < 1)
    {
     this.mapSubstituentLinkage(e.ParentLinkage,"Me",e.ParentNode); 
    }
    e.ChildNode.RemoveNode(result); 
    SetSymbol(e.ParentNode);
   }
   else if (e.ChildNode.Name.Contains("phosphate"))
   {  
    if (e.ChildNode.Children.Count < 1)
    {
     this.mapSubstituentLinkage(e.ParentLinkage,"P",e.ParentNode);  
    }
    e.ChildNode.RemoveNode(result);
    SetSymbol(e.ParentNode);
   }
   else if (e.ChildNode.Name.Contains("sulphate") || e.ChildNode.Name.Contains("sulfate"))
   {  
    if (e.ChildNode.Children.Count < 1)
    {
     this.mapSubstituentLinkage(e.ParentLinkage,"S",e.ParentNode);  
    }
    e.ChildNode.RemoveNode(result);
    SetSymbol(e.ParentNode);
   }
   else if (e.ChildNode.Name.Contains("glycolyl"))
   {  
    e.ParentNode.Name = e.ParentNode.Name + "Gc"; 
    e.ChildNode.RemoveNode(result);
    SetSymbol(e.ParentNode);
   }
   else if (e.ChildNode.Name.Contains("amino"))
   { 
    // Amino at position 2 joins the residue name, e.g. GlcN, drawn as a diagonal square; any other
    // position becomes a label.
    if (e.ParentLinkage.Equals("2"))
    {
     e.ParentNode.Name = e.ParentNode.Name + "N"; 
    }
    else
    {
     this.mapSubstituentLinkage(e.ParentLinkage, "N", e.ParentNode);
    }
    e.ChildNode.RemoveNode(result);
    SetSymbol(e.ParentNode);
   }
  }

  /// <summary>
  /// Positions are compared as strings. Anything ordering before 1, such as 0, counts as unknown
  /// and goes to the shorter of the top and bottom labels, top on a tie. Positions after 3, such as
  /// 6, go on top as 6S; 1 to 3 go to the bottom, e.g. 2P. Each entry ends with a space.
  /// </summary>
  void mapSubstituentLinkage(string linkageString, string substituent, GlycanTree.GlycanNode node)
  { 
    const string Space = " ";
    if (linkageString.CompareTo("1") < 0)
    {
     linkageString = "";
    }
  
    if ((linkageString.Length < 1) || (linkageString.Equals("-1")))
    {
     if (node.TopLabel.Length <= node.BottomLabel.Length)
     {
      node.TopLabel = node.TopLabel + substituent + Space;
     }
     else
     {
      node.BottomLabel = node.BottomLabel + substituent + Space;  
     }
    }
    else if (linkageString.CompareTo("3") > 0)
    {
     node.TopLabel = node.TopLabel+linkageString + substituent + Space;
    }
    else
    {
     node.BottomLabel = node.BottomLabel+linkageString + substituent + Space;
    }
  }

  /// <summary>
  /// Only a and b map to α and β; any other character yields a space.
  /// </summary>
  char mapLinkage(char linkage)
  { 
   char c = ' ';; 
   if (linkage == 'a')
   {
    c = 'α';
   }
   else if (linkage == 'b')
   {
    c = 'β';
   }
   return c;
  }

  /// <summary>
  /// Keeps the first three characters (anomer, dash, configuration) and appends a short residue
  /// name: b-dglc-HEX-1:5 gives b-dGlc. A name ending in |6:a adds an a, so b-dglc-HEX-1:5|6:a
  /// gives b-dGlca. Tests run in order, so the |6:d deoxy forms are caught before the general gal,
  /// man and glc matches. x-HEX-1:5 keeps only its two-character x- prefix, and unmatched names
  /// such as substituents come back as they are.
  /// </summary>
  string remapName(string name)
  {
   string anomModifier = "";
   if (name.EndsWith("|6:a"))
   {
    anomModifier = "a";
   }
   if (name.EndsWith("ara-PEN-x:x"))
   {
    return name.Substring(0,3)+"Ara"+anomModifier; 
   }
   else if (name.EndsWith("gro-dgal-NON-2:6|1:a|2:keto|3:d"))
   {
    return name.Substring(0,3)+"Neu"+anomModifier; 
   }
   else if (name.EndsWith("glc-HEX-1:5|6:d"))
   {  
    return name.Substring(0,3)+"Qui"+anomModifier; 
   }
   else if (name.EndsWith("gal-HEX-1:5|6:d"))
   {  
    return name.Substring(0,3)+"Fuc"+anomModifier; 
   }
   else if (name.EndsWith("man-HEX-1:5|6:d"))
   {  
    return name.Substring(0,3)+"Rha"+anomModifier; 
   }
   else if (name.Equals("x-HEX-1:5"))
   {  
    return name.Substring(0,2)+"Hex"+anomModifier; 
   }
   else if (name.Equals("x-PEN-1:4"))
   {  
    return name.Substring(0,2)+"Pen"+anomModifier; 
   }
   else if (name.Contains("gal-HEX-"))
   {  
    return name.Substring(0,3)+"Gal"+anomModifier; 
   }
   else if (name.Contains("man-HEX-"))
   {  
    return name.Substring(0,3)+"Man"+anomModifier; 
   }
   else if (name.Contains("glc-HEX-"))
   {  
    return name.Substring(0,3)+"Glc"+anomModifier; 
   }
   else if (name.Contains("ido-HEX-"))
   {  
    return name.Substring(0,3)+"Ido"+anomModifier; 
   }
   else if (name.Contains("xyl-PEN-"))
   {  
    return name.Substring(0,3)+"Xyl"+anomModifier; 
   }
   return name;
  }

  
  /// <summary>
  /// Color and shape each come from the first matching test on the lowercased name. For example,
  /// neunac contains neu and ac, so it is colored by the first test; the neu shape test precedes
  /// the ac ending, making it a diamond, while glcnac ends in ac and becomes a square. The method
  /// runs on raw names like b-dglc in the RES pass and again after substituents are folded in.
  /// </summary>
  void SetSymbol(GlycanTree.GlycanNode node)
  {
   String parsedName = node.Name.Trim().ToLower();

   if (parsedName.Contains("neu") && parsedName.Contains("ac"))
   {
    node.Symbol.Color = Color.FromArgb(200,0,200);
   }
   else if (parsedName.Contains("neu") && parsedName.Contains("gc"))
   {
    node.Symbol.Color = Color.FromArgb(233,255,255);
   }
   else if (parsedName.Contains("kdn") || parsedName.Contains("neu"))
   {
    node.Symbol.Color = Color.FromArgb(0,200,50);
   }
   else if (parsedName.Contains("rha"))
   {
    node.Symbol.Color = Color.FromArgb(0,200,50);
   }
   else if (parsedName.Contains("idoa"))
   {
    node.Symbol.Color = Color.FromArgb(150,100,50);
   }
   else if (parsedName.Contains("gal"))
   {
    node.Symbol.Color = Color.FromArgb(225,255,0);
   }
   else if (parsedName.Contains("glc") || parsedName.Contains("glu") || parsedName.Contains("qui"))
   {
    node.Symbol.Color = Color.FromArgb(0,0,250);
   }
   else if (parsedName.Contains("man"))
   {
    node.Symbol.Color = Color.FromArgb(0,200,50);
   }
   else if (parsedName.Contains("fuc"))
   {
    node.Symbol.Color = Color.FromArgb(250,0,0);
   }
   else if (parsedName.Contains("xyl"))
   {
    node.Symbol.Color = Color.FromArgb(250,234,213);
   }
   else
   {
    node.Symbol.Color = Color.FromArgb(255,255,255);
   }
   
   // The UND node, id -1, takes the curly bracket whatever its name.
   if (node.Id.Equals("-1"))
   {
    node.Symbol.Shape = new LeftCurlyBracket();
   }
   else
   {
    if (parsedName.Contains("rha") || parsedName.Contains("qui") )
    {
     node.Symbol.Shape = new RotatedTriangle();
    }
    else if (parsedName.EndsWith("glcn"))
    {
     node.Symbol.Shape = new DiagonalSquare();
    }
    else if (parsedName.EndsWith("galn"))
    {
     node.Symbol.Shape = new DiagonalSquare();
    }
    else if (parsedName.EndsWith("mann"))
    {
     node.Symbol.Shape = new DiagonalSquare();
    }
    else if (parsedName.EndsWith("hexn"))
    {
     node.Symbol.Shape = new DiagonalSquare();
    }
    else if (parsedName.EndsWith("glca"))
    {
     node.Symbol.Shape = new TopHalfDiamond();
    }
    else if (parsedName.EndsWith("idoa"))
    {
     node.Symbol.Shape = new BottomHalfDiamond();
    }
    else if (parsedName.EndsWith("gala"))
    {
     node.Symbol.Shape = new LeftHalfDiamond();
    }
    else if (parsedName.EndsWith("mana"))
    {
     node.Symbol.Shape = new RightHalfDiamond();
    }
    else if (parsedName.Contains("neu") || parsedName.Contains("kdn"))
    {
     node.Symbol.Shape = new Diamond();
    }
    else if (parsedName.EndsWith("xyl") || parsedName.EndsWith("pen"))
    {
     node.Symbol.Shape = new Star();
    }
    else if (parsedName.EndsWith("ara"))
    {
     node.Symbol.Shape = new Pentangle();
     node.Symbol.Label = "Ara";
    }
    else if (parsedName.EndsWith("ac"))
    {
     node.Symbol.Shape = new Square();
    }
    else if (parsedName.EndsWith("fuc"))
    {
     node.Symbol.Shape = new Triangle();
    }
    else if (parsedName.StartsWith("r") && parsedName.Length > 1 && char.IsDigit(parsedName[1]))
    {
     if (node.Id.EndsWith("[]"))
     {
      node.Symbol.Shape = new LeftBracket();
     }
     else
     {
      node.Symbol.Shape = new RightBracket();
     }
    }
  }
 }

 /// <summary>
 /// Returns the first leaf, in child order, at the greatest depth below the head, or the head
 /// itself when it has no children.
 /// </summary>
 GlycanTree.GlycanNode findDeepestNode(GlycanTree tree)
 {
  int maxDepth = 0;
  GlycanTree.GlycanNode deepestNode = tree.HeadNode;
  this.parseTree(tree.HeadNode, ref deepestNode, ref maxDepth, 0);
  return deepestNode;
 }

 /// <summary>
 /// Depth-first over Children only; a leaf replaces the best so far only when strictly deeper, so
 /// ties keep the earlier leaf.
 /// </summary>
 void parseTree(GlycanTree.GlycanNode node, ref GlycanTree.GlycanNode deepestNode, ref int maxDepth, int myDepth )
 {
  if (node.Children.Count == 0)
  {
   if (myDepth > maxDepth)
   {
    maxDepth = myDepth;
    deepestNode = node;
   }
   return;
  }

  for (int i=0; i<node.Children.Count; i++)
  {
   this.parseTree((GlycanTree.GlycanNode)node.Children[i], ref deepestNode, ref maxDepth, myDepth+1);
  }
 } 

  
 }
}
