/*
 * Attribute holding tooltip text in the Value field from StringAttribute.
 */
namespace Lanraren.Grid {
    public class GridToolTipAttribute : StringAttribute
    {
        public GridToolTipAttribute (string value) : base (value) {
        }
    }
}
