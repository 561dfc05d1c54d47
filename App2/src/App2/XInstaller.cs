/*
 * Drives an external installer downloader and runs console programs with piped streams.
 * InstallerDownloader finds the downloader through DownloaderLocator, turns a DownloadRequest into
 * command-line arguments and starts it without waiting. ReadResult is then polled and reads status
 * files found in the folder passed as -progress. ConsoleProcess starts a program with redirected
 * input, output and error, collects lines into two OutputBuffers, and a background loop hands them
 * to an IEngineResultListener and writes queued input back to the program.
 */
using System.Linq;

namespace App2
{
    /// <summary>
    /// One instance runs one download at a time: StartDownload resets the done and success flags,
    /// and ReadResult is called repeatedly until IsDone is true. Progress and StatusMessage keep
    /// their last values between runs.
    /// </summary>
    internal class InstallerDownloader
    {
        private string downloaderPath;
        private System.Diagnostics.Process process;
        private int progress;
        private bool isDone;
        private bool isSuccess;
        /// <summary>
        /// Stays empty until a request with ReportProgress starts a run; ReadResult lists this
        /// folder.
        /// </summary>
        private string progressDirectory = string.Empty;
        private string statusMessage = string.Empty;

        /// <summary>
        /// Throws ApplicationException when no downloader is found, because FindDownloader then
        /// returns an empty path that does not exist. Every StartDownload call reuses this single
        /// Process object.
        /// </summary>
        public InstallerDownloader()
        {
            downloaderPath = DownloaderLocator.FindDownloader();
            if (!System.IO.File.Exists(downloaderPath))
            {
                throw new System.ApplicationException("未找到安装程序下载工具，请检查安装是否完整");
            }
            process = new System.Diagnostics.Process();
        }
        /// <summary>
        /// Maps each named kind to a fixed hex string; None and any other value give an empty
        /// string, which StartDownload rejects.
        /// </summary>
        private static string GetHash(DownloadHashKind kind)
        {
            if (kind == DownloadHashKind.Alpha)
            {
                return "c4f00db4f7400198df4107a1c2e816bb7a8107bc99e0c3ab4c40fe3ded213970";
            }
            if (kind == DownloadHashKind.Beta)
            {
                return "c4f00db4f7400198df4107a1c2e816bb7a8107bc99e0c3ab4c40fe3ded213970";
            }
            if (kind == DownloadHashKind.Gamma)
            {
                return "1821577409C35B2B9505AC833E246376CC68A8262972100444010B57226F0940";
            }
            if (kind == DownloadHashKind.Delta)
            {
                return "1bdcfc30fd8f711134ddc400c39c126a7678ed5717e9e3a320bbf4f4e4da2ed4";
            }
            return string.Empty;
        }
        /// <summary>
        /// Builds the argument list and launches the tool without waiting. The command comes first
        /// as its enum name in lower case, followed by optional -hash, one -server per server, -o,
        /// -arg and -progress, each as a separate argument. For example, the default Done command
        /// with servers a and b, no hash, output or extra arguments, and ReportProgress on gives:
        /// done -server:a -server:b -progress:&lt;temp folder&gt;.
        /// </summary>
        internal void StartDownload(DownloadRequest request)
        {
            IsDone = false;
            IsSuccess = false;
            System.Collections.Generic.List<string> arguments = new System.Collections.Generic.List<string>() {
                request.Command.ToString().ToLowerInvariant()
            };
            // A named hash kind takes precedence. Only with None is the literal Hash used, and
            // only when it is not empty.
            if (request.HashKind != DownloadHashKind.None)
            {
                string hash = GetHash(request.HashKind);
                if (string.IsNullOrEmpty(hash))
                {
                    throw new System.ArgumentException("无法识别的下载目标类型");
                }
                arguments.Add("-hash:" + hash);
            }
            else if (!string.IsNullOrEmpty(request.Hash))
            {
                arguments.Add("-hash:" + request.Hash);
            }
            if (request.Servers.Count > 0)
            {
                foreach (string server in request.Servers)
                {
                    arguments.Add("-server:" + server);
                }
            }
            if (!string.IsNullOrEmpty(request.OutputPath))
            {
                arguments.Add("-o:" + request.OutputPath);
            }
            if (!string.IsNullOrEmpty(request.Arguments))
            {
                arguments.Add("-arg:" + request.Arguments);
            }
            if (request.ReportProgress)
            {
                // A random number below 100000 names the folder under the temp path; an existing
                // folder with that name is reused as it is.
                progressDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"XInstaller{new System.Random().Next(100000)}");
                if (!System.IO.Directory.Exists(progressDirectory))
                {
                    System.IO.Directory.CreateDirectory(progressDirectory);
                }
                arguments.Add("-progress:" + progressDirectory);
            }
            process.StartInfo.FileName = downloaderPath;
            // Cleared because the Process object is shared between runs, so arguments from an
            // earlier run would otherwise remain.
            process.StartInfo.ArgumentList.Clear();
            foreach (string argument in arguments)
            {
                process.StartInfo.ArgumentList.Add(argument);
            }
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
        }
        /// <summary>
        /// Reads one status snapshot and returns true only when a file name was recognised as a
        /// percentage, success or failure. It uses the name that sorts last: the text after its
        /// first dash is parsed as a whole number, or else searched for success or fail, ignoring
        /// case. For example, x-45.txt sets Progress to 45 and StatusMessage to the file's text if
        /// that text is not empty, and x-success.txt sets done, success and 100. Every listed file
        /// is deleted afterwards, so each file is seen once.
        /// </summary>
        public bool ReadResult()
        {
            var files = new System.Collections.Generic.List<string>();
            // Read before the listing: a tool that had exited by then left its final status file
            // in the listing.
            bool hasExited = process.HasExited;
            try
            {
                files = System.Linq.Enumerable.ToList(System.IO.Directory.GetFiles(progressDirectory, "*.*"));
                if (files.Count == 0)
                {
                    return false;
                }
                string latestFile = files.OrderByDescending(file => file).First();
                string fileName = System.IO.Path.GetFileNameWithoutExtension(latestFile);
                int dashIndex = fileName.IndexOf("-");
                // When there is no dash, or the dash is the first character, the status is not
                // recognised and the method falls through to return false.
                if (dashIndex > 0)
                {
                    string state = fileName.Substring(dashIndex + 1);
                    if (int.TryParse(state, out int percent))
                    {
                        Progress = percent;
                        try
                        {
                            string text = System.IO.File.ReadAllText(latestFile);
                            if (!string.IsNullOrEmpty(text))
                            {
                                StatusMessage = text;
                            }
                        }
                        catch
                        {
                        }
                    }
                    else if (state.IndexOf("success", System.StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        // Success is checked before fail, so a status containing both words counts
                        // as success.
                        IsDone = true;
                        IsSuccess = true;
                        Progress = 100;
                        StatusMessage = "下载成功";
                    }
                    else
                    {
                        // Status text that is not a number and contains neither success nor fail
                        // is ignored: false is returned, but the file is still deleted in the
                        // finally block.
                        if (state.IndexOf("fail", System.StringComparison.InvariantCultureIgnoreCase) < 0)
                        {
                            return false;
                        }
                        IsDone = true;
                        IsSuccess = false;
                        StatusMessage = "下载失败";
                    }
                    return true;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Runs on every path, early returns included. If the tool had exited before the
                // listing without a final status, the run is marked done and failed. A success
                // file parsed just above still wins, because IsDone is already set.
                if (hasExited && !IsDone)
                {
                    IsSuccess = false;
                    IsDone = true;
                    StatusMessage = "下载进程异常结束";
                }
                // Deletes every file in this listing, including older ones that were never parsed,
                // so those files are not read on a later call.
                foreach (string file in files)
                {
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch
                    {
                    }
                }
            }
            // Reached when the listing or parsing threw, or when the last file name had no usable
            // dash.
            return false;
        }

        public int Progress
        {
            get => progress;
            private set => progress = value;
        }

        public string StatusMessage
        {
            get => statusMessage;
            internal set => statusMessage = value;
        }

        public bool IsDone
        {
            get => isDone;
            private set => isDone = value;
        }

        public bool IsSuccess
        {
            get => isSuccess;
            private set => isSuccess = value;
        }
    }
    /// <summary>
    /// Resolves paths relative to the running executable and to the Program Files folders.
    /// </summary>
    internal class DownloaderLocator
    {
        private const string DownloaderFileName = "XInstaller.exe";

        /// <summary>
        /// Prefers Environment.ProcessPath, falls back to the main module's file name, and returns
        /// an empty string when neither is available.
        /// </summary>
        internal static string GetCurrentExePath()
        {
            string path = System.Environment.ProcessPath;
            if (string.IsNullOrEmpty(path))
            {
                path = System.Diagnostics.Process.GetCurrentProcess().MainModule?.FileName;
            }
            return path ?? string.Empty;
        }

        /// <summary>
        /// Falls back to an empty string when GetDirectoryName gives null; FindDownloader then
        /// probes paths relative to the current working directory.
        /// </summary>
        internal static string GetCurrentExeDirectory() => System.IO.Path.GetDirectoryName(GetCurrentExePath()) ?? string.Empty;

        /// <summary>
        /// On a 64-bit OS, nativeFolder selects the 64-bit folder, read from ProgramW6432 because a
        /// 32-bit process gets the x86 folder for SpecialFolder.ProgramFiles; if that variable is
        /// missing, it falls back to the special folder. Otherwise the x86 folder is returned. On a
        /// 32-bit OS the single folder is returned, except that nativeFolder with allowOn32Bit
        /// false yields an empty string.
        /// </summary>
        internal static string GetProgramFilesDirectory(bool nativeFolder, bool allowOn32Bit = true)
        {
            if (System.Environment.Is64BitOperatingSystem)
            {
                if (nativeFolder)
                {
                    string programW6432 = System.Environment.GetEnvironmentVariable("ProgramW6432");
                    if (System.IO.Directory.Exists(programW6432))
                    {
                        return programW6432;
                    }
                    return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                }
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86);
            }
            if (nativeFolder && !allowOn32Bit)
            {
                return string.Empty;
            }
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
        }
        /// <summary>
        /// Probes the executable's own folder first, then the Tool, Tools, Setup, Setups and
        /// XInstaller subfolders, and returns the first XInstaller.exe found, or an empty string if
        /// none exists.
        /// </summary>
        public static string FindDownloader()
        {
            string directory = GetCurrentExeDirectory();
            string[] folders = new string[6] {
                ".",
                "Tool",
                "Tools",
                "Setup",
                "Setups",
                "XInstaller"
            };
            foreach (string folder in folders)
            {
                string candidate = System.IO.Path.Combine(directory, folder, DownloaderFileName);
                if (System.IO.File.Exists(candidate))
                {
                    return candidate;
                }
            }
            return string.Empty;
        }
    }
    /// <summary>
    /// By default the command is Done and the hash kind stays at the enum's default value. Hash,
    /// output and extra arguments start empty, there are no servers, and progress reporting is on.
    /// Servers is a fixed list that callers fill in place. ReadResult reads status only from the
    /// folder that ReportProgress causes StartDownload to create.
    /// </summary>
    internal class DownloadRequest
    {
        private DownloadHashKind hashKind;

