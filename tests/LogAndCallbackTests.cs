/*
 * Tests for the player records, log files and their upload, SDK callback messages and local
 * notifications, all run against one booted game that xUnit shares across the "game" collection. A
 * second class drives scene scripts on a private player loop of their own. The game is reached
 * through singletons and through `_game.Run` command strings such as "send OBJECT METHOD ARG",
 * which deliver a message to a named object. Every test puts the global state it changes back in a
 * finally block, because later tests in the collection see the same game. WaitFrames, FreePort and
 * Unzip support the upload test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using com.bribevex;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Login;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.iOS;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Records, log files and their upload, native SDK messages and notifications, on the booted game.
    /// </summary>
    [Collection("game")]
    public class LogAndCallbackTests
    {
        /// <summary>
        /// The one booted game for the whole collection, so anything a test leaves behind is seen
        /// by the next test.
        /// </summary>
        readonly BootedGame _game;

        public LogAndCallbackTests(BootedGame game)
        {
            _game = game;
        }

        /// <summary>
        /// The logger writes its files here, and the tests read them back by name.
        /// </summary>
        static string LogFolder => Path.Combine(Application.persistentDataPath, "log");

        static string ReadLog(string name)
        {
            var path = Path.Combine(LogFolder, name);
            // A missing file reads as empty text, so Contains checks fail cleanly instead of
            // throwing and DoesNotContain checks pass.
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        [Fact]
        public void AccountAndRoleRecordsAreSavedPerKey()
        {
            // Used both for the existence check on role keys and for deleting the per-key prefs
            // this test creates.
            var prefs = Singleton<PlayerPrefsSystem>.Instance;
            try
            {
                // A fresh record whose Account was never read, as the SDK login path has it.
                var record = new GameRecord();
                // The second call on the same account adds channel "ch1", which LoadAccount later
                // reads back from the saved record.
                record.SaveAccoundInfo("r6-alice", "pa");
                record.SaveAccoundInfo("r6-alice", "pa", "ch1", null);
                // An empty account is ignored.
                record.SaveAccoundInfo("", "ignored");
                // LastAccount is still "r6-alice" because the call with an empty account name
                // changed nothing.
                Assert.Equal("r6-alice", record.System.LastAccount);
                // This keeps the object for alice's record so the test can show that switching
                // accounts swaps in a new object and leaves alice's data alone.
                var alice = record.Account;
                // Switching to another account loads that account's record.
                record.SaveAccoundInfo("r6-bob", "pb", "ch2", null);
                Assert.Equal("pa", alice.LastPassword);
                Assert.NotSame(alice, record.Account);

                // A new GameRecord reads only from prefs, so these checks prove that the last
                // account and bob's password were saved, not just held in memory.
                var again = new GameRecord();
                Assert.Equal("r6-bob", again.System.LastAccount);
                Assert.Equal("pb", again.Account.LastPassword);
                again.LoadAccount("r6-alice");
                Assert.Equal("ch1", again.Account.LastChannel);

                // Without a role id nothing is saved; with one the role is kept under its id.
                again.Role.Gold = 77;
                // No role id is set yet, and the HasPref check confirms that nothing was written
                // under the key "-1".
                again.SaveRole();
                Assert.False(prefs.HasPref("-1"));
                again.RoleId = 9001;
                again.Role.Gold = 77;
                again.SaveRole();
                // A fresh record with the same role id loads gold 77, which proves that the role
                // round-trips through prefs under the key "9001".
                Assert.Equal(77, new GameRecord { RoleId = 9001 }.Role.Gold);

                // A saved last server that the server list no longer has gives the default server.
                Assert.Equal(1, JsonUtility.FromJson<SystemSetting>("{\"_lastServerId\":99,\"ServerIds\":[99]}").LastServerId);
            }
            finally
            {
                // Removes the three keys this test wrote, then saves the booted game's own system
                // setting over the one the test records left with last account "r6-bob".
                prefs.DeletePref("r6-alice");
                prefs.DeletePref("r6-bob");
                prefs.DeletePref("9001");
                ManagerMediator.GameRecord.SaveSystem();
            }
        }

        [Fact]
        public void LogFilesRotateAtTheSizeLimit()
        {
            // Makes sure the folder exists so the next line can write the file.
            Directory.CreateDirectory(LogFolder);
            var error = Path.Combine(LogFolder, "Error.log");
            // Fills Error.log with 1,048,577 characters, which this test treats as past the size
            // limit, so the next error write triggers rotation.
            File.WriteAllText(error, new string('x', 1024 * 1024) + "\n");
            LogManager.LogError("r6 rotation marker");
            // Exactly one Error_*.log file must hold the marker, and Error.log must not exist
            // afterwards. So the marker is appended first and the whole file is then moved aside,
            // and no new Error.log is started until the next write.
            var rotated = Directory.GetFiles(LogFolder, "Error_*.log").Single(f => File.ReadAllText(f).Contains("r6 rotation marker"));
            File.Delete(rotated);
            Assert.False(File.Exists(error));
            // Under the limit the file stays where it is.
            LogManager.LogError("r6 small line");
            // A short write on a missing file creates a new Error.log and leaves it in place.
            Assert.Contains("r6 small line", ReadLog("Error.log"));
        }

        [Fact]
        public void DataLogWritesOneLinePerDefinedEvent()
        {
            // Login_2 has the value 2 and is written as "|2|Login_2|". The value 99 is undefined,
            // so it writes no data line and logs an error instead.
            LogManager.LogDataInfo(LogManager.DaDianDefine.Login_2);
            LogManager.LogDataInfo((LogManager.DaDianDefine)99);
            var log = ReadLog("Log.log");
            Assert.Contains("|2|Login_2|", log);
            Assert.DoesNotContain("|99|", log);
            Assert.Contains("not found DaDianDefineName", ReadLog("Error.log"));
        }

        [Fact]
        public void StopwatchesWorkAgainAfterStopAll()
        {
            var log = Singleton<LogManager>.Instance;
            // Switched on for this test and switched off again in finally.
            log.IsPrintUIStopWatch = true;
            try
            {
                // A watch that was never started reports -1.
                Assert.Equal(-1, log.PrintWatch(LogManager.StopWatchType.AssetBuildPipeLine, "none"));
                log.StartWatch(LogManager.StopWatchType.UI);
                Thread.Sleep(30);
                // After a 30 ms sleep, the range 25 to 5000 allows for timer granularity and slow
                // machines.
                Assert.InRange(log.PrintWatch(LogManager.StopWatchType.UI, "r6"), 25, 5000);
                log.StopAllWatch();
                // After StopAllWatch, a watch reports 0 rather than -1. It still exists but is
                // reset, and it can be started again.
                Assert.Equal(0, log.PrintWatch(LogManager.StopWatchType.Monitoring, "r6"));
                log.StartWatch(LogManager.StopWatchType.Monitoring);
                Thread.Sleep(30);
                Assert.InRange(log.PrintWatch(LogManager.StopWatchType.Monitoring, "r6"), 25, 5000);
            }
            finally
            {
                log.StopAllWatch();
                log.IsPrintUIStopWatch = false;
            }
        }

        [Fact]
        public void UploadKeepsTheArchiveWhileTheServerIsDownAndSendsItLater()
        {
            var client = ManagerMediator.ConfigManager.ClientConfig;
            // The URL is saved so that finally can restore it.
            var original = client.UploadServerBaseURL;
            var port = FreePort();
            // Points the upload at a free port where nothing listens yet, so the first upload
            // fails.
            client.UploadServerBaseURL = "http://127.0.0.1:" + port + "/";
            try
            {
                LogManager.LogError("r6 upload marker");
                Singleton<CommonManager>.Instance.HttpManager.UploadLogFiles();
                // Advances frames until the upload-failure line appears in Error.log.
                WaitFrames(() => ReadLog("Error.log").Contains("日志上传失败"));
                // After the failure, the zip archive is kept on disk to be sent later.
                Assert.NotEmpty(Singleton<LogManager>.Instance.GetLogZipFiles());

                // A server is now started on the port that failed before.
                using (var server = new StandInServer(0, port))
                {
                    // Archives are named by the second; the next one must not take the kept one's name.
                    Thread.Sleep(1100);
                    Singleton<CommonManager>.Instance.HttpManager.UploadLogFiles();
                    // The server prints "log upload N bytes -> FILE" for each upload it stores.
                    WaitFrames(() => server.Log.Split('\n').Where(l => l.StartsWith("log upload ")).Any(l => Unzip(l.Substring(l.IndexOf("-> ") + 3).Trim()).Contains("r6 upload marker")));
                    // After a successful upload the archives are removed, and GetLogZipFiles then
                    // returns null.
                    WaitFrames(() => Singleton<LogManager>.Instance.GetLogZipFiles() == null);
                }
            }
            finally
            {
                client.UploadServerBaseURL = original;
            }
        }

        [Fact]
        public void AndroidSdkMessagesInitLoginAndLogout()
        {
            var relogins = 0;
            // Counts ReloginSignal dispatches. The listener is removed in finally so it does not
            // outlive the test.
            Action onRelogin = () => relogins++;
            var login = Singleton<LoginModel>.Instance;
            Singleton<LoginSignalManager>.Instance.CommandSignalManager.ReloginSignal.AddListener(onRelogin);
            try
            {
                // Init with platform "yyb" sets the platform id to YYB.
                _game.Run("send AllSDKCallBack OnSDKCallBack {\"action\":\"initsdk\",\"result\":true,\"platform\":\"yyb\"}");
                Assert.Equal(Platform.YYB, AllSDKManager.PlatformId);
                // A successful login stores the user id and replaces the platform with the one
                // named in the login message.
                _game.Run("send AllSDKCallBack OnSDKCallBack {\"action\":\"login\",\"result\":true,\"userId\":\"u7\",\"platform\":\"mi\"}");
                Assert.Equal("u7", login.AccountId);
                Assert.Equal(Platform.MI, AllSDKManager.PlatformId);
                Assert.True(AllSDKManager.haveLogin);
                // A failed login is only stored as the last SDK data.
                _game.Run("send AllSDKCallBack OnSDKCallBack {\"action\":\"login\",\"result\":false,\"userId\":\"u8\"}");
                Assert.Equal("u7", login.AccountId);
                Assert.Equal("u8", login.SDKData.userId);
                // A logout dispatches ReloginSignal exactly once.
                _game.Run("send AllSDKCallBack OnSDKCallBack {\"action\":\"logout\",\"result\":true}");
                Assert.Equal(1, relogins);
            }
            finally
            {
                Singleton<LoginSignalManager>.Instance.CommandSignalManager.ReloginSignal.RemoveListener(onRelogin);
                // These fields are static, so they are reset by hand.
                AllSDKManager.PlatformId = Platform.NONE;
                AllSDKManager.haveLogin = false;
                login.AccountId = null;
            }
        }

        [Fact]
        public void AndroidSdkRewardAndRotateMessages()
        {
            try
            {
                // Two reward messages. Only the one with a positive gold amount adds a report, so
                // gold 0 adds nothing.
                _game.Run("send AllSDKCallBack OnSDKCallBack {\"action\":\"tuiaReward\",\"result\":true,\"gold\":30}",
                    "send AllSDKCallBack OnSDKCallBack {\"action\":\"tuiaReward\",\"result\":true,\"gold\":0}");
                Assert.Equal(new[] { "RewardHudongReport reward 30" }, AllSDKManager.Reports);
                // Without a "rotate" field the screen turns to LandscapeLeft; with "rotate":"1" it
                // returns to Portrait.
                _game.Run("send AllSDKCallBack OnSDKCallBack {\"action\":\"rotate\",\"result\":true}");
                Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
                _game.Run("send AllSDKCallBack OnSDKCallBack {\"action\":\"rotate\",\"result\":true,\"rotate\":\"1\"}");
                Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
            }
            finally
            {
                AllSDKManager.Reports.Clear();
                Screen.orientation = ScreenOrientation.Portrait;
            }
        }

        [Fact]
        public void IosSdkMessagesLoginPauseAndResume()
        {
            try
            {
                // On iOS, platform "quick" maps to IOSQUICK. The login message's platform "other"
                // then gives IOSAPPSTORE.
                _game.Run("send IOSCallBack OnSDKCallBack {\"action\":\"init\",\"result\":true,\"platform\":\"quick\"}");
                Assert.Equal(IOSPlatform.IOSQUICK, AllIOSSDKManager.PlatformId);
                _game.Run("send IOSCallBack OnSDKCallBack {\"action\":\"login\",\"result\":true,\"userId\":\"i9\",\"platform\":\"other\"}");
                Assert.Equal("i9", Singleton<LoginModel>.Instance.AccountId);
                Assert.Equal(IOSPlatform.IOSAPPSTORE, AllIOSSDKManager.PlatformId);
                Assert.True(AllIOSSDKManager.haveLogin);

                // Pause sets timeScale to 0 and resume sets it back to 1.
                _game.Run("send IOSCallBack onPauseGame");
                Assert.Equal(0f, Time.timeScale);
                _game.Run("send IOSCallBack onResumeGame");
                Assert.Equal(1f, Time.timeScale);
            }
            finally
            {
                AllIOSSDKManager.PlatformId = default(IOSPlatform);
                AllIOSSDKManager.haveLogin = false;
                Singleton<LoginModel>.Instance.AccountId = null;
                Time.timeScale = 1f;
            }
        }

        [Fact]
        public void NotificationsAreScheduledOnceAndNotForTheVersionUnderReview()
        {
            var version = Application.version;
            try
            {
                // Init enables alert, badge and sound notification types.
                IOSNotificationManager.Init();
                Assert.Equal(NotificationType.Alert | NotificationType.Badge | NotificationType.Sound, NotificationServices.enabledNotificationTypes);
                // Called twice, yet only five notifications result, so each reset cancels the
                // earlier ones before it schedules again.
                IOSNotificationManager.ResetNotification();
                IOSNotificationManager.ResetNotification();
                var scheduled = NotificationServices.scheduledLocalNotifications;
                // Rounded day offsets from now are 1, 2, 3, 4 and 6, badges run from 1 to 5, and
                // the second notification carries IOSNotice3.
                Assert.Equal(new[] { 1, 2, 3, 4, 6 }, scheduled.Select(n => (int)Math.Round((n.fireDate - DateTime.Now).TotalDays)));
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, scheduled.Select(n => n.applicationIconBadgeNumber));
                Assert.Equal(IOSNotificationManager.IOSNotice3, scheduled[1].alertBody);
                // A time already past is not scheduled.
                IOSNotificationManager.NotificationMessage("past", DateTime.Now.AddMinutes(-1), false, 1);
                // Setting the app version to the next version marks this build as the one under
                // review.
                Application.version = ConfigManager.AppInfoConfig.GetAppNextVersion();
                IOSNotificationManager.NotificationMessage("review", DateTime.Now.AddDays(1), true, 1);
                IOSNotificationManager.ResetNotification();
                // After the reset there are still only the five regular notifications. Neither the
                // past message nor the review message added one.
                Assert.Equal(5, NotificationServices.scheduledLocalNotifications.Length);
            }
            finally
            {
                Application.version = version;
                NotificationServices.CancelAllLocalNotifications();
            }
        }

        /// <summary>
        /// Polls the condition, advancing the game one frame and sleeping 10 ms each round so that
        /// background network work can finish. The test fails after 20 seconds.
        /// </summary>
        void WaitFrames(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.ElapsedMilliseconds < 20000, "timed out");
                _game.Host.Frames(1);
                Thread.Sleep(10);
            }
        }

        static int FreePort()
        {
            // Port 0 lets the OS choose an unused port. The listener is stopped at once so the
            // port is free for the caller.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static string Unzip(string file)
        {
            // Log archives are gzip streams of UTF-8 text.
            using (var gzip = new GZipStream(File.OpenRead(file), CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }

    /// <summary>
    /// Scene scripts that no screen holds yet, on objects built here and driven through the
    /// engine's input and frame loop. Runs outside the booted game, on a loop of its own.
    /// </summary>
    public class SceneScriptTests : IDisposable
    {
        public SceneScriptTests()
        {
            // Resetting the loop drops objects from earlier tests so only this test's scripts run.
            // The EventSystem object is needed because the camera script checks whether the
            // pointer is over UI.
            PlayerLoop.Reset();
            new GameObject("EventSystem", typeof(EventSystem));
        }

        public void Dispose()
        {
            // Clears everything this test built.
            PlayerLoop.Reset();
        }

        /// <summary>
        /// Each RunFrame advances every script on the private loop by one frame.
        /// </summary>
        static void Frames(int count)
        {
            for (var i = 0; i < count; i++)
            {
                PlayerLoop.RunFrame();
            }
        }

        [Fact]
        public void CameraOrbitsZoomsAndClampsPitchByTouchAndMouse()
        {
            var go = new GameObject("Camera", typeof(Camera_FollowPlayer));
            // With an initial pitch of 30 degrees, the first frame sets rotationYAxis to 30 and
            // places the camera 6 units from the target.
            go.transform.rotation = Quaternion.Euler(30f, 0f, 0f);
            var camera = go.GetComponent<Camera_FollowPlayer>();
            camera.targetPos = new Vector3(1f, 2f, 3f);
            Frames(1);
            Assert.Equal(30f, camera.rotationYAxis, 3);
            Assert.Equal(6f, Vector3.Distance(go.transform.position, camera.targetPos), 3);
            // Yaw before the drag.
            var yaw = camera.rotationXAxis;

            // One finger dragged right turns the camera round the target.
            Input.SetTouch(new Vector2(500f, 900f), TouchPhase.Began);
            Frames(1);
            Input.SetTouch(new Vector2(600f, 900f), TouchPhase.Moved);
            Frames(60);
            Assert.InRange(camera.rotationXAxis - yaw, 20f, 30f);
            Assert.Equal(6f, Vector3.Distance(go.transform.position, camera.targetPos), 3);
            // A long drag down stops the pitch at its lower limit, up at its upper limit.
            Input.SetTouch(new Vector2(600f, 5900f), TouchPhase.Moved);
            Frames(60);
            Assert.Equal(camera.yMinLimit, camera.rotationYAxis);
            Input.SetTouch(new Vector2(600f, 1900f), TouchPhase.Moved);
            Frames(60);
            Assert.Equal(camera.yMaxLimit, camera.rotationYAxis);
            // Over a UI object the drag is ignored.
            yaw = camera.rotationXAxis;
            // HoveredObject stands for the pointer being over a UI object. It is cleared after one
            // frame.
            EventSystem.HoveredObject = go;
            Input.SetTouch(new Vector2(900f, 1900f), TouchPhase.Moved);
            Frames(1);
            EventSystem.HoveredObject = null;
            Assert.Equal(yaw, camera.rotationXAxis, 3);
            // Lifting the finger and running 60 frames lets any remaining motion settle before the
            // pinch.
            Input.SetTouch(new Vector2(900f, 1900f), TouchPhase.Ended);
            Frames(60);

            // Two fingers spread from 200 to 220 apart zoom in.
            Input.SetTouch(0, new Vector2(400f, 900f), TouchPhase.Began);
            Input.SetTouch(1, new Vector2(600f, 900f), TouchPhase.Began);
            Frames(1);
            Input.SetTouch(0, new Vector2(390f, 900f), TouchPhase.Moved);
            Input.SetTouch(1, new Vector2(610f, 900f), TouchPhase.Moved);
            Frames(1);
            Assert.Equal(6f - Mathf.Log(220f / 200f) * 1.25f * 3f, camera.distance, 3);
            Input.ClearTouches();

            // With the mouse: a drag turns, the wheel zooms within its limits.
            camera._isTouch = false;
            // The first frame, with the button up, records the start position. The press and the
            // 20-pixel move that follow then raise the yaw.
            Input.SetMouse(new Vector2(500f, 900f), false);
            Frames(1);
            yaw = camera.rotationXAxis;
            Input.SetMouse(new Vector2(500f, 900f), true);
            Frames(1);
            Input.SetMouse(new Vector2(520f, 900f), true);
            Frames(30);
            Assert.True(camera.rotationXAxis > yaw);
            Input.SetMouse(new Vector2(520f, 900f), false);
            // One frame of scroll +1 lands exactly on distanceMin and one frame of −1 on
            // distanceMax, and the camera sits at that distance.
            Input.SetAxis("Mouse ScrollWheel", 1f);
            Frames(1);
            Assert.Equal(camera.distanceMin, camera.distance);
            Input.SetAxis("Mouse ScrollWheel", -1f);
            Frames(1);
            Assert.Equal(camera.distanceMax, camera.distance);
            Assert.Equal(camera.distanceMax, Vector3.Distance(go.transform.position, camera.targetPos), 3);
        }

        [Fact]
        public void RandomAnimationPlaysItsActiveChildrenInTurn()
        {
            var root = new GameObject("Idle", typeof(RandomAnimation));
            // A RandomAnimation with no children is also created, and it must not disturb the
            // frame loop.
            var empty = new GameObject("Empty", typeof(RandomAnimation));
            var children = Enumerable.Range(0, 4).Select(i =>
            {
                var child = new GameObject("Child" + i, typeof(Animation));
                child.transform.SetParent(root.transform);
                return child.GetComponent<Animation>();
            }).ToArray();
            // The inactive fourth child must never be played.
            children[3].gameObject.SetActive(false);
            // 720 frames are treated as 12 seconds. At one play every 1.2 to 1.5 seconds that
            // gives 12 / 1.5 = 8 to 12 / 1.2 = 10 plays.
            Frames(60 * 12);
            // About one play every 1.2 to 1.5 seconds, spread over the active children only.
            Assert.InRange(children.Sum(a => a.PlayCount), 8, 10);
            Assert.True(children.Take(3).Count(a => a.PlayCount > 0) >= 2);
            Assert.Equal(0, children[3].PlayCount);
        }

        [Fact]
        public void MeshGenerationBuildsTheFaceAndShowsItsOwnDigit()
        {
            // One material is shared by both faces, so the test can show that setting a digit does
            // not change it.
            var shared = new Material(Shader.Find("Standard"));
            var faces = Enumerable.Range(0, 2).Select(i =>
            {
                var face = new GameObject("Face" + i, typeof(MeshFilter), typeof(MeshRenderer), typeof(MeshGeneration));
                face.GetComponent<MeshRenderer>().sharedMaterial = shared;
                return face;
            }).ToArray();
            // One frame builds the mesh: 81 vertices make a 9 × 9 grid, and 128 triangles are 8 ×
            // 8 cells with two each.
            Frames(1);
            var mesh = faces[0].GetComponent<MeshFilter>().mesh;
            Assert.Equal(81, mesh.vertexCount);
            Assert.Equal(128 * 3, mesh.triangles.Length);
            Assert.All(mesh.triangles, i => Assert.InRange(i, 0, 80));
            // Vertex 10 is row 1, column 1 (1 × 9 + 1), so its UV is 1/8 on both axes.
            Assert.Equal(new Vector2(0.125f, 0.125f), mesh.uv[10]);
            // At the centre vertex, index 40 (4 × 9 + 4), the normal equals the vertex position.
            Assert.Equal(mesh.vertices[40], mesh.normals[40]);

            var two = new Texture2D(64, 64) { name = "2" };
            var four = new Texture2D(64, 64) { name = "4" };
            faces[0].GetComponent<MeshGeneration>().setNumber(two);
            faces[1].GetComponent<MeshGeneration>().setNumber(four);
            // Each face gets its own texture through Renderer.material, which gives that renderer
            // its own material instance. The shared material keeps no texture.
            Assert.Same(two, faces[0].GetComponent<Renderer>().material.mainTexture);
            Assert.Same(four, faces[1].GetComponent<Renderer>().material.mainTexture);
            Assert.Null(shared.mainTexture);
        }
    }
}
