/*
 * Attribute holding a format string in the inherited Value field.
 */
namespace Lanraren.Grid {
    public class GridFormatAttribute : StringAttribute {
        public GridFormatAttribute (string value) : base (value) {
        }
    }
}
