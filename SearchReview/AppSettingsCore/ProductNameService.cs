/*
 * Supplies the product name that roots every folder in AppPaths.
 */
namespace SearchReview.AppSettingsCore
{
    public static class ProductNameService
    {
        public static readonly string ProductName = "SearchReview";
    }
}
