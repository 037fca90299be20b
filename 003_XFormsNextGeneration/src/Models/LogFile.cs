namespace XFormsNextGeneration.Models
{
  /// <summary>The kind of a log entry.</summary>
  public enum LogFile
  {
    Error
  }

  public partial class SimpleLogger
  {
    /// <summary>
    /// The file name of a log kept for the application rather than for a user, e.g. the
    /// application log.
    /// </summary>
    public static string LogFileName(string iLogId)
    {
      return $"{Resources.APPLICATION_TITLE} Log for {iLogId}{LOG_EXTENSION}";
    }

    /// <summary>
    /// Adds a message marked with its kind
    /// </summary>
    public void Add(LogFile iKind, string iMessage)
    {
      Add($"{iKind}: {iMessage}");
    }
  }
}
