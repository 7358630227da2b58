/*
 * Base attribute for grid settings whose only datum is the string in Value.
 */
using System;
using TenTec.Windows.iGridLib;

namespace Lanraren.Grid {
    public class StringAttribute : Attribute {
        public string Value;
        public StringAttribute (string value) {
            Value = value;
        }
    }
}
