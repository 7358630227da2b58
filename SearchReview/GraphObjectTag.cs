/*
 * An empty base class for graph object tags, plus a subclass that holds a DataRange.
 */
namespace SearchReview {
    public class GraphObjectTag {
    }

    public class GraphObjectRangeTag : GraphObjectTag {
        public DataRange Range;

        public GraphObjectRangeTag(DataRange range) {
            Range = range;
        }
    }
}
