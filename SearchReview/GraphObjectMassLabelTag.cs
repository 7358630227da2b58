/*
 * Tag that holds two unsigned 16-bit coordinates, X and Y, for a graph object.
 */
namespace SearchReview {
    public class GraphObjectMassLabelTag : GraphObjectTag {
        public ushort X;
        public ushort Y;

        public GraphObjectMassLabelTag(ushort x, ushort y) {
            X = x;
            Y = y;
        }
    }
}
