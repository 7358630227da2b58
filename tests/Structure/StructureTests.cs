using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.MetaboliteID;
using Xunit;

namespace Tests.Structure
{
    public class StructureTests
    {
        // Proline as zwitterion: ring N1-C2-C3-C4-C5, carboxylate C6(=O7)O8; the charges are
        // atom-block codes (3 is +1 on N1, 5 is -1 on O8).
        const string Proline =
            "proline\n\n\n" +
            "  8  8  0  0  0  0  0  0  0  0999 V2000\n" +
            "    0.0000    0.0000    0.0000 N   0  3  0  0  0  0\n" +
            "    1.2000    0.4000    0.0000 C   0  0  0  0  0  0\n" +
            "    2.0000   -0.6000    0.0000 C   0  0  0  0  0  0\n" +
            "    1.2000   -1.6000    0.0000 C   0  0  0  0  0  0\n" +
            "    0.0000   -1.2000    0.0000 C   0  0  0  0  0  0\n" +
            "    1.8000    1.6000    0.0000 C   0  0  0  0  0  0\n" +
            "    3.0000    1.8000    0.0000 O   0  0  0  0  0  0\n" +
            "    1.0000    2.6000    0.0000 O   0  5  0  0  0  0\n" +
            "  1  2  1  0\n  2  3  1  0\n  3  4  1  0\n  4  5  1  0\n  5  1  1  0\n" +
            "  2  6  1  0\n  6  7  2  0\n  6  8  1  0\n" +
            "M  END\n";

        static MolecularStructure Read(string text)
        {
            return MolFileReader.ReadFromStream(new StringReader(text));
        }

        [Fact]
        public void FormulaChargeAndRingsOfAStructure()
        {
            MolecularStructure s = Read(Proline);
            // Implicit H: N+ 3-2+1 = 2, C2 1, C3..C5 2 each, O- 2-1-1 = 0.
            Assert.Equal("C5H9NO2", s.Molecule.Formula);
            // The +1 on N1 and the -1 on O8 cancel, yet HasCharge is still true because single
            // atoms carry charge.
            Assert.Equal(0, s.TotalCharge);
            Assert.True(s.HasCharge);
            Assert.True(s.IsValid);

            IMolecularStructure graph = s;
            Assert.Equal(8, graph.AtomCount);
            IBond[] bonds = graph.GetBonds().ToArray();
            IAtom a, b, connecting, neighbour;
            // The first five bonds close the ring N1..C5; the three carboxylate bonds are not on
            // it.
            Assert.Equal(new[] { true, true, true, true, true, false, false, false },
                bonds.Select(bond => graph.BondIsOnARing(bond, out a, out b, out connecting, out neighbour)).ToArray());
            // Atom-block charge codes 3 and 5 become +1 and -1.
            Assert.Equal(new sbyte[] { 1, 0, 0, 0, 0, 0, 0, -1 }, graph.GetAtoms().Select(atom => atom.Charge).ToArray());
        }

        [Fact]
        public void AliasAtomCountsByItsFormulaAndKeepsTheStructureValid()
        {
            // Ethanol drawn as CH3 (alias on atom 1), C and O.
            MolecularStructure s = Read("ethanol\n\n\n  3  2  0  0  0  0  0  0  0  0999 V2000\n" +
                "    0.0000    0.0000    0.0000 C   0  0  0  0  0  0\n" +
                "    1.0000    0.0000    0.0000 C   0  0  0  0  0  0\n" +
                "    2.0000    0.0000    0.0000 O   0  0  0  0  0  0\n" +
                "  1  2  1  0\n  2  3  1  0\nA    1\nCH3\nM  END\n");
            Assert.True(s.IsValid);
            // The CH3 alias counts as three H on atom 1: 3 + 2 on C2 + 1 on O gives H6.
            Assert.Equal("C2H6O", s.Molecule.Formula);
        }

        [Fact]
        public void RadicalAndChargeLinesChangeImplicitHydrogens()
        {
            // Two carbons: atom 1 a doublet radical (4-1-1 = 2 H), atom 2 charged +1 (4-1-1 = 2 H),
            // and the charged structure has no formula.
            MolecularStructure s = Read("x\n\n\n  2  1  0  0  0  0  0  0  0  0999 V2000\n" +
                "    0.0000    0.0000    0.0000 C   0  0  0  0  0  0\n" +
                "    1.0000    0.0000    0.0000 C   0  0  0  0  0  0\n" +
                "  1  2  1  0\nM  RAD  1   1   2\nM  CHG  1   2   1\nM  END\n");
            // Because atom 2 is charged, the structure is not valid and has no Molecule.
            Assert.False(s.IsValid);
            Assert.Null(s.Molecule);
            IMolecularStructure graph = s;
            Assert.Equal(new[] { 2, 2 }, graph.GetAtoms().Select(atom => atom.GetImplicitHCount(graph)).ToArray());
            // Only atom 1 gets the RAD value 2; the CHG line leaves atom 2 without a radical.
            Assert.Equal(new byte[] { 2, 0 }, graph.GetAtoms().Select(atom => atom.RadicalCode).ToArray());
        }
    }
}