        public DownloadCommand Command
        {
            get => command;
            set => command = value;
        }

        public DownloadHashKind HashKind
        {
            get => hashKind;
            set => hashKind = value;
        }

        public string Hash
        {
            get => hash;
            set => hash = value;
        }

        public System.Collections.Generic.List<string> Servers => servers;

        public string OutputPath
        {
            get => outputPath;
            set => outputPath = value;
        }

        public string Arguments
        {
            get => arguments;
            set => arguments = value;
        }

        public bool ReportProgress
        {
            get => reportProgress;
            set => reportProgress = value;
        }
        private DownloadCommand command = DownloadCommand.Done;
        private string hash = string.Empty;
        private readonly System.Collections.Generic.List<string> servers = new System.Collections.Generic.List<string>();
        private string outputPath = string.Empty;
        private string arguments = string.Empty;
        private bool reportProgress = true;
    }
    /// <summary>
    /// A first-in, first-out store of lines from one stream of a console program. Reader events
    /// fill it and the pump loop drains it from another thread, with AddLine and TakeLine sharing a
    /// lock on the instance. Null lines are dropped, and TakeLine returns null when the buffer is
    /// empty.
    /// </summary>
    internal class OutputBuffer
    {
        private readonly OutputKind kind;
        private System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();

        public OutputBuffer(OutputKind kind) => this.kind = kind;

