using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure
{
	/// <summary>
	/// Class for viewing Glycan structures.
	/// (Includes handling for ambiguous structures indicated)
	/// </summary>
	public class GlycanStructure : MolecularStructure
	{
		private GlycanTree tree = null;

		private Control hostControl = null;
		private ContextMenu contextMenu = null;

		public enum DrawingOrientation: int
		{
			LeftToRight,
			RightToLeft,
			BottomToTop,
			TopToBottom
		};

		/// <summary>
		/// The menu's Switch Direction steps through this array in order and wraps, so its order
		/// sets the cycle: RightToLeft, BottomToTop, LeftToRight, TopToBottom, then back to
		/// RightToLeft.
		/// </summary>
		static DrawingOrientation[] m_Orientations =
			new DrawingOrientation[ ]
				{DrawingOrientation.RightToLeft,
				 DrawingOrientation.BottomToTop,
				 DrawingOrientation.LeftToRight,
				 DrawingOrientation.TopToBottom };

		private int recursionCount;

		private string structureSpec = "";
		/// <summary>
		/// Static, so turning linkage on or off from one instance's menu changes it for every
		/// GlycanStructure in the process.
		/// </summary>
		static bool showLinkage = false;
		private float symbolSize = 10.0F;
		private bool useSymbols = true;

		/// <summary>
		/// Orientation and its index are static and shared by all instances; the start value must
		/// stay equal to m_Orientations[currentOrientationIndex], or the first menu click skips or
		/// repeats a direction.
		/// </summary>
		private static DrawingOrientation m_CurrentOrientation = m_Orientations[0];
		private static int currentOrientationIndex = 0;

		private Font linkageFont =
			new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular);

		/// <summary>
		/// One static pen is shared by all instances; Render overwrites its width on each paint, so
		/// the last-drawn structure's width is the one in use.
		/// </summary>
		public static Pen pen = new Pen(Color.Black, 3.0F);
		private RectangleF drawingBounds = new RectangleF();

		private int xInset = 10;
		private int yInset = 10;

		private string structureName = "";

		private int ySeparation = 1;
		private int xSeparation = 2;

		/// <summary>
		/// Reset before each layout pass; -int.MaxValue (not int.MinValue) is used as the lowest
		/// start value.
		/// </summary>
		private int minPosition = int.MaxValue;
		private int maxPosition = -int.MaxValue;
		private int maxLength = -int.MaxValue;

		private Point treeExtentMin = new Point(int.MaxValue, int.MaxValue);
		private Point treeExtentMax = new Point(-int.MaxValue, -int.MaxValue);

		private float xSpacing = 5.0F;
		private float ySpacing = 5.0F;
		#region Constructors
		public GlycanStructure(): base()
		{
			// context-specific to each instance:
			MenuItem rootMenuItem = new MenuItem("Glycan settings");
			// contextMenu is always null at this point, so each instance builds its own menu; the
			// item index paths [0][0] used elsewhere depend on "Show Linkage" being added first.
			if (contextMenu == null)
			{
				contextMenu = new ContextMenu();
				contextMenu.MenuItems.Add(rootMenuItem);
				rootMenuItem.MenuItems.Add(new MenuItem("Show Linkage", new System.EventHandler(OnChangeLinkageVisibility)));
				rootMenuItem.MenuItems.Add(new MenuItem("Switch Direction", new System.EventHandler(OnChangeOrientation)));
			}
			contextMenu.MenuItems[0].MenuItems[0].Checked = ShowLinkage;

			pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
			pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
		}

		/// <summary>
		/// Copies only the spec and display settings; the tree, host control and menu are not
		/// shared, and the tree stays null until StructureSpec is set again.
		/// </summary>
		internal GlycanStructure(GlycanStructure source): this()
		{
			structureSpec = (string) source.structureSpec.Clone();
			symbolSize = source.symbolSize;
			useSymbols = source.useSymbols;
		}
		#endregion Constructors

		#region MolecularStructure overrides

		internal override void AnalyzeMoleculeGraph()
		{}

		internal override MolecularStructure Clone()
		{
			GlycanStructure retVal =
				new GlycanStructure(this);
			return retVal;
		}

		internal override void Initialize()
		{}

		#endregion MolecularStructure overrides

		#region Context Menu enabler

		private void OnChangeOrientation(object s, EventArgs e)
		{
			// Advances to the next orientation, e.g. index 3 (TopToBottom) becomes (3 + 1) % 4 = 0
			// (RightToLeft).
			currentOrientationIndex =
				(currentOrientationIndex + 1) % m_Orientations.Length;
			Direction = m_Orientations[currentOrientationIndex];
			// hostControl is set only by PaintStructure, so this handler relies on the structure
			// having been painted before the menu can open.
			if (hostControl.TopLevelControl != null)
				hostControl.TopLevelControl.Refresh();
			else
				hostControl.Refresh();
		}

		private void OnChangeLinkageVisibility(object s, EventArgs e)
		{
			ShowLinkage = !ShowLinkage;
			contextMenu.MenuItems[0].MenuItems[0].Checked = ShowLinkage;
			if (hostControl.TopLevelControl != null)
				hostControl.TopLevelControl.Refresh();
			else
				hostControl.Refresh();
		}
		#endregion Context Menu enabler

		#region Properties

		[Browsable(true), Description("String defining structure " +
			 "(currently 'GlycoCT Condensed' format)"), ReadOnly(false)]
		public string StructureSpec
		{
			get
			{
				return structureSpec;
			}
			// Setting the spec always reparses and lays out again; a spec the parser rejects
			// leaves tree null, and nothing is then drawn.
			set
			{
				structureSpec = value;
				ParseStructureSpec();
				DoTreeLayout();
				if (hostControl != null)
					hostControl.Refresh();
			}
		}
		[Browsable(true), Description("Show cartoon symbols rather than text"), ReadOnly(false)]
		public bool UseSymbols
		{
			get => useSymbols;
			set => useSymbols = value;
		}

		[Browsable(true), Description("Show the linkage types between entities"), ReadOnly(false)]
		public bool ShowLinkage
		{
			get => showLinkage;
			set => showLinkage = value;
		}

		[Browsable(true), Description("Sets the current orientation of the cartoon"), ReadOnly(false)]
		public DrawingOrientation Direction
		{
			get => m_CurrentOrientation;
			// Setting the direction reparses the spec as well, so node positions are rebuilt from
			// scratch instead of being turned a second time by AdjustAndMeasureTree.
			set
			{
				m_CurrentOrientation = value;
				ParseStructureSpec();
				DoTreeLayout();
			}
		}

		public ContextMenu GlycanStructureContextMenu
		{
			get
			{
				return contextMenu;
			}
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Wired to MouseDown despite the name; the menu opens only for a right click on a
		/// MolecularStructureViewer that shows a glycan.
		/// </summary>
		private void OnMouseUp(object obj, MouseEventArgs args)
		{
			if (args.Button != MouseButtons.Right) return;
			if (!(obj is MolecularStructureViewer)) return;
			if (!(((MolecularStructureViewer) obj).Structure is GlycanStructure)) return;
			// Shifts the menu down by one menu height plus 10 pixels from the click point.
			int verticalOffset = SystemInformation.MenuHeight + 10;
			contextMenu.MenuItems[0].MenuItems[0].Checked =
				ShowLinkage;
			contextMenu.Show(hostControl, new Point(args.X, args.Y + verticalOffset));
		}

		/// <summary>
		/// Used by MoleculargraphicsControl
		/// </summary>
		/// <param name="g">Graphics object to draw</param>
		/// <param name="ctrl">the control to paint into.</param>
		public void PaintStructure(Graphics g, Control ctrl)
		{
			if (ctrl == null) return;
			if (tree == null) return;
			try																			// This could fail in page-preview situations.
			{																			// Just ignore errors, thou.

				// The handler is attached only when the host control changes; painting the same
				// control again does not add a second subscription.
				if (ctrl != hostControl)
				{
					hostControl = ctrl;
					hostControl.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseUp);
				}																		// This is needed to get zoom viewer control.
				Bitmap bm;
				Rectangle rect = hostControl.Bounds;
				// A zero-sized control falls back to the Graphics clip so the layout still has a
				// non-zero area to fill.
				if (rect.Width == 0 || hostControl.Bounds.Height == 0)					// This is the case with the structure displayed in a TabPage and when it is selected/displayed
					drawingBounds = g.VisibleClipBounds;								// Case 41048 Not sure why not use this everywhere??
				else
					drawingBounds = hostControl.Bounds;

				// A control without a parent is drawn into an off-screen bitmap first, then copied
				// to g in one DrawImage call.
				if (ctrl.Parent == null)
				{
					using (bm = new Bitmap((int)drawingBounds.Width, (int)drawingBounds.Height))
					{
						using (Graphics bmGraphics = Graphics.FromImage(bm))
							Render(bmGraphics, drawingBounds);
						g.DrawImage(bm, (int)drawingBounds.X, (int)drawingBounds.Y);
					}
				}
				else
				{
					Render(g, drawingBounds);
				}
			}
			catch (Exception)
			{ }				// this is needed for PageSetupDialog in MoleculargraphicsControl to work.
		}

		private void Render(Graphics g, RectangleF bounds)
		{
			if (tree == null) return;
			Graphics dc = g;
			System.Drawing.Text.TextRenderingHint oldTextRenderingHint =
				dc.TextRenderingHint;
			dc.TextRenderingHint =
				System.Drawing.Text.TextRenderingHint.AntiAlias;
			System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode =
				g.SmoothingMode;
			g.SmoothingMode =
				System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			// Layout runs on every paint because symbolSize and spacing depend on the current
			// drawingBounds.
			DoTreeLayout();
			// The check runs after layout because CheckTree sets ParseError from the laid-out
			// positions.
			if (tree.ParseError)
			{
				string sTitle = "Sorry, unable to draw structure";
				SizeF tsize = g.MeasureString(sTitle, hostControl.Font);
				g.DrawString(sTitle, hostControl.Font, Brushes.Red, (hostControl.Width - tsize.Width) / 2, (hostControl.Height - tsize.Height) / 2);
				return;
			}
			double symbolSize = this.symbolSize;

			PointF min = new PointF(float.MaxValue, float.MaxValue);
			PointF max = new PointF(float.MinValue, float.MinValue);
			// A new Font is made on each render; with symbols its size follows the symbol size,
			// e.g. symbolSize 20 gives 8 pt, and it is capped at 12 pt.
			if (UseSymbols)
				linkageFont = new Font(FontFamily.GenericSerif, Math.Min(this.symbolSize * 0.4F, 12.0F), FontStyle.Regular);
			else
				linkageFont = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Regular);

			// Line width follows the symbol size, e.g. 20 gives 2.0, and is kept between 1 and 3.
			float adjustedLineWidth = this.symbolSize / 10.0F;
			if (adjustedLineWidth > 3.0F) adjustedLineWidth = 3.0F;
			if (adjustedLineWidth < 1.0F) adjustedLineWidth = 1.0F;

			pen.Width = adjustedLineWidth;

			for (int i = 0; i < tree.Edges.Count; i++)
			{
				GlycanTree.GlycanNode parent = tree.Edges[i].ParentNode;
				GlycanTree.GlycanNode child = tree.Edges[i].ChildNode;
				// Edges that touch an "S" node, or that lead to a curly bracket, draw no line;
				// they only add to the extent used for the bracket height.
				if (!parent.Name.Equals("S") && (!child.Name.Equals("S")) && !(child.Symbol.Shape is LeftCurlyBracket))
				{

					SizeF plSize = new SizeF(0, 0);
					SizeF clSize = new SizeF(0, 0);
					if (!UseSymbols)
					{
						plSize = g.MeasureString(parent.Name, linkageFont); //this is product linkage name.
						clSize = g.MeasureString(child.Name, linkageFont); //this is product linkage name.
					}
					SizeF plLabelSize = g.MeasureString(tree.Edges[i].ParentLinkage, linkageFont); //this is product linkage position.
					PointF p1 = GetScaledPoint(parent.Bounds.X, parent.Bounds.Y);
					PointF p2 = GetScaledPoint(child.Bounds.X, child.Bounds.Y);

					if (p1.Y < min.Y)
						min.Y = p1.Y;
					if (p2.Y < min.Y)
						min.Y = p2.Y;
					if (p1.Y > max.Y)
						max.Y = p1.Y;
					if (p2.Y > max.Y)
						max.Y = p2.Y;

					if (p1.X < min.X)
						min.X = p1.X;
					if (p2.X < min.X)
						min.X = p2.X;
					if (p1.X > max.X)
						max.X = p1.X;
					if (p2.X > max.X)
						max.X = p2.X;

					// For curlies, we want to join the center of both ends
					if (parent.Symbol.Shape is LeftCurlyBracket)
					{
						if (Direction == DrawingOrientation.BottomToTop || Direction == DrawingOrientation.TopToBottom)
							g.DrawLine(pen, new PointF(p2.X + plSize.Width / 2, p1.Y - (p1.Y - p2.Y) * 0.25F), new PointF(p2.X + clSize.Width / 2, p2.Y + clSize.Height / 2));
						else
							g.DrawLine(pen, new PointF(p1.X - (p1.X - p2.X) * 0.25F, p2.Y + plSize.Height / 2), new PointF(p2.X + clSize.Width / 2, p2.Y + clSize.Height / 2));
					}
					else
						g.DrawLine(pen, new PointF(p1.X + plSize.Width / 2, p1.Y + plSize.Height / 2), new PointF(p2.X + clSize.Width / 2, p2.Y + clSize.Height / 2));

					// Labels are drawn only for a ParentLinkage that sorts after "0" as text, and
					// never next to a squiggle.
					if (ShowLinkage && tree.Edges[i].ParentLinkage.CompareTo("0") > 0 && !(parent.Symbol.Shape is Squiggle) && !(child.Symbol.Shape is Squiggle))
					{
						PointF newpl1 = new PointF(p1.X, p1.Y);
						PointF newpl2 = new PointF(p2.X, p2.Y);
						double angle = Math.PI / 2;
						// A vertical edge divides by zero in float, which gives an infinite slope
						// and an angle of ±π/2; the branch below catches that case.
						angle = Math.Atan((double)((newpl2.Y - newpl1.Y) / (newpl2.X - newpl1.X)));
						Brush fnColor = System.Drawing.Brushes.Black;

						if (linkageFont.Size > 5)
						{
							if (Math.Abs((Math.PI / 2 - angle) % Math.PI) < 1e-6)					// Heuristic approach to handle verical linkage text cases.
							{
								double dirSign = Math.Sign(-angle);
								newpl1.Y = (float)(p1.Y - (symbolSize + 4) * dirSign - ((dirSign < 0) ? plLabelSize.Height : 0));
								newpl1.X = (float)(p1.X + ((dirSign < 0) ? plLabelSize.Width / 3 : -4 * plLabelSize.Width / 3));
								newpl2.Y = (float)(p2.Y + (symbolSize + 4) * dirSign - ((dirSign < 0) ? 0 : plLabelSize.Height));
								newpl2.X = (float)(p2.X + ((dirSign < 0) ? plLabelSize.Width / 3 : -4 * plLabelSize.Width / 3));
							}
							else
							{
								double angleExtent = Math.PI * 20 / 180;							// 20 degree half height of the symbol nose
								double dirSign = Math.Sign(p1.X - p2.X);							// 1 if pointing right,  -1 if pointing left
								newpl1.Y = p1.Y - (float)(dirSign * Math.Sin(angle - angleExtent) * symbolSize) - plLabelSize.Height / 2;
								newpl1.X = p1.X - (float)(dirSign * Math.Cos(angle - angleExtent) * symbolSize) - plLabelSize.Width / 2;

								newpl2.Y = p2.Y + (float)(dirSign * Math.Sin(angle + angleExtent) * symbolSize) - plLabelSize.Height / 2;
								newpl2.X = p2.X + (float)(dirSign * Math.Cos(angle + angleExtent) * symbolSize) - plLabelSize.Width / 2;

							}
							g.DrawString(tree.Edges[i].ParentLinkage, linkageFont, fnColor, newpl1);
							g.DrawString(tree.Edges[i].ChildLinkage, linkageFont, fnColor, newpl2);
						}
					}
				}
			}
			// The bracket extent is padded by one symbol on each side, so a curly bracket covers
			// the whole structure plus its end symbols.
			min.X -= this.symbolSize;
			min.Y -= this.symbolSize;
			max.X += this.symbolSize;
			max.Y += this.symbolSize;
			for (int i = 0; i < tree.Nodes.Count; i++)
			{
				if (!tree.Nodes[i].Name.Equals("S"))
				{
					PointF p = GetScaledPoint(tree.Nodes[i].Bounds.X, tree.Nodes[i].Bounds.Y);
					if (!UseSymbols)
					{
						SizeF labelSize = g.MeasureString(tree.Nodes[i].Name, hostControl.Font);
						g.FillRectangle(new SolidBrush(hostControl.BackColor), p.X, p.Y, labelSize.Width, labelSize.Height);
						g.DrawString(tree.Nodes[i].Name, linkageFont, Brushes.Black, p);
					}
					else
					{
						int rotationAngleDegrees = 0;
						if (tree.Nodes[i].Symbol.Shape is Triangle && tree.Nodes[i].Parents.Count > 0)				// Rotate triangles so that they point away from the parent symbol to which they are connected.
						{
							PointF thisPoint = new PointF(tree.Nodes[i].Bounds.X, tree.Nodes[i].Bounds.Y);
							PointF parentPoint = new PointF(tree.Nodes[i].Parents[0].Bounds.X, tree.Nodes[i].Parents[0].Bounds.Y);
							double angle = 0;
							if (parentPoint.X - thisPoint.X != 0)
							{
								angle = Math.Atan((double)((parentPoint.Y - thisPoint.Y) / (parentPoint.X - thisPoint.X)));
								if (parentPoint.X < thisPoint.X)
									angle = angle = angle + Math.PI;
							}
							else
							{
								if (parentPoint.Y < thisPoint.Y)
									angle = 3 * Math.PI / 2;
								else
									angle = Math.PI / 2;
							}
							// Atan gives the angle toward the parent; subtracting 90 degrees turns
							// the triangle's flat side to face the parent.
							rotationAngleDegrees = (int)((angle * 180 / Math.PI) - 90);					// Adjust so that zero rotation angle has flat part towards prer of curly brackets
							if (Direction == DrawingOrientation.BottomToTop)
								rotationAngleDegrees += 180;
							else
								if (Direction == DrawingOrientation.TopToBottom)
								rotationAngleDegrees += 180;
						}
						else
						{
							if (tree.Nodes[i].Symbol.Shape.NeedsRotation())
							{
								if (Direction == DrawingOrientation.BottomToTop)
									rotationAngleDegrees = 90;
								else
									if (Direction == DrawingOrientation.TopToBottom)
									rotationAngleDegrees = -90;
								else
									if (Direction == DrawingOrientation.LeftToRight)
									rotationAngleDegrees = 180;

							}
						}
						tree.Nodes[i].Symbol.Pen = pen;
						if (tree.Nodes[i].Symbol.Shape is LeftCurlyBracket)
						{
							// A 0 or 180 degree bracket spans the vertical extent; any other
							// rotation spans the horizontal one.
							if (rotationAngleDegrees % 180 == 0)
								tree.Nodes[i].Symbol.Draw(g, Rectangle.Round(new RectangleF((float)(p.X - symbolSize / 2), (float)(p.Y - (max.Y - min.Y) / 2), (float)symbolSize, (float)(max.Y - min.Y))), rotationAngleDegrees);
							else
								tree.Nodes[i].Symbol.Draw(g, Rectangle.Round(new RectangleF((float)(p.X - symbolSize / 2), (float)(p.Y - (max.X - min.X) / 2), (float)symbolSize, (float)(max.X - min.X))), rotationAngleDegrees);
						}
						else
							tree.Nodes[i].Symbol.Draw(g, Rectangle.Round(new RectangleF((float)(p.X - symbolSize / 2), (float)(p.Y - symbolSize / 2), (float)symbolSize, (float)symbolSize)), rotationAngleDegrees);

						drawConstituents(g, tree.Nodes[i], p);
					}
				}
			}
			g.TextRenderingHint = oldTextRenderingHint;
			g.SmoothingMode = oldSmoothingMode;
		}

		/// <summary>
		/// Sorts the space-separated words in descending order, so "Ac Me" becomes "Me Ac".
		/// </summary>
		private string reorderConstituents(string s)
		{
			string[] splits = s.Split();
			Array.Sort(splits);
			Array.Reverse(splits);
			string retVal = "";
			for (int i = 0; i < splits.Length; i++)
			{
				if (i > 0) retVal += " ";
				retVal += splits[i];
			}
			return retVal;
		}

		private void drawConstituents(Graphics g, GlycanTree.GlycanNode node, PointF loc)
		{
			int rotationAngle = 0;
			string topLabel = node.TopLabel;
			string bottomLabel = node.BottomLabel;

			// For BottomToTop and LeftToRight the top and bottom labels swap and are reordered, so
			// they stay on the matching side after the mirror.
			switch (Direction)
			{
				case DrawingOrientation.BottomToTop: // rotate ccw 90 degrees
					rotationAngle = -90;
					string s = bottomLabel;
					bottomLabel = reorderConstituents(topLabel);
					topLabel = reorderConstituents(s);
					break;
				case DrawingOrientation.LeftToRight:
					rotationAngle = 0;
					s = bottomLabel;
					bottomLabel = reorderConstituents(topLabel);
					topLabel = reorderConstituents(s);
					break;
				case DrawingOrientation.TopToBottom:
					rotationAngle = -90;
					break;
				case DrawingOrientation.RightToLeft:
					rotationAngle = 0;
					break;
			}

			GraphicsState tSave = g.Save();
			g.TranslateTransform(loc.X, loc.Y);			// move center of coord system to the center of target node symbol.
			g.RotateTransform(rotationAngle);			// rotate coordinate system to the orientation of the structure.
			// Labels of right-angle nodes go to the left and right of the symbol; all other nodes
			// have them above and below.
			if (node.RightAngleOnly)
			{
				string s1 = node.RemoveLinkage(topLabel, showLinkage);
				SizeF s1Size = g.MeasureString(s1, linkageFont);
				g.DrawString(s1, linkageFont, Brushes.Black, -symbolSize / 2 - s1Size.Width - 1, -s1Size.Height / 2);

				s1 = node.RemoveLinkage(bottomLabel, showLinkage);
				s1Size = g.MeasureString(s1, linkageFont);
				g.DrawString(s1, linkageFont, Brushes.Black, symbolSize / 2 + 1, -s1Size.Height / 2);
			}
			else
			{
				string s1 = node.RemoveLinkage(topLabel, showLinkage);
				SizeF s1Size = g.MeasureString(s1, linkageFont);
				g.DrawString(s1, linkageFont, Brushes.Black, -s1Size.Width / 2, -symbolSize / 2 - s1Size.Height);

				s1 = node.RemoveLinkage(bottomLabel, showLinkage);
				s1Size = g.MeasureString(s1, linkageFont);
				g.DrawString(s1, linkageFont, Brushes.Black, -s1Size.Width / 2, symbolSize / 2 + 1);
			}
			// Restores the transform so the translate and rotate made for this node do not carry
			// over to the next one.
			g.Restore(tSave);
		}

		private void DoTreeLayout()
		{
			if (hostControl != null && tree != null)
			{
				int value = 0;
				minPosition = int.MaxValue;
				maxPosition = -int.MaxValue;
				maxLength = -int.MaxValue;

				recursionCount = 0;
				// Each pass gets a new 2000-entry table of the rightmost used x per row, so trees
				// deeper than that will index past its end.
				LayoutSubTree(tree.HeadNode, ySeparation + 1, new int[2000], ref value, 20);

				recursionCount = 0;
				// The ambiguous part is laid out 8 rows below the deepest row, centred on the x
				// range the main tree used.
				LayoutSubTree(tree.AmbiguousNode, maxLength + 8, new int[2000], ref value, (maxPosition + minPosition) / 2);
				CheckTree();

				treeExtentMin = new Point(int.MaxValue, int.MaxValue);
				treeExtentMax = new Point(-int.MaxValue, -int.MaxValue);

				recursionCount = 0;
				AdjustAndMeasureTree(tree.HeadNode, ref treeExtentMin, ref treeExtentMax);
				// Run twice because the first pass changes symbolSize, and that in turn changes
				// the room left for the layout.
				FitTreeToDisplay();
				FitTreeToDisplay();																// This causes better fit when text labels are shown.
			}
		}
		private void CheckTree()
		{
			// Positions should satisfy the following:
			// No child should have a lower Y coordinate than its parent
			// The structure should not have more than one parent-less node

			int parentlessNodes = 0;
			int parentlessEdges = 0;

			for (int i = 0; i < tree.Edges.Count; i++)
			{
				if (tree.Edges[i].ChildNode.Bounds.Y < tree.Edges[i].ParentNode.Bounds.Y)
					tree.ParseError = true;
			}

			for (int i = 0; i < tree.Nodes.Count; i++)
			{
				if (tree.Nodes[i].Parents.Count < 1)
					parentlessNodes++;
				if (tree.Nodes[i].ParentEdge == null)
					parentlessEdges++;
				// A '-' after the fourth character marks a name this layout cannot draw, so the
				// whole tree is flagged as an error.
				if (tree.Nodes[i].Name.IndexOf("-") > 3)
				{
					tree.ParseError = true;		// Set parse error for structures that don't have a residue right of "-"
					return;						// I.e. GlyDB can't parse structures like:  "x-OPO3-b-ManpA1-3b-Glcp2Ac"
				}
			}

			// The ambiguous root counts as a second allowed parent-less node.
			int expectedParentlessNodes = tree.AmbiguousNode == null ? 1 : 2;

			if (parentlessNodes > expectedParentlessNodes)
			{
				Console.WriteLine("PARSE ERROR: " + structureName);
				tree.ParseError = true;		// Don't throw an exception --
											//   just enable a Structure rendering code which says "Sorry, unable to draw structure"
			}
		}

		private int SortByLinkage(GlycanTree.GlycanNode n1, GlycanTree.GlycanNode n2)
		{
			string s1 = (n1.SortKey == null) ? "" : n1.SortKey;
			string s2 = (n2.SortKey == null) ? "" : n2.SortKey;
			// Compares s2 to s1, which gives descending order by SortKey; a null key counts as
			// empty.
			return s2.CompareTo(s1);
		}
		private void LayoutSubTree(GlycanTree.GlycanNode node, int yPosition, int[] last,
			ref int newPosition, int position)
		{
			int childrenStartPosition = 0;
			int subtreeStartPosition = 0;
			int childrenEndPosition = 0;
			int subtreeEndPosition = 0;

			// A shared counter caps the visits at the node count plus one, so a cycle in the
			// parsed graph stops instead of recursing for ever.
			if (recursionCount++ > tree.Nodes.Count)
				return;

			if (node != null && node.Children.Count > 1)
			{
				node.Children.Sort(new Comparison<GlycanTree.GlycanNode>(SortByLinkage));
				node.Children.Sort(new Comparison<GlycanTree.GlycanNode>(SortByLinkage));		// Sort twice so that primes (') are selected before double primes('') and so on
			}
			// this will only be null for the ambiguous node
			if (node == null)
			{
				newPosition = position;
				return;
			}

			// Right-angle nodes keep the position they are given; only other nodes are pushed
			// right to clear the rows already filled.
			if (!node.RightAngleOnly)
			{
				// ensure enough distance from previous level nodes
				for (int i = yPosition - ySeparation; i < (yPosition + node.Bounds.Height); i++)
				{
					// move position if necessary
					position = Math.Max(position, last[i] + xSeparation + node.Bounds.Width / 2);
				}
				int childCount = node.Children.Count;
				if (childCount > 0)
				{
					bool firstTime = false;
					int widthBelow;										// Estimate width of child nodes
					if (childCount > 0)
					{
						widthBelow = 0;
						for (int j = 0; j < childCount; j++)
						{
							if (node.Children[j].RightAngleOnly == true)
							{
								if (node.Children[j].SortKey.CompareTo("3") > 0 ||
									node.Children[j].SortKey.CompareTo("0") == 0)
								{
									int tPosition = position - node.Children[j].Bounds.Width;
									if (tPosition < 0) tPosition = 0;
									int tlast = tPosition;
									for (int i = yPosition - ySeparation; i < (yPosition + node.Bounds.Height); i++)
									{
										tlast = Math.Max(tPosition, last[i] + xSeparation + node.Bounds.Width / 2);
									}
									if (tPosition <= tlast)
										position += (tlast - tPosition);
								}
							}
							else
								if (node.Children[j].Id != "-1")					//	Don't increment the width for "repeat" indication links
								widthBelow += node.Children[j].Bounds.Width + xSeparation;
						}
						// The loop counts one width and gap too many, so the first child's share
						// is taken off and the result kept at zero or above.
						widthBelow -= node.Children[0].Bounds.Width + xSeparation;		// Width calculated is incremented by one too many symbol widths and spacings
						if (widthBelow < 0) widthBelow = 0;
					}
					else widthBelow = 0;

					subtreeStartPosition = position - widthBelow / 2;
					if (!(node.Children[0].Symbol.Shape is LeftCurlyBracket))
					{
						subtreeEndPosition = childrenStartPosition = position;
						childrenEndPosition = subtreeEndPosition;
						bool firstChild = true;
						double sumXStart = 0, sumXEnd = 0, sumCount = 0;

						List<GlycanTree.GlycanNode> nodes = new List<GlycanTree.GlycanNode>();
						for (int j = 0; j < node.Children.Count; j++)			// Layout non-Right-angle nodes (i.e. all nodes except repeats ("..."))
						{
							if (node.Children[j].RightAngleOnly == false)
							{
								nodes.Add(node.Children[j]);
								LayoutSubTree(node.Children[j], (yPosition + node.Bounds.Height + ySeparation),
								              last, ref subtreeEndPosition, subtreeStartPosition);
								if (firstChild)
								{
									firstChild = false;
									childrenEndPosition =
										childrenStartPosition =
										subtreeEndPosition;
									sumXEnd =
										sumXStart =
										sumCount;
								}
								else
								{
									childrenEndPosition = subtreeEndPosition;
									sumXEnd = sumCount;
								}
								sumCount++;
								subtreeStartPosition += xSeparation +
									node.Children[j].Bounds.Width;
							}
						}
						// Reposition to center of the child nodes in case the branch is unbalanced
						if (sumCount > 0)
						{
							// The parent is centred over the middle laid-out child, or between the
							// two middle ones, e.g. four children use indices 1 and 2.
							double midPoint = (sumXEnd + sumXStart) / 2;
							sumXStart = (int) Math.Floor(midPoint);
							sumXEnd = (int) Math.Ceiling(midPoint);
							position = (nodes[(int) sumXStart].Bounds.X +
							            nodes[(int) sumXEnd].Bounds.X) / 2;
						}
						else
							position = (childrenStartPosition + childrenEndPosition) / 2;
						for (int j = 0; j < node.Children.Count; j++)
						{
							if (node.Children[j].RightAngleOnly == true)
							{
								subtreeEndPosition = position;				// Repeats will always be laid out outside of the space occupied by all open-angle nodes

								// A SortKey that sorts after "3", or equals "0", puts the first
								// such repeat to the left and the rest to the right; other repeats
								// go to the right.
								if (node.Children[j].SortKey.CompareTo("3") > 0 ||
									node.Children[j].SortKey.CompareTo("0") == 0)
								{
									if (!firstTime)
									{
										subtreeStartPosition =
											(position - node.Children[j].Bounds.Width - xSeparation);
										firstTime = true;
									}
									else
									{
										subtreeStartPosition =
											(position + node.Children[j].Bounds.Width + xSeparation);

									}
								}
								else
								{
									subtreeStartPosition =
										(position + node.Children[j].Bounds.Width + xSeparation);
								}
								LayoutSubTree(node.Children[j], yPosition, last,
								              ref subtreeEndPosition, subtreeStartPosition);
							}
						}
					}
				}
			}
			// ensure enough space for current node
			int nodeExtent = position + node.Bounds.Width / 2;
			// Clamped at 0 so the top row never indexes last[-1].
			int start = Math.Max(yPosition - ySeparation, 0);
			for (int i = start; i < (yPosition + node.Bounds.Height); i++)
			{
				if (nodeExtent > last[i]) last[i] = nodeExtent;
			}
			// set positions (with new coordinate scheme - changes these later for rendering)
            node.Bounds.Y = yPosition;
            node.Bounds.X = position;
			// Limits during this pass
			if (position < minPosition) minPosition = position;
			if (position > maxPosition) maxPosition = position;
			if (yPosition > maxLength) maxLength = yPosition;
			// pass out new position if wanted

			newPosition = position;
		}
		/// <summary>
		/// Children are placed first, then the node itself, and min and max collect the extent
		/// after the turn.
		/// </summary>
		private void AdjustAndMeasureTree(GlycanTree.GlycanNode node, ref Point min, ref Point max)
		{
			if (node == null) return;
			if (recursionCount++ > tree.Nodes.Count)
				return;

			for (int i = 0; i < node.Children.Count; i++)
				AdjustAndMeasureTree(node.Children[i], ref min, ref max);
			// adjust coordinates for real
			switch (m_CurrentOrientation)
			{
				case DrawingOrientation.TopToBottom: // rotate normal image 180 degrees
					// The flip uses drawingBounds, so it needs the bounds that PaintStructure set
					// for this paint.
					node.Bounds.Y = (int)(drawingBounds.Height - node.Bounds.Y);
					break;
				case DrawingOrientation.BottomToTop: // rotate normal image right 90 degrees
					node.Bounds.X = -node.Bounds.X;
					break;
				case DrawingOrientation.LeftToRight: // take mirror image and rotate right 90 degrees
					int tempCoord = node.Bounds.X;
					node.Bounds.X = node.Bounds.Y;
					node.Bounds.Y = tempCoord;
					break;
				case DrawingOrientation.RightToLeft: // take mirror image and rotate left 90 degrees
					// also the default case
					tempCoord = node.Bounds.X;
					node.Bounds.X = -node.Bounds.Y;
					node.Bounds.Y = -tempCoord;
					break;
			}

            // measure coordinate of total structure
            if (node.Bounds.X < min.X) min.X = node.Bounds.X;
            if (node.Bounds.X > max.X) max.X = node.Bounds.X;
            if (node.Bounds.Y < min.Y) min.Y = node.Bounds.Y;
            if (node.Bounds.Y > max.Y) max.Y = node.Bounds.Y;
		}

		/// <summary>
		/// This function ensures that a structure fits into the display area.
		/// The structure combines its symbols centered about where they would be
		/// placed if they were in a regular grid where rows and columns were offset
		/// in different ways.  This function combines those items into a grid.
		/// </summary>
		private void FitTreeToDisplay()
		{
			//Map the X and Y coordinates onto to the hostControl.

			// calculate coord space scale
			xSpacing =
				// canvas area
				(drawingBounds.Width - 2.0F * symbolSize - 2 * xInset)
				/
				// necessary coordinate width
				(treeExtentMax.X - treeExtentMin.X);
			// keep spacing so small that icons are no longer discernable
			xSpacing = Math.Max(xSpacing, 0.5F);
			// keep spacing so large that icons overflow their bounds
			xSpacing = Math.Min(xSpacing, 10.0F);

			ySpacing =
// canvas area
(drawingBounds.Height - 2.0F * symbolSize - 2 * yInset)
/
// necessary coordinate height
(treeExtentMax.Y - treeExtentMin.Y);
			ySpacing = Math.Max(ySpacing, 0.5F);
			ySpacing = Math.Min(ySpacing, 10.0F);

			// the coordinates should be kept square so that glycosylation forks
			// are at proper angles
			float lesser = Math.Min(xSpacing, ySpacing);
			xSpacing = lesser;
			ySpacing = lesser;

			// Symbols are 6 grid spacings wide, or 4 when linkages are shown so the labels have
			// room.
			float factor = 6.0f;
			if (ShowLinkage)
				factor = 4.0f;

			float max_spacing = xSpacing * factor;
			float max_spacing_alt = ySpacing * factor;
			symbolSize = Math.Min(max_spacing, max_spacing_alt);
			if (symbolSize < 1.0f) symbolSize = 1.0f;
		}

		/// <summary>
		/// This function calculates the necessary translation to produce a
		/// coordinate system of uniform spacing from one containing
		/// diagonal offsets.
		/// </summary>
		/// <param name="x">x itself</param>
		/// <param name="y">y itself</param>
		/// <returns></returns>

		private PointF GetScaledPoint(int x, int y)
		{
			// Symbol mode centres the whole extent and flips Y; text mode centres on the head
			// node.
			if (UseSymbols)
				return new PointF(
					(x - treeExtentMin.X) * xSpacing + (drawingBounds.Width - xSpacing * (treeExtentMax.X - treeExtentMin.X)) / 2,
					(treeExtentMax.Y - y) * ySpacing + (drawingBounds.Height - ySpacing * (treeExtentMax.Y - treeExtentMin.Y)) / 2
					);
			else
				return new PointF(
					(x - tree.HeadNode.Bounds.X) * xSpacing + drawingBounds.Width / 2,
					drawingBounds.Height / 2 - (y - tree.HeadNode.Bounds.Y) * ySpacing
					);	// drawingBounds.Height - for non-symbolic display until non-symbolic display is overhauled for correct layout.
		}

		private void ParseStructureSpec()
		{
			try
			{
				// Any parser exception leaves tree null.
				tree = new GlycanStructureParser().ParseStructureSpec(StructureSpec);

			}
			catch (Exception) { tree = null; }
		}

		private void UnitTest(string filename)
		{
			FileInfo file = new FileInfo(filename);
			FileInfo[] files = file.Directory.GetFiles();
			int successes = 0;
			int total = 0;
			for (int i = 0; i < files.Length; i++)
			{
				StreamReader fs = new StreamReader(files[i].DirectoryName + @"\" + files[i].Name);
				StructureSpec = fs.ReadToEnd();
				fs.Close();
				hostControl.Invalidate();
				hostControl.Refresh();
				total++;
				// This counts trees that fail to parse, so the first printed value is the
				// percentage that parsed.
				if (tree.ParseError) successes++;
				structureName = files[i].Name;
			}
			Console.WriteLine((total - successes) * 100 / total + " " + total + " " + successes);
		}
		public void ReadStructureSpecFromFile(string filename)
		{
			try
			{
				// The stream is not closed when reading throws, because Close is inside the try.
				StreamReader fs = new StreamReader(filename);
				ReadStructureSpecFromStream(fs);

				structureName = filename;
				fs.Close();
			}
			catch (Exception) {}
		}
		public void ReadStructureSpecFromStream(TextReader sr)
		{
			try
			{
				StructureSpec = sr.ReadToEnd();
			}
			catch (Exception) {}
		}
		#endregion Methods
	}


}
