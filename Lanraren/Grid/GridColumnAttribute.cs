/*
 * Attribute giving the header text of a property's grid column.
 */
namespace Lanraren.Grid {
    public class GridColumnAttribute : StringAttribute {
        public GridColumnAttribute (string value) : base (value) {
        }
    }
}
