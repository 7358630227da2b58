/*
 * Attribute storing one color name as a string in ColorName.
 */
using System;

namespace Lanraren.Grid {
    public class GridEnumColorAttribute : Attribute {
        public string ColorName;
        public GridEnumColorAttribute (string colorName) {
            ColorName = colorName;
        }
    }
}
