/*
 * Reads a KEGG glycan entry into a GlycanTree. The ENTRY line supplies the glycan id, NODE lines
 * become nodes placed at their given coordinates with a color and shape, and EDGE lines link child
 * to parent with their linkage text. Parsing stops at ///, and the first node without a parent
 * becomes the head.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
 public class GlycanKeggParser:GlycanParser
 {

  /// <summary>
  /// Alternates * repeat markers between right and left brackets in the order SetSymbol sees them;
  /// ParseStructureSpec never resets it, so the alternation carries over between calls on the same
  /// parser.
  /// </summary>
  int m_Openbrackets=0;

  // parse file from http://www.genome.jp/dbget-bin/www_bget?gl:G20472
  // or http://www.genome.jp/kegg-bin/ShowGlycanImage?map=glycans&glycan=gl:G20472
  public GlycanTree ParseStructureSpec(string structureSpec)
  {
   GlycanTree result = new GlycanTree();
   
   string[] separators = {" ","\t","\r","\n"};
   string[] lines = structureSpec.Split(new char[]{'\n','\r'});
   bool nodeSection = false;
   bool edgeSection = false;
   result.Nodes.Clear();
   result.Edges.Clear();
   Dictionary<string, GlycanTree.GlycanNode> nodeDictionary = new Dictionary<string, GlycanTree.GlycanNode>();
   result.GlycanId = null;

   for (int i = 0; i < lines.Length; i++)
   {
    if (lines[i].StartsWith("ENTRY"))
    {
     string[] entries = lines[i].Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
     result.GlycanId = entries[1];
    }
    else if (lines[i].StartsWith("NODE"))
    {
     nodeSection = true;
     edgeSection = false;
    }
    else if (lines[i].StartsWith("EDGE"))
    {
     nodeSection = false;
     edgeSection = true;
    }
    else if (lines[i].StartsWith("///"))
    {
     break;
    }
    else
    {
     // Lines with fewer than two tokens are skipped; a node line needs four tokens (id, name, x,
     // y), or the coordinate indexing throws.
     string[] tokens = lines[i].Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
     if (tokens.Length >= 2)
     {
      if (nodeSection)
      {
       GlycanTree.GlycanNode gn = new GlycanTree.GlycanNode();
       gn.Id = tokens[0];
       gn.Name = tokens[1];
       // Parsed culture-invariant, so a dot decimal works in any locale, then truncated: 12.7
       // becomes 12.
       gn.Bounds.X = (int) float.Parse(tokens[2], System.Globalization.CultureInfo.InvariantCulture);
       gn.Bounds.Y = (int) float.Parse(tokens[3], System.Globalization.CultureInfo.InvariantCulture);

       this.SetSymbol(gn); 
       if (gn.Name.ToLower().Contains("fuc") || gn.Name.ToLower().Contains("xyl"))
       {
        gn.RightAngleOnly = true;
       }
       // S nodes never reach nodeDictionary, so edges to them fail the lookups below and are
       // dropped.
       if (gn.Name.Equals("S"))
       {
        // sulfate is screeing from including
        continue;
       }
       result.Nodes.Add(gn);
       nodeDictionary.Add(gn.Id, gn);
      }

      if (edgeSection)
      {
       GlycanTree.GlycanEdge ge = new GlycanTree.GlycanEdge();
       string[] strTokens = tokens[1].Split(new char[]{':','\r','\n'});

       if (nodeDictionary.ContainsKey(strTokens[0]))
       {
        ge.ChildNode = nodeDictionary[strTokens[0]];
        ge.ChildLinkage = strTokens.Length >1 ?  strTokens[1] : "";
   
        strTokens = tokens[2].Split(new char[]{':','\r','\n'});
        if (nodeDictionary.ContainsKey(strTokens[0]))
        {
         ge.ParentNode = nodeDictionary[strTokens[0]];
         ge.ParentLinkage = strTokens.Length >1 ?  strTokens[1] : "";
        
         if (ge.ChildLinkage.Length > 0) 
         {
          // The whole string is replaced, so b1 becomes just β.
          if (ge.ChildLinkage[0] == 'a') ge.ChildLinkage = "α";
          if (ge.ChildLinkage[0] == 'b') ge.ChildLinkage = "β";
         }

         result.Edges.Add(ge);
 

         GlycanTree.GlycanNode parentNode = ge.ParentNode;
         GlycanTree.GlycanNode childNode = ge.ChildNode;

         // Children are appended in EDGE order; SortKey is copied before an empty position is
         // defaulted to 0, so it stays empty.
         childNode.SortKey = ge.ParentLinkage;
         parentNode.Children.Add(childNode);
         childNode.Parents.Add(parentNode); 
         if (ge.ParentLinkage.Length < 1) ge.ParentLinkage = "0";
 
        }

       }
      }
     }
    }
   }


   // If every node has a parent, HeadNode is not assigned.
   for (int i=0; i<result.Nodes.Count; i++)
   {
    GlycanTree.GlycanNode node = (GlycanTree.GlycanNode)result.Nodes[i];
    if (node.Parents.Count < 1)
    {
     result.HeadNode = node; 
     break;
    }
   }

   return result;
  }

  /// <summary>
  /// Unlike the GlycoCT version, some shapes here need an exact name (glcn, galn, mann), and an
  /// unmatched name keeps its existing color. A name with rha keeps the rotated triangle only if no
  /// test in the following chain also matches. Substring tests make glcnac a square via ac and fuc
  /// a triangle via uc, and names containing er or sn get a squiggle.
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
   else if (parsedName.Contains("kdn"))
   {
    node.Symbol.Color = Color.FromArgb(0,200,50);
   }
   else if (parsedName.Contains("rha"))
   {
    node.Symbol.Color = Color.FromArgb(0,200,50);
   }
   else if (parsedName.Contains("glca"))
   {
    node.Symbol.Color = Color.FromArgb(0,0,250);
   }
   else if (parsedName.Contains("idoa"))
   {
    node.Symbol.Color = Color.FromArgb(150,100,50);
   }
   else if (parsedName.Contains("gala"))
   {
    node.Symbol.Color = Color.FromArgb(255,255,0);
   }
   else if (parsedName.Contains("mana"))
   {
    node.Symbol.Color = Color.FromArgb(0,200,50);
   }
   else if (parsedName.Contains("gal"))
   {
    node.Symbol.Color = Color.FromArgb(225,255,0);
   }
   else if (parsedName.Contains("glc") || parsedName.Contains("glu"))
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
   if (parsedName.Contains("rha"))
   {
    node.Symbol.Shape = new RotatedTriangle();
   }
   if (parsedName.Equals("glcn"))
   {
    node.Symbol.Shape = new DiagonalSquare();
   }
   else if (parsedName.Equals("galn"))
   {
    node.Symbol.Shape = new DiagonalSquare();
   }
   else if (parsedName.Equals("mann"))
   {
    node.Symbol.Shape = new DiagonalSquare();
   }
   else if (parsedName.Contains("glca"))
   {
    node.Symbol.Shape = new TopHalfDiamond();
   }
   else if (parsedName.Contains("idoa"))
   {
    node.Symbol.Shape = new BottomHalfDiamond();
   }
   else if (parsedName.Contains("gala"))
   {
    node.Symbol.Shape = new LeftHalfDiamond();
   }
   else if (parsedName.Contains("mana"))
   {
    node.Symbol.Shape = new RightHalfDiamond();
   }
   else if (parsedName.Contains("neu") || parsedName.Contains("kdn"))
   {
    node.Symbol.Shape = new Diamond();
   }
   else if (parsedName.Contains("xyl"))
   {
    node.Symbol.Shape = new Star();
   }
   else if (parsedName.Contains("ac"))
   {
    node.Symbol.Shape = new Square();
   }
   else if (parsedName.Contains("uc"))
   {
    node.Symbol.Shape = new Triangle();
   }
   else if (parsedName.Contains("er") || parsedName.Contains("sn"))
   {
    node.Symbol.Shape = new Squiggle();
   }
   else if (parsedName.Equals("*"))
   {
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
