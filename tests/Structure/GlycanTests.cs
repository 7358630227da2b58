using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.MetaboliteID;
using Agilent.MassSpectrometry.DataAnalysis.MetaboliteID.GlycanStructure;
using Xunit;

namespace Tests.Structure
{
    /// <summary>
    /// xUnit runs tests of one collection one after another, so the WinForms controls these tests
    /// create are never used from two tests at once.
    /// </summary>
    [Collection("WinForms")]
    public class GlycanTests
    {
        // Lactose, Gal(b1-4)Glc, in the three notations.
        const string GlycoCT = "RES\n1b:b-dglc-HEX-1:5\n2b:b-dgal-HEX-1:5\nLIN\n1:1o(4+1)2d\n";
        const string Kegg = "ENTRY     G00000                      Glycan\nNODE      2\n" +
            "          1   Glc   0   0\n          2   Gal   -8   0\nEDGE      1\n          1   2:b1    1:4\n///\n";
        const string Linucs = "[][b-D-Glcp]{[(4+1)][b-D-Galp]{}}\n";

        /// <summary>
        /// Shows compares the full ARGB value, so these must equal the exact fill colours the
        /// painter uses for Glc and Gal.
        /// </summary>
        static readonly Color Glc = Color.FromArgb(0, 0, 250);
        static readonly Color Gal = Color.FromArgb(225, 255, 0);

        static MolecularStructure Read(string text)
        {
            return MolFileReader.ReadFromStream(new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(text))));
        }

        static Bitmap Draw(GlycanStructure glycan, Control host)
        {
            Bitmap bitmap = new Bitmap(host.Width, host.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Unpainted pixels stay white; the test for unknown notation relies on this
                // background.
                g.Clear(Color.White);
                glycan.PaintStructure(g, host);
            }
            return bitmap;
        }

        /// <summary>
        /// Needs at least one pixel of exactly this colour; blended edge pixels never match.
        /// </summary>
        static bool Shows(Bitmap bitmap, Color color)
        {
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb()) return true;
            return false;
        }

        [Theory]
        [InlineData(GlycoCT)]
        [InlineData(Kegg)]
        [InlineData(Linucs)]
        public void GlycanTextIsParsedAndDrawn(string text)
        {
            // All three notations must come back from the reader as a GlycanStructure, not a plain
            // structure.
            GlycanStructure glycan = Assert.IsType<GlycanStructure>(Read(text));
            using (Panel host = new Panel { Width = 200, Height = 200 })
            {
                Bitmap bitmap = Draw(glycan, host);
                Assert.True(Shows(bitmap, Glc));
                Assert.True(Shows(bitmap, Gal));
            }
        }

        [Fact]
        public void LinucsDrawsOnlyAminoSugarsAsHalfFilledSquares()
        {
            GlycanTree tree = new GlycanLinucsParser().ParseStructureSpec("[][b-D-GlcpN]{[(4+1)][b-D-Manp]{}}");
            // Of the two residues only the amino sugar GlcN gets the half-filled square; Man stays
            // a circle.
            Assert.IsType<DiagonalSquare>(tree.Nodes[0].Symbol.Shape);   // GlcN
            Assert.IsType<Circle>(tree.Nodes[1].Symbol.Shape);           // Man
        }

        [Fact]
        public void GlycanTextInNoKnownNotationDrawsNothing()
        {
            GlycanStructure glycan = new GlycanStructure();
            glycan.StructureSpec = "NOT A GLYCAN";
            using (Panel host = new Panel { Width = 200, Height = 200 })
            {
                Bitmap bitmap = Draw(glycan, host);
                Assert.False(Shows(bitmap, Glc) || Shows(bitmap, Gal));
                // The centre pixel is still the white from Clear, so nothing was painted there.
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(100, 100).ToArgb());
            }
        }

        [Fact]
        public void GlycanShownInTheViewerHasItsMenu()
        {
            GlycanStructure glycan = (GlycanStructure)Read(GlycoCT);
            using (MolecularStructureViewer viewer = new MolecularStructureViewer { Width = 200, Height = 200, Structure = glycan })
            {
                // The viewer paints the glycan it shows.
                Bitmap shown = new Bitmap(200, 200);
                viewer.DrawToBitmap(shown, new Rectangle(0, 0, 200, 200));
                Assert.True(Shows(shown, Glc));
                // A right click on the viewer opens the menu; the Popup handler stops it before
                // it waits for the user.
                int opened = 0;
                // ContextMenu.Show would wait for the user; throwing from Popup ends it once the
                // open has been counted.
                glycan.GlycanStructureContextMenu.Popup += delegate { opened++; throw new OperationCanceledException(); };
                // OnMouseDown is protected, so reflection simulates the click without a message
                // loop; exceptions it raises arrive wrapped in TargetInvocationException.
                MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                mouseDown.Invoke(viewer, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
                // A left click must not open the menu.
                Assert.Equal(0, opened);
                Assert.IsType<OperationCanceledException>(Assert.Throws<TargetInvocationException>(() =>
                    mouseDown.Invoke(viewer, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) })).InnerException);
                Assert.Equal(1, opened);

                // The tests rely on menu order: item 0 is the settings menu, its item 0 toggles
                // linkage and its item 1 turns the orientation.
                MenuItem settings = glycan.GlycanStructureContextMenu.MenuItems[0];
                Assert.Equal("Glycan settings", settings.Text);
                MenuItem linkage = settings.MenuItems[0];
                bool before = glycan.ShowLinkage;
                linkage.PerformClick();
                Assert.Equal(!before, glycan.ShowLinkage);
                Assert.Equal(!before, linkage.Checked);
                // The second click restores the original ShowLinkage.
                linkage.PerformClick();

                GlycanStructure.DrawingOrientation[] cycle =
                {
                    GlycanStructure.DrawingOrientation.RightToLeft, GlycanStructure.DrawingOrientation.BottomToTop,
                    GlycanStructure.DrawingOrientation.LeftToRight, GlycanStructure.DrawingOrientation.TopToBottom
                };
                int at = Array.IndexOf(cycle, glycan.Direction);
                settings.MenuItems[1].PerformClick();
                // The orientation steps through the cycle and wraps, e.g. from TopToBottom at
                // index 3 to cycle[(3 + 1) % 4], RightToLeft.
                Assert.Equal(cycle[(at + 1) % 4], glycan.Direction);
            }
        }
    }
}
