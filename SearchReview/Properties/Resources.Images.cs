/*
 * Exposes the window-bar images as static Bitmap properties, each getter looking its image up by
 * name through ResourceManager and resourceCulture on every access. Most images come as a pair, a
 * plain one and one with the Red suffix, while Structure, Report and Export come in one form only.
 */
namespace SearchReview.Properties {
    /// <summary>
    ///   The window-bar images of build/SearchReview/Resources/Resources.resx.
    /// </summary>
    internal partial class Resources {
        /// <summary>
        /// GetObject gives null when no resource has the given name, so the property then returns
        /// null. A resource that is not a Bitmap makes the cast throw InvalidCastException.
        /// </summary>
        internal static global::System.Drawing.Bitmap Hit => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Hit", resourceCulture);
        internal static global::System.Drawing.Bitmap HitRed => (global::System.Drawing.Bitmap)ResourceManager.GetObject("HitRed", resourceCulture);
        internal static global::System.Drawing.Bitmap Sample => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Sample", resourceCulture);
        internal static global::System.Drawing.Bitmap SampleRed => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SampleRed", resourceCulture);
        internal static global::System.Drawing.Bitmap Peak => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Peak", resourceCulture);
        internal static global::System.Drawing.Bitmap PeakRed => (global::System.Drawing.Bitmap)ResourceManager.GetObject("PeakRed", resourceCulture);
        internal static global::System.Drawing.Bitmap PeakDetail => (global::System.Drawing.Bitmap)ResourceManager.GetObject("PeakDetail", resourceCulture);
        internal static global::System.Drawing.Bitmap PeakDetailRed => (global::System.Drawing.Bitmap)ResourceManager.GetObject("PeakDetailRed", resourceCulture);
        internal static global::System.Drawing.Bitmap Lineup => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Lineup", resourceCulture);
        internal static global::System.Drawing.Bitmap LineupRed => (global::System.Drawing.Bitmap)ResourceManager.GetObject("LineupRed", resourceCulture);
        /// <summary>
        /// The string key has to match the resx entry character for character. Renaming this
        /// property does not change which image it loads.
        /// </summary>
        internal static global::System.Drawing.Bitmap Chromatgram => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Chromatgram", resourceCulture);
        internal static global::System.Drawing.Bitmap ChromatgramRed => (global::System.Drawing.Bitmap)ResourceManager.GetObject("ChromatgramRed", resourceCulture);
        internal static global::System.Drawing.Bitmap Structure => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Structure", resourceCulture);
        internal static global::System.Drawing.Bitmap Report => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Report", resourceCulture);
        internal static global::System.Drawing.Bitmap Export => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Export", resourceCulture);
    }
}
