/*
 * Holds the one process-wide IAppSettings, which is null until assigned.
 */
namespace SearchReview.AppSettingsCore
{
    public static class GenericAppSettings
    {
        public static IAppSettings Instance { get; set; }
    }
}
