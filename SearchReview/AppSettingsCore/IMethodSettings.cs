namespace SearchReview.AppSettingsCore
{
    /// <summary>
    /// Settings of the default method, stored with the method files.
    /// </summary>
    public interface IMethodSettings
    {
    }
}
