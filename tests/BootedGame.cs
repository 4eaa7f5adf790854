using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One game booted in this process the way the host boots it (scene, GameRoot, frames), with a
    /// temporary persistentDataPath. The game's singletons live for the process, so every
    /// in-process test shares this one boot.
    /// </summary>
    public sealed class BootedGame : IDisposable
    {
        public readonly StringWriter Output = new StringWriter();
        public readonly GameHost Host;
        public readonly string DataPath = Path.Combine(Path.GetTempPath(), "brick-test-" + Guid.NewGuid().ToString("N"));

        public BootedGame()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataPath);
            Directory.SetCurrentDirectory(HostProcess.RepoRoot);
            PlayerLoop.Reset();
            Host = new GameHost(Output);
            Host.BuildScene();
            Host.Frames(120);
        }

        /// <summary>
        /// Runs host commands and returns what they printed.
        /// </summary>
        public string Run(params string[] commands)
        {
            var start = Output.GetStringBuilder().Length;
            foreach (var command in commands)
            {
                Host.Execute(command);
            }
            return Output.ToString().Substring(start);
        }

        public GameObject Find(string path)
        {
            return Host.Find(path);
        }

        public string TextOf(string path)
        {
            return Find(path).GetComponent<Text>().text;
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            if (Directory.Exists(DataPath))
            {
                Directory.Delete(DataPath, true);
            }
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<BootedGame>
    {
    }
}
