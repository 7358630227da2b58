// Stand-in for RoboSharp, the wrapper around Windows' robocopy.exe, which cannot run here.
// Copies a folder with System.IO on a worker task and reports through the same events.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace RoboSharp
{
  public class CopyOptions
  {
    public string Source { get; set; }
    public string Destination { get; set; }
    /// <summary>Copies subfolders too, leaving out those that hold no file.</summary>
    public bool CopySubdirectories { get; set; }
    /// <summary>Unbuffered copy of large files in robocopy; a plain stream copy here.</summary>
    public bool UseUnbufferedIo { get; set; }
    /// <summary>Deletes each source file once it is copied.</summary>
    public bool MoveFiles { get; set; }
  }

  public class RetryOptions
  {
    /// <summary>Further tries for a file that fails to copy.</summary>
    public int RetryCount { get; set; }
    /// <summary>Seconds to wait before each further try.</summary>
    public int RetryWaitTime { get; set; }
  }

  public class CopyErrorEventArgs : EventArgs
  {
    public CopyErrorEventArgs(string error) { Error = error; }
    public string Error { get; }
  }

  public class CommandErrorEventArgs : EventArgs
  {
    public CommandErrorEventArgs(string error) { Error = error; }
    public string Error { get; }
  }

  public class RoboCommand
  {
    CancellationTokenSource _cancel = new CancellationTokenSource();

    public CopyOptions CopyOptions { get; } = new CopyOptions();
    public RetryOptions RetryOptions { get; } = new RetryOptions();

    /// <summary>A file that could not be copied after the retries; the copy goes on.</summary>
    public event EventHandler<CopyErrorEventArgs> OnError;
    /// <summary>The copy could not run at all (for example a missing source folder).</summary>
    public event EventHandler<CommandErrorEventArgs> OnCommandError;
    /// <summary>Raised last, also after Stop or an error.</summary>
    public event EventHandler OnCommandCompleted;

    public Task Start()
    {
      _cancel = new CancellationTokenSource();
      var token = _cancel.Token;
      var source = CopyOptions.Source;
      var destination = CopyOptions.Destination;
      return Task.Run(() =>
      {
        try
        {
          if (!Directory.Exists(source))
            OnCommandError?.Invoke(this, new CommandErrorEventArgs($"Source folder does not exist: {source}"));
          else
          {
            Directory.CreateDirectory(destination);
            CopyFolder(source, destination, token);
          }
        }
        catch (Exception e)
        {
          OnCommandError?.Invoke(this, new CommandErrorEventArgs(e.Message));
        }
        OnCommandCompleted?.Invoke(this, EventArgs.Empty);
      });
    }

    /// <summary>Stops after the file being copied.</summary>
    public void Stop() => _cancel.Cancel();

    void CopyFolder(string source, string destination, CancellationToken token)
    {
      foreach (var file in Directory.GetFiles(source))
      {
        if (token.IsCancellationRequested) return;
        Directory.CreateDirectory(destination);
        CopyFile(file, Path.Combine(destination, Path.GetFileName(file)), token);
      }
      if (!CopyOptions.CopySubdirectories) return;
      foreach (var folder in Directory.GetDirectories(source))
      {
        if (token.IsCancellationRequested) return;
        CopyFolder(folder, Path.Combine(destination, Path.GetFileName(folder)), token);
      }
    }

    void CopyFile(string source, string destination, CancellationToken token)
    {
      // As robocopy, a file of the same size and time at the destination is skipped.
      var from = new FileInfo(source);
      var to = new FileInfo(destination);
      if (to.Exists && to.Length == from.Length && to.LastWriteTimeUtc == from.LastWriteTimeUtc) return;

      for (int attempt = 0; ; attempt++)
      {
        try
        {
          from.CopyTo(destination, true);
          if (CopyOptions.MoveFiles) from.Delete();
          return;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
          if (attempt >= RetryOptions.RetryCount || token.WaitHandle.WaitOne(TimeSpan.FromSeconds(RetryOptions.RetryWaitTime)))
          {
            OnError?.Invoke(this, new CopyErrorEventArgs($"Copying {source} failed: {e.Message}"));
            return;
          }
        }
      }
    }
  }
}
