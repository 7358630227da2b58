/*
 * Exposes common and user settings, plus a Save that implementers define.
 */
namespace SearchReview.AppSettingsCore
{
    public interface IAppSettings
    {
        ICommonSettings CommonSettings { get; }
        IUserSettings UserSettings { get; }
        void Save();
    }
}
