/*
 * Checks game startup in two ways. One test drives a separate host process through scripted
 * commands and inspects its printed output. The other class asserts against an already booted game
 * shared by the "game" collection. Together they cover one-time context boot, loaded model tables
 * and signal delivery to UI.
 */
using System.Linq;
using com.bribevex.Common;
using com.bribevex.Context;
using com.bribevex.Context.Game.GuangBo;
using com.bribevex.Context.UI;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartCommandBootsEveryContextOnceAndReachesTheLoginWait()
        {
            using (var host = new HostProcess())
            {
                // Commands run in order, so the tree dump shows the state after 120 frames and
                // Escape is sent last.
                var output = host.Run("frames 120", "tree", "key Escape");
                Assert.Contains("InitLoginAsync", output);
                Assert.Contains("getdata success", output);
                // Splitting on '\n' alone can leave indentation or a trailing carriage return,
                // which the Trim in the asserts absorbs.
                var tree = output.Split('\n');
                foreach (var root in new[] { "GuangBoRoot", "ActivityRoot", "LoginRoot", "PlayerRoot", "SceneRoot", "BrickRoot" })
                {
                    // GameStartCommand runs once although GameContext dispatches its signal twice.
                    Assert.Single(tree, line => line.Trim() == root + ": " + root);
                }
                Assert.Single(tree, line => line.Trim() == "UIRoot: UIRoot");
                // Escape reaches PlatformDevice.QuitApp.
                Assert.Contains("Application.Quit", output);
            }
        }
    }

    [Collection("game")]
    public class BootedStartTests
    {
        readonly BootedGame _game;

        /// <summary>
        /// xUnit supplies the same collection-level game to every test instance instead of booting
        /// again.
        /// </summary>
        public BootedStartTests(BootedGame game)
        {
            _game = game;
        }

        [Fact]
        public void ModelsLoadedTheShippedTables()
        {
            Assert.Equal(6, ContextUtils.AllModelSingletons.Count());
            Assert.Equal(3, Singleton<GuangBoModel>.Instance.DefaultChannelGuangBoInfos.Count);
        }

        [Fact]
        public void SignalPayloadReachesTheCommandByType()
        {
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch("payload by type");
            Assert.Contains(Singleton<UIModel>.Instance.UIPrefabRoot.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == "payload by type");
        }
    }
}
