/*
 * Attribute storing one friendly-name string, set through its constructor, in FriendlyName.
 */
using System;

namespace Lanraren.Grid {
    public class GridEnumFriendlyNameAttribute : Attribute {
        public string FriendlyName;
        public GridEnumFriendlyNameAttribute (string friendlyName) {
            FriendlyName = friendlyName;
        }
    }
}
