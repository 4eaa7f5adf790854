/*
 * Tests for the red-packet cash feature, run against a separate server process. StandInServer
 * starts that process on a port with its own state file and collects its console lines, and
 * Replies picks out the reply text per action. RedPacketHostTests drive a fresh game process with
 * command scripts and read its printed screen dumps. RedPacketGameTests work inside the shared
 * booted game: they snapshot money, items, SDK reports and the packet check timer, restore them on
 * Dispose, and reach private fields by reflection. CaptureServer takes the same port to record
 * request bodies for the signature check. Only one server can hold the port at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using com.bribevex;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Brick;
using com.bribevex.Context.UI;
using com.bribevex.SDK.RedPacket;
using Wintellect.PowerCollections;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The server stand-in (stubs/Server, copied next to the tests) started on the port of the shipped
    /// AppInfoConfig or the one given, with a fresh state file; its console lines ("action id=... -> reply")
    /// are kept. Seed 1 grants the first roll.
    /// </summary>
    sealed class StandInServer : IDisposable
    {
        /// <summary>
        /// Taken as the port in the shipped config that the game sends red-packet requests to.
        /// </summary>
        public const int Port = 8765;
        readonly Process _process;
        readonly StringBuilder _log = new StringBuilder();
        /// <summary>
        /// Each instance gets its own temp state file so runs never share server state. The file is
        /// deleted on Dispose.
        /// </summary>
        readonly string _stateFile = Path.Combine(Path.GetTempPath(), "brick-server-" + Guid.NewGuid().ToString("N") + ".json");

        public StandInServer(int startCents = 0, int port = Port, int seed = 1)
        {
            AssertPortFree(port);
            // The command-line order is port, seed, starting cents, then the state file path.
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Server.dll") + " " + port + " " + seed + " " + startCents + " " + _stateFile)
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            _process = Process.Start(start);
            // Output lines arrive on another thread, so they are appended under a lock, and Log
            // reads under the same lock.
            _process.OutputDataReceived += (s, e) =>
            {
                lock (_log)
                {
                    _log.AppendLine(e.Data);
                }
            };
            _process.BeginOutputReadLine();
            var clock = Stopwatch.StartNew();
            // Waits until the server prints "listening on", exits, or 20 seconds pass.
            while (!Log.Contains("listening on") && !_process.HasExited && clock.ElapsedMilliseconds < 20000)
            {
                Thread.Sleep(50);
            }
            if (!Log.Contains("listening on"))
            {
                // Fails with the server's stderr so the reason for the failed start is visible.
                Assert.Fail("server stand-in did not start: " + _process.StandardError.ReadToEnd());
            }
        }

        /// <summary>
        /// These tests need the shipped port for their own server (or for none).
        /// </summary>
        public static void AssertPortFree(int port = Port)
        {
            using (var client = new TcpClient())
            {
                try
                {
                    // If the connection succeeds, something is already listening and the test
                    // fails below. A SocketException means the port is free.
                    client.Connect("127.0.0.1", port);
                }
                catch (SocketException)
                {
                    return;
                }
            }
            Assert.Fail("port " + port + " is taken by another server; stop it before running the red-packet tests");
        }

        public string Log
        {
            get
            {
                lock (_log)
                {
                    return _log.ToString();
                }
            }
        }

        /// <summary>
        /// The replies to one action, in order.
        /// </summary>
        public List<string> Replies(string action)
        {
            // For a line "redPackRand id=abc -> {\"redPackExist\":true}" this yields the JSON
            // after "-> ". Trimming removes the carriage return that AppendLine may leave.
            return Log.Split('\n').Where(l => l.StartsWith(action + " id=")).Select(l => l.Substring(l.IndexOf("-> ") + 3).Trim()).ToList();
        }

        public void Dispose()
        {
            // Waits for the process to exit before the state file is deleted.
            _process.Kill();
            _process.WaitForExit();
            File.Delete(_stateFile);
        }
    }

    /// <summary>
    /// Jobs through the start command's host (own process, fresh player) against the server stand-in.
    /// </summary>
    public class RedPacketHostTests
    {
        /// <summary>
        /// The text of each "show" in the host output, in order.
        /// </summary>
        static string[] Shows(string output)
        {
            // The host output is split at each "> " prompt, and only the segments that begin with
            // a "show" command are kept.
            return output.Split("> ").Where(s => s.StartsWith("show")).ToArray();
        }

        [Fact]
        public void StartSendsInfoShowsTheBalanceAndStoresThePlayerId()
        {
            // Starting with 3210 cents, the balance shows as 32.1. The player id from the info
            // reply must also appear in the host's saved PlayerPrefs.json.
            using (var server = new StandInServer(3210))
            using (var host = new HostProcess())
            {
                var output = host.Run("wait 2", "show");
                var info = Assert.Single(server.Replies("redPackInfo"));
                var id = JsonDocument.Parse(info).RootElement.GetProperty("id").GetString();
                Assert.Contains("RedPacket init success, money:32.1", output);
                Assert.Contains("BrickMainUIView(Clone)/Money/Value: text \"32.1元\"", output);
                Assert.Contains("\"" + id + "\"", File.ReadAllText(Path.Combine(host.DataPath, "PlayerPrefs.json")));
            }
        }

        [Fact]
        public void RollArmsARedPacketCubeAndShowsTheMainButtonPacket()
        {
            using (var server = new StandInServer())
            using (var host = new HostProcess())
            {
                // Touch, move and release at one point make a tap, which triggers a roll. With
                // seed 1 the roll grants a packet, so the second dump shows the packet icon and
                // the first does not.
                var shows = Shows(host.Run("wait 2", "show", "touch 540 1200", "move 540 1200", "release", "wait 1", "show"));
                Assert.Contains("{\"redPackExist\":true}", server.Replies("redPackRand"));
                Assert.Contains("RedPacketButtonElementView/Icon: image", shows[0]);
                Assert.DoesNotContain("redpacket", shows[0]);
                Assert.Contains("redpacket", shows[1]);
            }
        }

        [Fact]
        public void CashOutBelowTheLimitShowsTheLimitAndNoRecordScreen()
        {
            // 2999 cents is 29.99, just under the 30.00 limit. The tip is shown instead of the
            // fill-in form, and the records screen shows its empty text.
            using (var server = new StandInServer(2999))
            using (var host = new HostProcess())
            {
                var output = host.Run("wait 2", "click Money/Bg", "wait 0.3", "click Panel/Withdraw", "wait 0.6", "click Panel/Records", "wait 1", "show");
                Assert.Contains("CashTips/Panel/Tip: text \"红包金额达到30.00元方可提现\"", output);
                Assert.DoesNotContain("FillInfo/Name", output);
                Assert.Contains("RedPacketTiXianJiLuUIView(Clone)/Panel/Content: text \"暂无提现记录\"", output);
            }
        }

        [Fact]
        public void CashOutFormChecksEachFieldThenSendsOneDrawAndShowsItsRecord()
        {
            using (var server = new StandInServer(3210))
            using (var host = new HostProcess())
            {
                // Each submit is missing the next field, so the prompts come one at a time. A
                // 10-digit phone number is rejected and the 11-digit one is accepted.
                var shows = Shows(host.Run("wait 2", "click Money/Bg", "wait 0.3", "click Panel/Withdraw", "wait 0.6",
                    "click FillInfo/Submit", "show",
                    "type FillInfo/Name 张三", "click FillInfo/Submit", "show",
                    "type FillInfo/Account a@b.c", "click FillInfo/Submit", "show",
                    "type FillInfo/Phone 1380000000", "click FillInfo/Submit", "show",
                    // Double click: one withdrawal only.
                    "type FillInfo/Phone 13800000000", "click FillInfo/Submit", "click FillInfo/Submit", "wait 1", "show",
                    "click SubInfo/Close", "wait 0.5", "click Panel/Records", "wait 1", "show"));
                string[] prompts = { "请输入姓名", "请输入支付宝账号", "请输入手机号", "请输入正确的手机号" };
                // Each dump must hold its own prompt and not the next one. For the last dump the
                // "x" stands in as a text that never matches.
                for (var i = 0; i < prompts.Length; i++)
                {
                    Assert.Contains("Prompt/Text: text \"" + prompts[i] + "\"", shows[i]);
                    Assert.DoesNotContain("\"" + (i + 1 < prompts.Length ? prompts[i + 1] : "x") + "\"", shows[i]);
                }
                // Despite the double click, the server saw exactly one draw.
                var draw = Assert.Single(server.Replies("redPackDraw"));
                Assert.Contains("\"success\":true", draw);
                // The dump after the draw shows the bound account and a balance of 0.
                Assert.Contains("SubInfo/Account: text \"a@b.c（已绑定）\"", shows[4]);
                Assert.Contains("Money/Value: text \"0元\"", shows[4]);
                // 32.1 yuan goes out as 3210 cents (not 3209) and comes back as 32.1.
                Assert.Contains("\"amount\":3210", server.Replies("redPackDrawRecord").Last());
                Assert.Contains("CashRecord/Amount: text \"金额:32.1元\"", shows[5]);
            }
        }

        [Fact]
        public void ServerDownShowsTheNetworkPrompt()
        {
            // With no server on the port, startup must show the network failure prompt.
            StandInServer.AssertPortFree();
            using (var host = new HostProcess())
            {
                Assert.Contains("Prompt/Text: text \"网络连接失败!\"", host.Run("wait 2", "show"));
            }
        }

        [Fact]
        public void PhoneLotteryDrawsOnceADay()
        {
            using (var host = new HostProcess())
            {
                // The phone lottery needs no server. 1500 frames let the spin finish, and the tree
                // dump lists each item's children.
                var output = host.Run("frames 120", "click Panel/NoScale/Phone", "frames 30", "click Panel/Draw", "frames 1500",
                    "tree ChipMainUIView(Clone)/Panel/Lottery", "show", "click Panel/Draw", "show");
                // Finds the single ItemN whose tree shows a Select child after Name, which is the
                // highlighted item. Its name must then match the result text.
                var selected = Regex.Matches(output, @"(Item\d): *\n +Name: Text\n +Select:").Select(m => m.Groups[1].Value).Single();
                var name = Regex.Match(output, "Lottery/" + selected + "/Name: text \"([^\"]*)\"").Groups[1].Value;
                Assert.Contains("ChipMainUIView(Clone)/Panel/Result/Text: text \"获得" + name + "\"", output);
                Assert.Contains("Draw/Times: text \"0\"", output);
                Assert.Contains("Prompt/Text: text \"今日抽奖次数已用完\"", output);
                // Same day after a restart: still no draw left.
                var again = host.Run("frames 120", "click Panel/NoScale/Phone", "frames 30", "show");
                Assert.Contains("Draw/Times: text \"0\"", again);
            }
        }
    }

    /// <summary>
    /// Jobs that need a rewarded video (the ad stand-in has one ready; a no-video test turns it off)
    /// and the rules, in the shared booted game.
    /// </summary>
    [Collection("game")]
    public class RedPacketGameTests : IDisposable
    {
        /// <summary>
        /// LastCashADTime holds the time of the last roll, which is used for the cooldown.
        /// _groupDictionary holds the scheduled task groups, which CheckTimerRuns inspects.
        /// </summary>
        static readonly FieldInfo LastCashADTime = typeof(RedPacketManager).GetField("LastCashADTime", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly FieldInfo TaskGroups = typeof(TaskQueueManager).GetField("_groupDictionary", BindingFlags.Instance | BindingFlags.NonPublic);
        readonly BootedGame _game;
        readonly bool _hadRedCash;
        readonly int _reportCount;
        readonly float _money;
        readonly int[] _items;

        public RedPacketGameTests(BootedGame game)
        {
            _game = game;
            // Snapshots taken before any test changes state, and restored in Dispose.
            _hadRedCash = Rpm.isHaveRedCash;
            _money = Rpm.playerMoney;
            _items = Items();
            _reportCount = AllSDKManager.Reports.Count;
            // Stops the game's own check loop so it cannot roll during a test. Dispose restarts
            // it.
            Singleton<BrickModel>.Instance.StopCheckRedPackage();
        }

        public void Dispose()
        {
            IdiomSDKManager.VideoReady = true;
            // Removes only the reports added since the constructor ran.
            AllSDKManager.Reports.RemoveRange(_reportCount, AllSDKManager.Reports.Count - _reportCount);
            Rpm.isHaveRedCash = _hadRedCash;
            Rpm.SetPlayerMoney(_money);
            // Ids 1, 3 and 4 line up with Gold, ColorBall and Boom as Items returns them. AddItem
            // with the difference, negative if needed, restores each count.
            int[] ids = { 1, 3, 4 };
            for (var i = 0; i < ids.Length; i++)
            {
                Singleton<BrickModel>.Instance.AddItem(ids[i], _items[i] - Items()[i]);
            }
            Singleton<BrickModel>.Instance.RestartCheckRedPackageTime();
        }

        /// <summary>
        /// Gold, colour balls and bombs.
        /// </summary>
        static int[] Items()
        {
            var model = Singleton<BrickModel>.Instance;
            return new[] { model.Gold, model.ColorBall, model.Boom };
        }

        static RedPacketManager Rpm
        {
            get { return RedPacketManager.Instance; }
        }

        /// <summary>
        /// Whether BrickModel's red-packet check loop is scheduled.
        /// </summary>
        static bool CheckTimerRuns
        {
            // The loop counts as scheduled while the task group key "BrickCheckRedPackage" is
            // present.
            get { return ((MultiDictionary<string, ulong>)TaskGroups.GetValue(ManagerMediator.TaskQueueManager)).ContainsKey("BrickCheckRedPackage"); }
        }

        /// <summary>
        /// Runs real-time frames until the condition holds (network replies arrive meanwhile).
        /// </summary>
        void WaitFor(Func<bool> condition, string what)
        {
            var clock = Stopwatch.StartNew();
            // Each round runs 0.1 seconds of game time so network replies are handled. After 8
            // seconds the condition is asserted one last time.
            while (!condition() && clock.ElapsedMilliseconds < 8000)
            {
                _game.Run("wait 0.1");
            }
            Assert.True(condition(), what);
        }

        /// <summary>
        /// The roll as the red-packet timer makes it, with the last roll moved back by the seconds given.
        /// </summary>
        void Roll(double secondsSinceLast = 1000)
        {
            // Clears any held packet and moves the last roll time back, so the cooldown check sees
            // the chosen gap.
            Rpm.isHaveRedCash = false;
            LastCashADTime.SetValue(Rpm, DateTime.Now.AddSeconds(-secondsSinceLast));
            Rpm.CheckRedPacket();
        }

        /// <summary>
        /// A roll that the server stand-in (seed 1) answers with a packet.
        /// </summary>
        void RollAPacket()
        {
            // Relies on the first roll granting a packet, as the seed-1 server does.
            Roll();
            WaitFor(() => Rpm.isHaveRedCash, "no packet rolled");
        }

        void AssertCredited(StandInServer server)
        {
            // Exactly one gain reply is expected, with amounts in cents. For example, a total of
            // 3210 must appear as 32.1 in money and in the main screen's text, and the gain amount
            // must appear in the open popup.
            var gain = JsonDocument.Parse(Assert.Single(server.Replies("redPackGain"))).RootElement;
            int amount = gain.GetProperty("amount").GetInt32();
            int total = gain.GetProperty("redPackTotal").GetInt32();
            Assert.True(amount > 0);
            Assert.Equal(total / 100f, Rpm.playerMoney);
            Assert.Equal(amount / 100f + "元", _game.TextOf("HaveOpen/Money"));
            Assert.Equal(ManagerMediator.TextDict.GetString(TextDictType.Yuan, total / 100f), _game.TextOf("BrickMainUIView(Clone)/Money/Value"));
            // Closes the popup so the next test starts without it.
            _game.Run("click HaveOpen/Close", "frames 30");
        }

        [Fact]
        public void OpenButtonAfterAVideoCreditsTheReplyOnce()
        {
            using (var server = new StandInServer())
            {
                RollAPacket();
                // The second click is held back until the reply.
                _game.Run("click RedPacketButtonElementView", "click WaitOpen/Open", "click WaitOpen/Open");
                // The packet is consumed and the open popup is shown.
                WaitFor(() => !Rpm.isHaveRedCash && _game.Find("HaveOpen") != null, "no packet opened");
                AssertCredited(server);
            }
        }

        [Fact]
        public void OpenButtonWithoutVideoCreditsNothing()
        {
            using (var server = new StandInServer())
            {
                RollAPacket();
                // With no video ready, a prompt is shown, no gain request is sent, and the packet
                // stays held.
                IdiomSDKManager.VideoReady = false;
                var output = _game.Run("click RedPacketButtonElementView", "click WaitOpen/Open", "wait 1", "show");
                Assert.Contains("Prompt/Text: text \"视频加载中，请稍后再试\"", output);
                Assert.Empty(server.Replies("redPackGain"));
                Assert.True(Rpm.isHaveRedCash);
                _game.Run("click WaitOpen/Close", "frames 30");
            }
        }

        [Fact]
        public void GetADOpensTheHeldPacketAndGetCashTheBalanceAndItsCashOut()
        {
            using (var server = new StandInServer())
            {
                RollAPacket();
                // GetAD opens the waiting popup for the held packet.
                _game.Run("click RedPacketManager/GetAD", "frames 30");
                Assert.NotNull(_game.Find("WaitOpen/Open"));
                _game.Run("click WaitOpen/Open");
                WaitFor(() => !Rpm.isHaveRedCash && _game.Find("HaveOpen") != null, "no packet opened");
                // GetCash shows the balance popup, and its HaveOpen/GetCash button opens the
                // cash-out screen.
                _game.Run("click HaveOpen/Close", "frames 30", "click RedPacketManager/GetCash", "frames 30");
                Assert.Equal("余额：" + Rpm.playerMoney + "元", _game.TextOf("HaveOpen/Total"));
                _game.Run("click HaveOpen/GetCash", "frames 30");
                Assert.True(Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.RedPacketTiXian));
                _game.Run("click RedPacketTiXianUIView(Clone)/Panel/Close", "frames 30");
                // Closing the balance popup restarts the check that GetCash stopped.
                _game.Run("click RedPacketManager/GetCash", "frames 30");
                // GetCash stops the check timer.
                Assert.False(CheckTimerRuns);
                _game.Run("click HaveOpen/Close", "frames 30");
                Assert.True(CheckTimerRuns);
            }
        }

        [Fact]
        public void MessageWithoutAPlayerIdAsksForTheInfoFirst()
        {
            using (var server = new StandInServer())
            {
                // As after an info reply without an id.
                RedPacketManager.playerId = null;
                Rpm.RequestCashRecord();
                WaitFor(() => RedPacketManager.playerId != null && server.Replies("redPackDrawRecord").Count > 0, "info and record not answered");
                Assert.NotEmpty(server.Replies("redPackInfo"));
            }
        }

        [Fact]
        public void LevelUpRedPacketGiftCreditsTheReply()
        {
            using (var server = new StandInServer())
            {
                RollAPacket();
                // The level-up screen is opened by signal, and its Gift3 is the red-packet gift.
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.BrickLevelUp });
                _game.Run("frames 30", "click BrickLevelUpUIView(Clone)/Panel/GiftInfo/Gift3");
                WaitFor(() => !Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.BrickLevelUp) && _game.Find("HaveOpen") != null, "gift not opened");
                AssertCredited(server);
            }
        }

        [Fact]
        public void TurntableSpinLandsOnTheChosenSlotAndGrantsIt()
        {
            // No packet is held and no server runs, so only item slots are checked here.
            Rpm.isHaveRedCash = false;
            _game.Run("click Panel/NoScale/Turn", "frames 30");
            int[] before = Items();
            _game.Run("click TurntableUIView(Clone)/Panel/Spin");
            var wheel = _game.Find("TurntableUIView(Clone)/Panel/Wheel").transform;
            var control = wheel.GetComponent<ZhuanPanControl>();
            // The slot the spin has chosen, read from a private field.
            int chosen = (int)typeof(ZhuanPanControl).GetField("_index", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
            // Another StartTurn while it spins changes nothing of this spin.
            control.StartTurn(3, (chosen + 1) % 8, 8);
            // Three turns and the chosen slot, one segment a step with the eased angle, not a step a frame (#2).
            int steps = 0;
            for (var frame = 0; frame < 300; frame++)
            {
                float last = wheel.eulerAngles.z;
                _game.Run("frames 1");
                steps += wheel.eulerAngles.z != last ? 1 : 0;
            }
            Assert.InRange(steps, 24, 24 + chosen + 1);
            float angle = wheel.eulerAngles.z;
            // The wheel turns −45 degrees per slot. For example, a z angle of 225 gives round(−5)
            // = −5, then −5 % 8 = −5, then (−5 + 8) % 8 = 3.
            int index = ((int)Math.Round(-angle / 45f) % 8 + 8) % 8;
            Assert.Equal(chosen, index);
            string slot = _game.TextOf("TurntableUIView(Clone)/Panel/Slots/Slot" + index);
            Assert.Equal("获得" + slot, _game.TextOf("TurntableUIView(Clone)/Panel/Result/Text"));
            int[] after = Items();
            // The slot text prefix picks gold (0), colour ball (1), or otherwise bomb (2). The
            // count is the number after "x".
            int item = slot.StartsWith("金币") ? 0 : slot.StartsWith("彩球") ? 1 : 2;
            Assert.Equal(before[item] + int.Parse(slot.Split('x')[1]), after[item]);
            _game.Run("click TurntableUIView(Clone)/Panel/Close", "frames 30");
            Assert.False(Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.BrickTurntable));
        }

        [Fact]
        public void TurntableRedPacketSlotCreditsTheReply()
        {
            using (var server = new StandInServer())
            {
                var model = Singleton<BrickModel>.Instance;
                RollAPacket();
                _game.Run("click Panel/NoScale/Turn", "frames 30");
                // The slot is drawn at random; two of eight are red packets.
                for (var i = 0; i < 40 && !model.IsTurnGetRed; i++)
                {
                    _game.Run("click TurntableUIView(Clone)/Panel/Spin", "frames 200");
                }
                // The flag clears once the gain reply has been handled.
                WaitFor(() => !model.IsTurnGetRed, "no red-packet slot answered");
                var gain = JsonDocument.Parse(Assert.Single(server.Replies("redPackGain"))).RootElement;
                Assert.Equal("获得红包" + gain.GetProperty("amount").GetInt32() / 100f + "元", _game.TextOf("TurntableUIView(Clone)/Panel/Result/Text"));
                Assert.Equal(gain.GetProperty("redPackTotal").GetInt32() / 100f, Rpm.playerMoney);
                _game.Run("click TurntableUIView(Clone)/Panel/Close", "frames 30");
            }
        }

        static string Md5(string text)
        {
            // Lowercase hex MD5 of the UTF-8 bytes, to match the sign field.
            return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }

        [Fact]
        public void RequestsAreSignedWithTheFieldsInOrderAndTheKey()
        {
            using (var capture = new CaptureServer())
            {
                // Both replies say nothing exists, so no packet or record screen follows.
                capture.Replies["redPackRand"] = "{\"redPackExist\":false}";
                capture.Replies["redPackDrawRecord"] = "{\"recordExist\":false}";
                Roll();
                Rpm.RequestCashRecord();
                WaitFor(() => capture.Bodies("redPackRand").Count == 1 && capture.Bodies("redPackDrawRecord").Count == 1, "requests not sent");
                var rand = JsonDocument.Parse(capture.Bodies("redPackRand")[0]).RootElement;
                // Field order in the request body: id, gamePackage, timestamp, sign,
                // redPackStrategy.
                Assert.Equal(new[] { "id", "gamePackage", "timestamp", "sign", "redPackStrategy" }, rand.EnumerateObject().Select(p => p.Name));
                // The sign is the MD5 of the other fields' values joined in alphabetical order of
                // their names, followed by the key string. The timestamp is taken as raw JSON
                // text, so a number appears without quotes.
                Assert.Equal(Md5(rand.GetProperty("gamePackage").GetString() + rand.GetProperty("id").GetString() + rand.GetProperty("redPackStrategy").GetString()
                    + rand.GetProperty("timestamp").GetRawText() + "YOUR_SIGN_KEY"), rand.GetProperty("sign").GetString());
                var record = JsonDocument.Parse(capture.Bodies("redPackDrawRecord")[0]).RootElement;
                Assert.Equal(Md5(record.GetProperty("gamePackage").GetString() + record.GetProperty("id").GetString()
                    + record.GetProperty("timestamp").GetRawText() + "YOUR_SIGN_KEY"), record.GetProperty("sign").GetString());
                // The player id ends with "-" followed by the game package.
                Assert.EndsWith("-" + record.GetProperty("gamePackage").GetString(), record.GetProperty("id").GetString());
            }
        }

        [Fact]
        public void RollWaitsThirtySecondsAfterNoPacketAndFiftyAfterOne()
        {
            // Seed 2: the first roll answers no packet, the second grants one.
            using (var server = new StandInServer(seed: 2))
            {
                Roll();
                WaitFor(() => server.Replies("redPackRand").Count == 1, "first roll not answered");
                Assert.Equal("{\"redPackExist\":false}", server.Replies("redPackRand")[0]);
                // Half a second gives any wrongly sent request time to show up in the server log.
                _game.Run("wait 0.5");
                // 29 seconds after a roll with no packet is inside the 30-second wait, so no
                // request is sent. 31 seconds is past it.
                Roll(29);
                _game.Run("wait 0.5");
                Assert.Single(server.Replies("redPackRand"));
                Roll(31);
                WaitFor(() => Rpm.isHaveRedCash, "second roll not answered");
                // After a granted packet the wait is 50 seconds: 49 sends nothing and 51 sends the
                // third request.
                Roll(49);
                _game.Run("wait 0.5");
                Assert.Equal(2, server.Replies("redPackRand").Count);
                Roll(51);
                WaitFor(() => server.Replies("redPackRand").Count == 3, "third roll not sent");
            }
        }
    }

    /// <summary>
    /// Listens on the shipped port instead of the server stand-in: keeps each request body and
    /// answers with the JSON set for its action.
    /// </summary>
    sealed class CaptureServer : IDisposable
    {
        /// <summary>
        /// Set by the test before it triggers requests. Serve reads it under the _bodies lock.
        /// </summary>
        public readonly Dictionary<string, string> Replies = new Dictionary<string, string>();
        readonly List<KeyValuePair<string, string>> _bodies = new List<KeyValuePair<string, string>>();
        readonly HttpListener _listener = new HttpListener();

        public CaptureServer()
        {
            StandInServer.AssertPortFree();
            _listener.Prefixes.Add("http://127.0.0.1:" + StandInServer.Port + "/");
            _listener.Start();
            // A background thread so the listener cannot keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext throws once the listener is stopped, which ends the loop through
                    // the catch below.
                    var context = _listener.GetContext();
                    // A request without an action query is filed under the empty text.
                    var action = context.Request.QueryString["action"] ?? "";
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream))
                    {
                        body = reader.ReadToEnd();
                    }
                    string reply;
                    lock (_bodies)
                    {
                        _bodies.Add(new KeyValuePair<string, string>(action, body));
                        // An action with no reply set is answered with "{}".
                        reply = Replies.TryGetValue(action, out var r) ? r : "{}";
                    }
                    var bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // Stopped.
            }
        }

        public List<string> Bodies(string action)
        {
            lock (_bodies)
            {
                // Returns a copy made under the lock, so the caller can read it while requests
                // keep arriving.
                return _bodies.Where(b => b.Key == action).Select(b => b.Value).ToList();
            }
        }

        public void Dispose()
        {
            // Stopping the listener makes the blocked GetContext throw, and the serving thread
            // ends.
            _listener.Stop();
            _listener.Close();
        }
    }
}
