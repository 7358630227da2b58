/*
 * Tag that links a graph object to the Peak it shows and to the kind of peak object it is.
 */
namespace SearchReview {
    public class GraphObjectPeakTag : GraphObjectTag {
        public PeakGraphObjectType PeakGraphObjectType;
        public Peak Peak;

        public GraphObjectPeakTag(Peak peak, PeakGraphObjectType peakGraphObjectType) {
            PeakGraphObjectType = peakGraphObjectType;
            Peak = peak;
        }
    }
}
