// Stand-in for the vendor structure reader and viewer (StructureReader and MolStructureViewer in
// Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils), which cannot be had here. It holds
// only the members that SearchReview/ChemicalStructure.cs calls. StructureReader looks structures up by CAS
// number in a library folder's subset.sdb, which the stand-in reads as an SD file (MOL records,
// each with a "> <CAS>" data item); MolStructureViewer reads MOL text with the library's MolFileReader and
// draws atoms and bonds with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.MetaboliteID;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public class StructureReader : IDisposable
    {
        private readonly Dictionary<string, string> _molByCas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public StructureReader(string libraryFolder)
        {
            var file = Path.Combine(libraryFolder, "subset.sdb");
            if (!File.Exists(file))
                return;
            var record = new List<string>();
            foreach (var line in File.ReadLines(file))
            {
                if (line.StartsWith("$$$$"))
                {
                    AddRecord(record);
                    record.Clear();
                }
                else
                    record.Add(line);
            }
            AddRecord(record);
        }

        private void AddRecord(List<string> record)
        {
            int end = record.FindIndex(l => l.StartsWith("M  END"));
            int cas = record.FindIndex(l => l.StartsWith(">") && l.Contains("<CAS>"));
            if (end < 0 || cas < 0 || cas + 1 >= record.Count)
                return;
            _molByCas[record[cas + 1].Trim()] = string.Join(Environment.NewLine, record.Take(end + 1)) + Environment.NewLine;
        }

        public bool GotStructureInfo => _molByCas.Count > 0;

        /// <summary>The MOL text of the structure with this CAS number, or null.</summary>
        public string ReadStructureData(string cas) => cas != null && _molByCas.TryGetValue(cas.Trim(), out var mol) ? mol : null;

        public void Dispose() => _molByCas.Clear();
    }

    public class MolStructureViewer
    {
        /// <summary>
        /// Draws the structure scaled to fit the rectangle: bonds as lines (double and triple bonds
        /// as parallel lines), atoms other than carbon as their symbol. Text that is not a readable
        /// structure draws nothing.
        /// </summary>
        public void Draw(Graphics graphics, string molData, Color color, Rectangle rect)
        {
            if (string.IsNullOrWhiteSpace(molData))
                return;
            IMolecularStructure structure = MolFileReader.ReadFromStream(new StringReader(molData));
            if (structure == null)
                return;
            var atoms = structure.GetAtoms().Cast<Atom>().ToList();
            var bonds = structure.GetBonds().Cast<Bond>().ToList();
            if (atoms.Count == 0)
                return;

            double minX = atoms.Min(a => a.Coords.X), maxX = atoms.Max(a => a.Coords.X);
            double minY = atoms.Min(a => a.Coords.Y), maxY = atoms.Max(a => a.Coords.Y);
            float margin = Math.Min(rect.Width, rect.Height) * 0.1f;
            double scale = Math.Min((rect.Width - 2 * margin) / Math.Max(maxX - minX, 1e-6), (rect.Height - 2 * margin) / Math.Max(maxY - minY, 1e-6));
            scale = Math.Min(scale, Math.Min(rect.Width, rect.Height) / 3.0);
            float cx = rect.Left + rect.Width / 2f, cy = rect.Top + rect.Height / 2f;
            PointF At(Atom a) => new PointF(cx + (float)((a.Coords.X - (minX + maxX) / 2) * scale), cy - (float)((a.Coords.Y - (minY + maxY) / 2) * scale));
            bool Labelled(Atom a) => a.Symbol != "C" || bonds.All(b => atoms[b.IndexAtom1] != a && atoms[b.IndexAtom2] != a);

            float fontSize = Math.Max(6f, Math.Min(14f, (float)scale * 0.45f));
            using (var pen = new Pen(color, Math.Max(1f, fontSize / 8)))
            using (var font = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(color))
            {
                float gap = fontSize * 0.7f, offset = (float)scale * 0.12f;
                foreach (var bond in bonds)
                {
                    Atom a = atoms[bond.IndexAtom1], b = atoms[bond.IndexAtom2];
                    PointF p = At(a), q = At(b);
                    float dx = q.X - p.X, dy = q.Y - p.Y, len = (float)Math.Sqrt(dx * dx + dy * dy);
                    if (len < 1e-3)
                        continue;
                    float ux = dx / len, uy = dy / len;
                    if (Labelled(a)) p = new PointF(p.X + ux * gap, p.Y + uy * gap);
                    if (Labelled(b)) q = new PointF(q.X - ux * gap, q.Y - uy * gap);
                    int order = Math.Max(1, Math.Min(3, bond.Order));
                    for (int k = 0; k < order; k++)
                    {
                        float o = (k - (order - 1) / 2f) * offset;
                        graphics.DrawLine(pen, p.X - uy * o, p.Y + ux * o, q.X - uy * o, q.Y + ux * o);
                    }
                }
                var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                foreach (var atom in atoms.Where(Labelled))
                    graphics.DrawString(atom.Symbol, font, brush, At(atom), format);
            }
        }
    }
}