        internal void AddLine(string line)
        {
            if (line is null)
            {
                return;
            }
            lock (this)
            {
                lines.Add(line);
            }
        }

        internal bool HasLines => lines.Count > 0;

        internal string TakeLine()
        {
            lock (this)
            {
                if (lines.Count > 0)
                {
                    string line = lines[0];
                    lines.RemoveAt(0);
                    return line;
                }
                return null;
            }
        }

        public OutputKind Kind => kind;
    }
    /// <summary>
    /// The program starts inside the constructor, so a new instance is already running. Each pass
    /// of the loop serves one item in fixed priority: pending output, then pending error lines,
    /// then one queued input string. Only when all three are empty does it wait 10 ms. Dispose, or
    /// the finalizer, stops the loop and the program.
    /// </summary>
    internal class ConsoleProcess : System.IDisposable
    {
        private const int InputPollDelay = 10;
        private System.Threading.Tasks.Task pumpTask;
        private OutputBuffer outputBuffer;
        private OutputBuffer errorBuffer;
        private IEngineResultListener listener;
        protected System.Diagnostics.Process process;
        protected System.Collections.Generic.Queue<string> inputQueue;
        private string fileName;
        private string arguments;
        private string workingDirectory;
        private bool isRunning;

        /// <summary>
        /// Throws ArgumentNullException for a null listener or program path and
        /// FileNotFoundException when the program file is missing; an empty working directory means
        /// the program's own folder.
        /// </summary>
        public ConsoleProcess(IEngineResultListener pipeHandler, string appExe, string appArguments = "", string appWorkingDirectory = "")
        {
            inputQueue = new System.Collections.Generic.Queue<string>();
            workingDirectory = string.Empty;
            listener = pipeHandler ?? throw new System.ArgumentNullException("pipeHandler");
            FileName = appExe ?? throw new System.ArgumentNullException("appExe");
            if (!System.IO.File.Exists(appExe))
            {
                throw new System.IO.FileNotFoundException("Application '" + appExe + "' does not exists");
            }
            Arguments = appArguments;
            WorkingDirectory = string.IsNullOrEmpty(appWorkingDirectory) ? System.IO.Path.GetDirectoryName(appExe) : appWorkingDirectory;
            // Output lines are tagged OutputKind.StandardOutput and error lines
            // OutputKind.StandardError.
            outputBuffer = new OutputBuffer(OutputKind.StandardOutput);
            errorBuffer = new OutputBuffer(OutputKind.StandardError);
            process = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo startInfo = process.StartInfo;
            startInfo.FileName = FileName;
            startInfo.Arguments = appArguments;
            startInfo.WorkingDirectory = WorkingDirectory;
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.ErrorDialog = false;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            process.OutputDataReceived += delegate (object sender, System.Diagnostics.DataReceivedEventArgs e)
              {
                  if (e.Data != null)
                  {
                      outputBuffer.AddLine(e.Data);
                  }
              };
            process.ErrorDataReceived += delegate (object sender, System.Diagnostics.DataReceivedEventArgs e)
              {
                  if (e.Data != null)
                  {
                      errorBuffer.AddLine(e.Data);
                  }
              };
            process.Start();
            // Asynchronous reading can begin only after Start; from here on, lines arrive through
            // the two handlers above.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Set before the loop starts, because the loop runs only while this flag is true.
            IsRunning = true;
            pumpTask = new System.Threading.Tasks.Task(async delegate
              {
                  while (IsRunning && !process.HasExited)
                  {
                      try
                      {
                          if (outputBuffer.HasLines)
                          {
                              // The listener receives the whole buffer and is expected to take
                              // lines from it; while any lines remain, continue calls it again
                              // before input is handled.
                              listener.NotifyResult(this, outputBuffer);
                              continue;
                          }
                          if (errorBuffer.HasLines)
                          {
                              listener.NotifyResult(this, errorBuffer);
                              continue;
                          }
                          string input;
                          lock (this)
                          {
                              input = ((inputQueue.Count <= 0) ? null : inputQueue.Dequeue());
                          }
                          if (input != null)
                          {
                              // Write adds no line ending, so each queued string must carry its
                              // own for a program that reads by line.
                              process.StandardInput.Write(input);
                          }
                          else
                          {
                              await System.Threading.Tasks.Task.Delay(InputPollDelay);
                          }
                      }
                      catch (System.Exception ex)
                      {
                          listener.NotifyError(this, ex);
                      }
                  }
                  NotifyIfExited();
              });
            pumpTask.Start();
        }

