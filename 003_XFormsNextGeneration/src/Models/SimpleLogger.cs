namespace XFormsNextGeneration.Models
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using Xamarin.Essentials;
  using Xamarin.Forms;

  /// <summary>
  /// Simple log to record messages that will be useful in trouble shooting problems
  /// </summary>
  public partial class SimpleLogger
  {
    /// <summary>
    /// Directory to store logs relative in application cache directory
    /// </summary>
    public const string LOG_DIRECTORY_NAME = "logs";

    /// <summary>
    /// Log file naming extend
    /// </summary>
    public const string LOG_EXTENSION = ".log";

    /// <summary>
    /// URL formatting string for email address and website link
    /// </summary>
    public const string URL_FORMATTER = "{0}-{1}";

    /// <summary>
    /// Maximum lines to buffer before forcing a write to disk and emptying the log
    /// </summary>
    private const int LOG_WRITE_BUFFER = 20;

    /// <summary>
    /// The file name of the log file
    /// </summary>
    private string fileName;

    /// <summary>
    /// True to delete existing file 
    /// </summary>
    private bool deleteExisting;

    /// <summary>
    /// True to enable writing file to disk
    /// </summary>
    private bool writingEnabled = false;

    /// <summary>
    /// List of log messages to be written to disk
    /// </summary>
    private List<string> log = new List<string>();

    /// <summary>
    /// Constructor to produce a log instance
    /// </summary>
    /// <param name="iFileName">Name of the log file to hold the messages</param>
    /// <param name="iDeleteExisting">True to delete a log file of the same name if it refers to a different user</param>
    public SimpleLogger(string iFileName, bool iDeleteExisting = false)
    {
      fileName = iFileName;
      deleteExisting = iDeleteExisting;
      // The header lines stay in memory until FirstWrite succeeds, because Add does not write to
      // disk before then.
      log.Add($"Log start time: {DateTime.Now}");

      log.Add($"Application Name: {AppInfo.Name}");
      log.Add($"Package Name/Application Identifier: {AppInfo.PackageName}");
      log.Add($"Application Version: {AppInfo.VersionString}");
      log.Add($"Application Build Number: {AppInfo.BuildString}");
      log.Add(string.Empty);
      log.Add($"Device Model: {Xamarin.Essentials.DeviceInfo.Model}");
      log.Add($"Manufacturer: {Xamarin.Essentials.DeviceInfo.Manufacturer}");
      log.Add($"Device Name: {Xamarin.Essentials.DeviceInfo.Name}");
      log.Add($"Operating System Version Number: {Xamarin.Essentials.DeviceInfo.Version}");
      log.Add($"Platform : {Xamarin.Essentials.DeviceInfo.Platform}");
      log.Add($"Idiom : {Xamarin.Essentials.DeviceInfo.Idiom}");
      log.Add($"Device Type: {Xamarin.Essentials.DeviceInfo.DeviceType}");
      log.Add(string.Empty);
    }

    /// <summary>
    /// Write the existing log messages to disk
    /// </summary>
    public void FirstWrite()
    {
      // The file is deleted only before the first successful write. After that deleteExisting is
      // cleared, so later writes append. Deletion errors are not caught and reach the caller.
      if (deleteExisting && File.Exists(fileName))
      {
        // Delete existing file
        File.Delete(fileName);
      }

      try
      {
        // Do write
        File.AppendAllLines(fileName, log);

        // Confirm file not deleted externally and
        // So can continue to write
        if (File.Exists(fileName))
        {
          deleteExisting = false;

          writingEnabled = true;

          // Empty log once written
          log.Clear();
        }
      }
      catch (Exception e)
      {
        // Log message saved locally
        string message = $"Error first saving log: {e.Message}";
        // On failure the buffer keeps its lines plus this error, and writing stays disabled, so a
        // later FirstWrite retries all of them.
        log.Add(message);
      }
    }

    internal string LogFileName()
    {
      return fileName;
    }

    /// <summary>
    /// Indicates if write to disk is complete and subsequent additions are added directly to disk
    /// </summary>
    public bool WritingEnabled
    {
      get
      {
        return writingEnabled;
      }
    }

    /// <summary>
    /// Adds a message to the log
    /// </summary>
    /// <param name="iMessage">Text to log</param>
    public void Add(string iMessage)
    {
      string newLine = $"{DateTime.Now.TimeOfDay}: {iMessage}";

      log.Add(newLine);

      // Until FirstWrite enables writing, ForceWrite returns at once and the buffer grows past 20
      // lines without limit. After that, every Add from the 20th buffered line onward tries a
      // write.
      if (log.Count < LOG_WRITE_BUFFER)
      {
          return;
      }

      ForceWrite();
    }

    /// <summary>
    /// Forces a write to the log file on persistent storage
    /// </summary>
    internal void ForceWrite()
    {
      // I/O errors are swallowed here, and the lines stay buffered for the next attempt.
      try
      {
        // The non-short-circuit | evaluates both cheap checks, which gives the same result as ||.
        if (!writingEnabled | log.Count == 0)
        {
          return;
        }

        // Insurance to perform write if file does not exist
        File.AppendAllLines(fileName, log);

        // Confirm file not deleted externally and
        // So can continue to write
        if (File.Exists(fileName))
        {
          // Empty log once written
          log.Clear();
        }
      }
      catch (Exception)
      { }
    }

    /// <summary>
    /// Records a blank line to the log
    /// </summary>
    public void NewLine()
    {
      Add(string.Empty);
    }

    /// <summary>
    /// Generates a file name that can be constructed periodically given the user name and company name
    /// which will not be modified during the day
    /// </summary>
    /// <param name="iUserName">The user name</param>
    /// <param name="iCompanyName">The Firm name</param>
    /// <param name="iDailyLog">Optional parameter true to incorporate current day into file name</param>
    /// <returns>The file name for the current day</returns>
    public static string LogFileName(string iUserName, string iCompanyName, bool iDailyLog = true)
    {
      string appTitle = Resources.APPLICATION_TITLE;

      if (!string.IsNullOrEmpty(iCompanyName))
      {
        // Remove any invalid file path characters
        iCompanyName = $" {string.Join("_", iCompanyName.Split(Path.GetInvalidFileNameChars()))}";
      }

      if (iDailyLog)
      {
        // Use day of the month to construct file name
        return $"{appTitle} Log for{iCompanyName} user {iUserName} - {DateTime.Now.ToLongDateString()}{LOG_EXTENSION}";
      }

      return $"{appTitle} Log for{iCompanyName} user {iUserName}{LOG_EXTENSION}";
    }

    internal void Finish()
    {
      // Finish only buffers the line. It reaches disk at the next threshold or ForceWrite.
      Add($"Log closed{Environment.NewLine}");
    }

    /// <summary>
    /// Adds a range of values to the log
    /// </summary>
    /// <param name="iValues">The values to add</param>
    internal void AddRange(List<string> iValues, bool iInsert = false)
    {
      if (iInsert)
      { 
        int index = 0;
        foreach (var value in iValues)
        {
          // Inserted values go to the front in their given order, ahead of any buffered lines.
          // Neither mode triggers a write.
          log.Insert(index++, value);
        }
      }
      else
      {
        log.AddRange(iValues);
      }
    }

    /// <summary>
    /// Constructs the log directory in application relative cache
    /// </summary>
    /// <param name="iBrokerPath">Relative path to the root log directory for the application</param>
    /// <returns>The directory since it may be needed for backups</returns>
    internal static string LogDirectory(string iBrokerPath = "")
    {
      if (!string.IsNullOrEmpty(iBrokerPath))
      {
        // Remove any invalid file path characters
        var sanitized = string.Join("_", iBrokerPath.Split(Path.GetInvalidPathChars()));
        // The trailing separator makes the broker path a subdirectory. With an empty broker path
        // the result is the cache logs directory itself.
        iBrokerPath = sanitized + Path.DirectorySeparatorChar;
      }

      var logDirectory = Path.Combine(FileSystem.CacheDirectory, LOG_DIRECTORY_NAME, iBrokerPath);

      // CreateDirectory also succeeds when the directory already exists.
      Directory.CreateDirectory(logDirectory);

      return logDirectory;
    }

    internal void TrimReport(int iMaximimLines)
    {
      // Only lines already on disk are trimmed, and the newest iMaximimLines are kept. For
      // example, 150 lines with a maximum of 100 drops the oldest 50. A missing file throws.
      var lines = File.ReadAllLines(fileName).ToList();
      if (lines.Count > iMaximimLines)
      {
        lines.RemoveRange(0, lines.Count - iMaximimLines);
        File.WriteAllLines(fileName, lines.ToArray());
      }
    }
  }
}
