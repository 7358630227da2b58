/*
 * Marker attribute with no data; its presence alone flags read-only.
 */
using System;

namespace Lanraren.Grid {
    public class GridReadOnlyAttribute : Attribute {
        public GridReadOnlyAttribute () { }
    }
}
