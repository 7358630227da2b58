namespace Lanraren.Logging
{
    /// <summary>
    /// How serious a log entry is; the log viewer colours entries by it.
    /// </summary>
    public enum Severity
    {
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }
}