        public void EnqueueInput(string input)
        {
            // Empty input is dropped silently; a line ending alone is sent.
            if (string.IsNullOrEmpty(input))
            {
                return;
            }
            lock (this)
            {
                inputQueue.Enqueue(input);
            }
        }

        /// <summary>
        /// Reports a stopped state only when the program ended by itself; after Shutdown the flag
        /// is already false, so nothing is reported.
        /// </summary>
        private void NotifyIfExited()
        {
            if (IsRunning && process.HasExited)
            {
                listener.NotifyState(this, false);
            }
        }

        /// <summary>
        /// Clears the flag first so the loop ends without reporting, waits 50 ms so the loop can
        /// see the change, then kills, closes and disposes the process, ignoring each step's error.
        /// A repeated call, such as Dispose followed later by the finalizer, only meets swallowed
        /// errors.
        /// </summary>
        private void Shutdown()
        {
            IsRunning = false;
            System.Threading.Thread.Sleep(50);
            try
            {
                process.Kill();
            }
            catch (System.Exception)
            {
            }
            try
            {
                process.Close();
            }
            catch (System.Exception)
            {
            }
            try
            {
                process.Dispose();
            }
            catch (System.Exception)
            {
            }
        }

        public void Dispose() => Shutdown();

        ~ConsoleProcess() => Shutdown();

        public string FileName
        {
            get => fileName;
            private set => fileName = value;
        }

        public string Arguments
        {
            get => arguments;
            private set => arguments = value;
        }

        public string WorkingDirectory
        {
            get => workingDirectory;
            private set => workingDirectory = value;
        }

        public bool IsRunning
        {
            get => isRunning;
            private set => isRunning = value;
        }
    }
}
