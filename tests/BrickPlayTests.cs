using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using com.bribevex;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Brick;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Brick play from the start command: the first play, aim and drop, the saved board across
    /// program restarts, and game over on a saved pile.
    /// </summary>
    public class BrickPlayHostTests
    {
        static string[] Board(string output, int show)
        {
            var block = output.Split("board: ")[show];
            return block.Split('\n').Skip(1).TakeWhile(l => l.StartsWith("  ")).Select(l => l.Substring(l.IndexOf(": ") + 2).Trim()).ToArray();
        }

        [Fact]
        public void TouchMovesTheFirstCubeToTheFingerAndReleaseDropsIt()
        {
            using (var host = new HostProcess())
            {
                var output = host.Run("frames 240", "show", "touch 300 1000", "move 1070 1000", "show", "release", "frames 30", "show", "frames 240", "show");
                // The first play forces level 1; the finger's x is clamped to 4.3 for a level-1 cube.
                Assert.Contains("cube 1 (level 1) at (0, 6, 0) held", Board(output, 1));
                Assert.Contains("cube 1 (level 1) at (4.3, 6, 0) held", Board(output, 2));
                var dropped = Board(output, 3);
                Assert.Contains("cube 1 (level 1) at (4.3, 6, 0) free", dropped);
                Assert.Single(dropped, l => l.Contains("at (0, 6, 0) held"));
                // A dropped cube that has not fallen into the container does not end the game.
                Assert.Equal(3, Board(output, 4).Length);
                Assert.DoesNotContain("BrickEndUIView", output);
            }
        }

        [Fact]
        public void BoardStageScoresAndItemsSurviveRestarts()
        {
            using (var host = new HostProcess())
            {
                host.Run("frames 240", "touch 300 1000", "release", "frames 30", "quit");
                // A saved round in stage 2 with score, items and one cube (seven ints a cube); the
                // board is saved every 5 s of play.
                EditSavedRole(host, role =>
                {
                    role["Stage"] = 2;
                    role["CurrentScore"] = 50;
                    role["HighScore"] = 80;
                    role["Boom"] = 2;
                    role["BallDatas"] = new JsonArray(3, -250, 600, 0, 0, 0, 0);
                });

                var second = host.Run("frames 240", "show", "click Panel/NoScale/Boom", "touch 300 1000", "release", "frames 60", "touch 800 1000", "release", "frames 330", "quit");
                Assert.Contains("cube 9 (level 4) at (0, -8.75, 3) held", Board(second, 1));
                Assert.Contains("cube 3 (level 3) at (-2.5, 6, 0) free", Board(second, 1));
                Assert.Contains("CurrentScore: text \"50\"", second);
                Assert.Contains("Boom/Num/Value: text \"2\"", second);

                var third = host.Run("frames 240", "show", "quit");
                var board = Board(third, 1);
                Assert.Contains("cube 9 (level 4) at (0, -8.75, 3) held", board);
                Assert.Contains("cube 3 (level 3) at (-2.5, 6, 0) free", board);
                Assert.Contains(board, l => l.Contains("at (2.7, 6, 0) free"));
                Assert.Contains("CurrentScore: text \"50\"", third);
                Assert.Contains("HighScore: text \"BEST 80\"", third);
                Assert.Contains("Boom/Num/Value: text \"1\"", third);
            }
        }

        [Fact]
        public void SavedPileAcrossTheTopEdgeEndsTheGameAndTheEndScreenContinuesOrRestarts()
        {
            using (var host = new HostProcess())
            {
                host.Run("frames 240", "touch 300 1000", "release", "frames 30", "quit");
                // A pile that reached the top (what gravity builds): two cubes in the container
                // standing across its top edge (y 4), a drop level (2) and a higher one (6).
                EditSavedRole(host, role =>
                {
                    role["CurrentScore"] = 40;
                    role["BallDatas"] = new JsonArray(2, -250, 430, 0, 0, 0, 0, 6, 250, 430, 0, 0, 0, 0);
                });
                var shows = host.Run("frames 60", "show", "wait 4", "show", "click Panel/Continue", "frames 30", "show", "wait 4", "show", "click Panel/Restart", "frames 60", "show", "quit").Split("> show");
                Assert.DoesNotContain("BrickEndUIView", shows[1]);
                Assert.Contains("BrickEndUIView(Clone)/Panel/CurrentScore: text \"40\"", shows[2]);
                // Continue clears the cubes of drop levels; the cube 6 still stands across the edge.
                Assert.DoesNotContain("BrickEndUIView", shows[3]);
                Assert.DoesNotContain(Board(shows[3], 1), l => l.Contains("at (-2.5, 4.3, 0)"));
                Assert.Contains(Board(shows[3], 1), l => l.StartsWith("cube 6 (level 6) at (2.5, 4.3, 0)"));
                Assert.Contains("BrickEndUIView(Clone)/Panel/CurrentScore", shows[4]);
                // Restart empties the board: the locked cube and a new drop cube are left.
                Assert.DoesNotContain("BrickEndUIView", shows[5]);
                Assert.Equal(2, Board(shows[5], 1).Length);
                Assert.Contains("CurrentScore: text \"0\"", shows[5]);
            }
        }

        /// <summary>Edits the round that the last run saved in PlayerPrefs, as a later start reads it.</summary>
        static void EditSavedRole(HostProcess host, System.Action<JsonNode> edit)
        {
            var file = Path.Combine(host.DataPath, "PlayerPrefs.json");
            var prefs = JsonNode.Parse(File.ReadAllText(file));
            var role = JsonNode.Parse(prefs["1"]["s"].GetValue<string>());
            role["First"] = false;
            edit(role);
            prefs["1"]["s"] = role.ToJsonString();
            File.WriteAllText(file, prefs.ToJsonString());
        }

        [Theory]
        [InlineData(4, 0, 11, 4)]
        [InlineData(5, 1, 12, 5)]
        public void StageTableSlidesTheNumberRangeFromStageFive(int stage, int min, int max, int dropCount)
        {
            var point = new BrickManager.Point(stage);
            Assert.Equal((min, max, dropCount), (point.NumberMin, point.NumberMax, point.DropCount));
        }
    }

    /// <summary>
    /// Brick play in the booted game: merges, combo, stage upgrade, boosters, red-packet cube.
    /// Contacts come from the host's `contact` command, as the physics engine would report
    /// them; cubes all share one name, so a test names the two it touches. Each test starts a new
    /// round the way the end screen's Restart does.
    /// </summary>
    [Collection("game")]
    public class BrickPlayTests : System.IDisposable
    {
        readonly BootedGame _game;

        public BrickPlayTests(BootedGame game)
        {
            _game = game;
            NewRound();
        }

        public void Dispose()
        {
            NewRound();
        }

        static BrickManager Manager => BrickManager.Instance;
        static BrickModel Model => Singleton<BrickModel>.Instance;

        static T Field<T>(string name)
        {
            return (T)typeof(BrickManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Manager);
        }

        static BrickCube Ready => Field<BrickManager.Cube?>("readyCube")?.CubeInfo;
        static List<BrickCube> Board => Field<List<BrickManager.Cube>>("cubeList").Select(c => c.CubeInfo).ToList();
        static Transform Contain => Field<GameObject>("cubeContain").transform;

        void NewRound()
        {
            Model.ResetData();
            Manager.GameRestart();
            _game.Run("frames 60");
        }

        BrickCube Drop(int screenX)
        {
            var cube = Ready;
            _game.Run("touch " + screenX + " 1000", "release", "frames 20");
            return cube;
        }

        /// <summary>Drops plain cubes (no rainbow or red packet) until one level is there twice.</summary>
        (BrickCube, BrickCube) DropPair(List<BrickCube> taken)
        {
            for (var i = 0; i < 12; i++)
            {
                var pair = Board.Where(c => !c.isColorfull && !taken.Contains(c)).GroupBy(c => c.level).FirstOrDefault(g => g.Count() > 1);
                if (pair != null)
                {
                    taken.AddRange(pair.Take(2));
                    return (pair.First(), pair.Skip(1).First());
                }
                Drop(100 + i * 80);
            }
            throw new Xunit.Sdk.XunitException("no pair dropped");
        }

        string Contact(BrickCube a, BrickCube b, string name = "")
        {
            a.name = "CubeA" + name;
            b.name = "CubeB" + name;
            return _game.Run("contact BrickRoot/CubeA" + name + " BrickRoot/CubeB" + name);
        }

        [Fact]
        public void EqualCubesMergeIntoTheNextNumberAndUnequalOnesDoNot()
        {
            var (a, b) = DropPair(new List<BrickCube>());
            int level = a.level, number = a.number, score = Model.CurrentScore, progress = Model.Progress + Model.Level * 1000;
            Contact(a, b);
            _game.Run("frames 40");
            // Equal heights: the first cube of the contact stays and upgrades.
            Assert.True(b == null);
            Assert.Equal((level + 1, number + 1), (a.level, a.number));
            Assert.Equal(score + number + 1 - 2, Model.CurrentScore);
            Assert.NotEqual(progress, Model.Progress + Model.Level * 1000);

            BrickCube other;
            for (var i = 0; (other = Board.FirstOrDefault(c => c != a && c.level != a.level && !c.isColorfull)) == null && i < 10; i++)
            {
                Drop(800);
            }
            Contact(a, other);
            _game.Run("frames 40");
            Assert.True(a != null && other != null);
            Assert.Equal(level + 1, a.level);
        }

        [Fact]
        public void MergesCountAgainAfterTheEndScreenContinues()
        {
            Manager.GameOver();
            _game.Run("frames 30", "click BrickEndUIView(Clone)/Panel/Continue", "frames 30");
            var (a, b) = DropPair(new List<BrickCube>());
            int progress = Model.Progress + Model.Level * 1000;
            Contact(a, b);
            _game.Run("frames 40");
            // Continue puts the game back in play, so the merge reaches the level bar.
            Assert.NotEqual(progress, Model.Progress + Model.Level * 1000);
        }

        [Fact]
        public void MergeVibratesOnlyWhileTheSettingIsOn()
        {
            var vibrations = 0;
            Application.LogCallback log = (text, trace, type) => vibrations += text == "AllSDKManager.Vibrate" ? 1 : 0;
            Application.logMessageReceived += log;
            var taken = new List<BrickCube>();
            var pairs = new[] { DropPair(taken), DropPair(taken) };
            Contact(pairs[0].Item1, pairs[0].Item2, "0");
            _game.Run("frames 40");
            Assert.Equal(1, vibrations);
            _game.Run("click Panel/NoScale/ZhenDong");
            Assert.False(ManagerMediator.GameRecord.System.IsShakeEffectOn);
            Contact(pairs[1].Item1, pairs[1].Item2, "1");
            _game.Run("frames 40", "click Panel/NoScale/ZhenDong");
            Application.logMessageReceived -= log;
            Assert.Equal(1, vibrations);
        }

        [Fact]
        public void ThreeMergesWithinHalfASecondShowTheComboAndGrantGold()
        {
            var taken = new List<BrickCube>();
            var pairs = new[] { DropPair(taken), DropPair(taken), DropPair(taken) };
            var gold = Model.Gold;
            for (var i = 0; i < 3; i++)
            {
                Contact(pairs[i].Item1, pairs[i].Item2, i.ToString());
            }
            Assert.Contains("CubeCombo/Text: text \"连击x3\"", _game.Run("frames 45", "show"));
            _game.Run("frames 120");
            Assert.Equal(gold + 5, Model.Gold);
        }

        [Fact]
        public void TopNumberUpgradesTheStageAndPlayGoesOnInTheNewContainer()
        {
            var a = Drop(300);
            var b = Drop(500);
            var c = Drop(700);
            // Two cubes one below the stage top number (8), re-levelled as GameReset does.
            a.SetCube(Manager, 7, 7, 0, true);
            b.SetCube(Manager, 7, 7, 0, true);
            var oldContain = Contain;
            Contact(a, b);
            _game.Run("frames 420");
            Assert.Equal(2, Model.Stage);
            Assert.Equal(9, Manager.GamePoint.NumberMax);
            Assert.Equal(oldContain.position.y - 25.6f, Contain.position.y, 3);
            // The cube left in the old container has not fallen into the new one (no gravity in the
            // stand-in), so the old container stays open and no drop cube comes yet.
            Assert.Null(Ready);
            Assert.True(oldContain != null);
            // What gravity would do: it falls through the open door into the new container.
            c.transform.position = Contain.position;
            c.GetComponent<Rigidbody>().velocity = Vector3.zero;
            _game.Run("frames 2");
            Assert.True(oldContain == null);
            Assert.Equal(Contain.position + new Vector3(0, 6, 0), Ready.transform.position);
            Assert.Equal(c.number - Manager.GamePoint.NumberMin, c.level);
        }

        [Fact]
        public void BoostersSpendStockAndWithoutStockSpendNothing()
        {
            Model.AddItem(4, -Model.Boom);
            Model.AddItem(3, -Model.ColorBall);
            IdiomSDKManager.VideoReady = false;
            _game.Run("click Panel/NoScale/Boom", "click Panel/NoScale/ColorBall");
            IdiomSDKManager.VideoReady = true;
            Assert.Equal((0, 0), (Model.Boom, Model.ColorBall));
            Assert.False(Ready.isHammer || Ready.isColorfull);

            Model.AddItem(4, 1);
            _game.Run("click Panel/NoScale/Boom");
            Assert.Equal(0, Model.Boom);
            Assert.True(Ready.isHammer);
            Model.AddItem(3, 2);
            var output = _game.Run("click Panel/NoScale/ColorBall", "show");
            Assert.Equal(1, Model.ColorBall);
            Assert.True(Ready.isColorfull && !Ready.isHammer);
            Assert.Contains("ColorBall/Num/Value: text \"1\"", output);
            Model.AddItem(3, -1);
        }

        [Fact]
        public void RedPacketCubeMergesWithAnyCubeAndShowsTheRedPacket()
        {
            var plain = Drop(300);
            Manager.CreateRedPacketCube();
            Drop(500);
            if (!Ready.isRedPacketCube)
            {
                // A red-packet server stand-in on the fixed port may have armed and spent one already.
                Manager.CreateRedPacketCube();
                Drop(600);
            }
            var red = Ready;
            Assert.True(red.isRedPacketCube && red.isColorfull);
            Assert.NotNull(red.transform.Find("RedPacketCube(Clone)"));
            Drop(700);
            var level = plain.level;
            Contact(red, plain);
            var output = _game.Run("frames 30", "tree BrickRoot");
            // The red-packet cube is the one removed; the plain cube upgrades.
            Assert.True(red == null);
            Assert.Equal(level + 1, plain.level);
            Assert.Contains("RedPacketTogether(Clone)", output);
            // BrickModel.BoomShowRedPacket opens the red packet as a click would (RedPacketManager.GetADHandler(true)).
            var shown = Model.LastGetRedPacketTime;
            output = _game.Run("frames 40", "tree RedPacketManager");
            Assert.NotEqual(shown, Model.LastGetRedPacketTime);
            Assert.Contains("  WaitOpen", output);
            _game.Run("click RedPacketManager/WaitOpen/Close", "frames 60");
        }

        [Fact]
        public void EveryNumberGetsTheLabelCapturedForIt()
        {
            var point = Manager.GamePoint;
            var slots = Manager.NumberTexture2Ds.Take(point.NumberMax - point.NumberMin + 1).ToList();
            // Labels are captured for NumberMin+1 .. NumberMax+1 in turn (instance ids fall as
            // objects are made), each into the slot that number reads.
            Assert.All(slots, Assert.NotNull);
            Assert.Equal(slots.OrderByDescending(t => t.GetInstanceID()), slots);
            var dropped = Drop(300);
            foreach (var cube in new[] { dropped, Ready })
            {
                foreach (var face in cube.GetComponentsInChildren<MeshGeneration>())
                {
                    Assert.Same(slots[cube.number - point.NumberMin - 1], face.GetComponent<Renderer>().material.mainTexture);
                }
            }
        }

        [Fact]
        public void MergeKeepsTheLowerCubeOrThePlainOneAndNeverTheHeldDropCube()
        {
            var (a, b) = DropPair(new List<BrickCube>());
            a.transform.position += Vector3.up;
            var level = b.level;
            Contact(a, b);
            _game.Run("frames 40");
            Assert.True(a == null);
            Assert.Equal(level + 1, b.level);

            // The held drop cube does not merge, even with a cube of its level.
            var ready = Ready;
            ready.SetCube(Manager, b.level, b.number, Manager.GamePoint.NumberMin, false);
            Contact(ready, b);
            _game.Run("frames 40");
            Assert.True(ready != null && ready == Ready);

            // A rainbow cube takes the other's number and is the one removed.
            Manager.ChangColorfullCube();
            Drop(600);
            Contact(ready, b);
            _game.Run("frames 40");
            Assert.True(ready == null);
            Assert.Equal(level + 2, b.level);
        }

        [Fact]
        public void CubeLeavingThePlayVolumeIsRemovedFromTheBoard()
        {
            var a = Drop(300);
            a.name = "CubeA";
            _game.Run("contact BrickRoot/CubeA BrickRoot/BrickDestroy");
            Assert.True(a == null);
            Assert.Empty(Board);
        }
    }
}
