/*
 * Runs the game host in a child process so tests can check what survives a restart. Each instance
 * owns one temporary data folder. Every Run starts a new host on that same folder, sends all
 * commands at once on standard input, then collects both output streams, so each Run sees what the
 * earlier ones saved. Dispose deletes the folder. Parallel test runs are turned off for the whole
 * assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the host as the start command does, in its own process with a fresh temporary
    /// persistentDataPath, feeding it typed commands and returning what it printed.
    /// </summary>
    public sealed class HostProcess : IDisposable
    {
        /// <summary>
        /// A new folder name per instance, so different tests never share saved data.
        /// </summary>
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "brick-test-" + Guid.NewGuid().ToString("N"));

        /// <summary>Starts the host as a development build (UNITY_DEVELOPMENT_BUILD=1).</summary>
        public bool DevelopmentBuild;

        /// <summary>
        /// Two directory levels above this source file, taken as the host's working directory.
        /// </summary>
        public static string RepoRoot => Path.GetDirectoryName(Path.GetDirectoryName(SourcePath()));

        /// <summary>
        /// The compiler fills path with this file's path at build time.
        /// </summary>
        static string SourcePath([CallerFilePath] string path = "")
        {
            return path;
        }

        public string Run(params string[] commands)
        {
            Directory.CreateDirectory(DataPath);
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
            {
                WorkingDirectory = RepoRoot,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            start.Environment["UNITY_PERSISTENT_DATA_PATH"] = DataPath;
            start.Environment["UNITY_DEVELOPMENT_BUILD"] = DevelopmentBuild ? "1" : "0";
            using (var process = Process.Start(start))
            {
                // Both streams are read asynchronously before input is written, so a host that
                // prints a lot cannot stall on a full pipe.
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                process.StandardInput.WriteLine(string.Join("\n", commands));
                // Closing input ends the command list.
                process.StandardInput.Close();
                // After two minutes the host and its child processes are killed and the test
                // fails.
                if (!process.WaitForExit(120000))
                {
                    process.Kill(true);
                    Assert.Fail("host did not stop");
                }
                return output.Result + error.Result;
            }
        }

        public void Dispose()
        {
            if (Directory.Exists(DataPath))
            {
                Directory.Delete(DataPath, true);
            }
        }
    }
}
