/*
 * Per-user layout state, namely saved form rectangles and grid layouts.
 */
namespace SearchReview.AppSettingsCore
{
    public interface IUserSettings
    {
        RectDictionary FormRectangles { get; }
        GridDictionary Grids { get; }
    }
}
