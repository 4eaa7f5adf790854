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
                var output = host.Run("frames 120", "tree", "key Escape");
                Assert.Contains("InitLoginAsync", output);
                Assert.Contains("getdata success", output);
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
}
