/*
 * Attribute carrying an iGrid content alignment in its public Value field.
 */
using System;
using TenTec.Windows.iGridLib;

namespace Lanraren.Grid {
    public class GridContentAlignAttribute : Attribute {
        public iGContentAlignment Value;
        public GridContentAlignAttribute (iGContentAlignment value) {
            Value = value;
        }
    }
}
