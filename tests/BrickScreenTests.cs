/*
 * Drives the brick game's screens end to end in two ways. BrickScreenHostTests starts the host as
 * a separate process through HostProcess, types commands such as frames, click, type and show, and
 * checks the printed scene text and the PlayerPrefs file left in that run's data folder, so
 * anything checked in a later run must have been saved by an earlier one. BrickScreenTests works
 * in-process on the shared BootedGame of the "game" collection: it sets model and role values,
 * dispatches signals or clicks through _game.Run, then reads view fields and model values
 * directly. Because that game is shared, each test saves the role fields it changes, restores and
 * re-saves them at the end, and closes every screen it opens, so the next test starts again from
 * the main HUD.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using com.bribevex;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Context.Game.Brick;
using com.bribevex.Context.UI;
using com.bribevex.nativecode;
using com.bribevex.SDK.Http;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    /// <summary>
    /// Brick screens driven through the host program: what must survive a program restart.
    /// </summary>
    public class BrickScreenHostTests
    {
        /// <summary>
        /// Scene path of the main HUD's unscaled control group. Commands address controls by this
        /// path.
        /// </summary>
        const string NoScale = "BrickMainUIView(Clone)/Panel/NoScale";

        /// <summary>
        /// Two runs of one HostProcess share a DataPath, so the second run sees only what the first
        /// one saved. The first run waits 120 frames, prints the scene, clicks the ZhenDong and
        /// Music toggles once each and quits. The second run prints both HUD toggles, then opens
        /// the settings and prints its panel.
        /// </summary>
        [Fact]
        public void MainHudShowsTheNewPlayerAndItsTogglesSurviveARestart()
        {
            using (var host = new HostProcess())
            {
                var first = host.Run("frames 120", "show", "click ZhenDong", "click Music", "quit");
                // A fresh data folder means a new player: zero gold, level 1 heading for 2, a best
                // score of 0 and zero money.
                Assert.Contains("BrickMainUIView(Clone)/Gold/Value: text \"0\"", first);
                Assert.Contains("Level/Level_Cur: text \"1\"", first);
                Assert.Contains("Level/Level_Next: text \"2\"", first);
                Assert.Contains("LevelScore/HighScore: text \"BEST 0\"", first);
                Assert.Contains("Money/Value: text \"0元\"", first);
                // No draw taken today: the phone badge offers one.
                Assert.Contains("Phone/RedDot/Times: text \"1\"", first);
                // A release build: no GotoLevel field.
                Assert.DoesNotContain("GotoLevel", first);

                // In the expected text each child is indented two spaces under its parent. So a
                // Close line straight after a toggle's line means Close is that toggle's first
                // listed child.
                var second = host.Run("frames 120", "tree " + NoScale + "/ZhenDong", "tree " + NoScale + "/Music",
                    "click Setting", "frames 30", "tree BrickSettingUIView(Clone)/Panel", "quit");
                // Main HUD: both off, so each shows its Close mark.
                Assert.Contains("ZhenDong: EventTriggerListener\n  Close: ", second);
                Assert.Contains("Music: EventTriggerListener\n  Close: ", second);
                // Settings: one mark each, the Close one.
                Assert.Contains("  ZhenDong: EventTriggerListener\n    Close: \n  Music: EventTriggerListener\n    Close: ", second);
            }
        }

        /// <summary>
        /// Three tries in one development-build run: an empty field, then 0, each followed by show
        /// so the prompt can be read, then 3. After the 3 the stage must appear in the saved prefs.
        /// </summary>
        [Fact]
        public void DevelopmentBuildShowsGotoLevelWhichPromptsOnEmptyOrZeroAndSavesTheStage()
        {
            using (var host = new HostProcess { DevelopmentBuild = true })
            {
                const string Field = NoScale + "/GotoLevel/LevelInputField";
                const string Button = NoScale + "/GotoLevel/GotoLevelBtn";
                // Splitting on the echoed "> show" leaves the output before the first show in [0].
                // The print after the empty try lands in [1], and the print after the 0 lands in
                // [2].
                var shows = host.Run("frames 120", "type " + Field, "click " + Button, "show", "type " + Field + " 0", "click " + Button, "show",
                    "type " + Field + " 3", "click " + Button, "quit").Split("> show");
                Assert.Contains("Prompt/Text: text \"请输入关卡等级！！！\"", shows[1]);
                Assert.Contains("Prompt/Text: text \"请输入有效关卡，> 0\"", shows[2]);
                // PlayerPrefs.json maps each key to an entry whose "s" field holds a string. Key
                // "1" holds the role record as JSON text, so it is parsed a second time to read
                // Stage.
                var prefs = JsonNode.Parse(File.ReadAllText(Path.Combine(host.DataPath, "PlayerPrefs.json")));
                Assert.Equal(3, (int)JsonNode.Parse(prefs["1"]["s"].GetValue<string>())["Stage"]);
            }
        }
    }

    /// <summary>
    /// Brick screens in the shared booted game: each test closes what it opens and puts back the
    /// role values it changes.
    /// </summary>
    [Collection("game")]
    public class BrickScreenTests
    {
        /// <summary>
        /// The shared booted game. Its Run takes the same commands as the host and returns what was
        /// printed, which the show checks read.
        /// </summary>
        readonly BootedGame _game;

        /// <summary>
        /// Shortcuts to the live singletons. The role record is the one whose fields the tests set
        /// directly and then persist with Model.SaveData.
        /// </summary>
        static BrickModel Model => Singleton<BrickModel>.Instance;
        static RoleSetting Role => ManagerMediator.GameRecord.Role;
        static BrickManager Manager => SingletonMonoBehaviour<BrickManager>.Instance;

        public BrickScreenTests(BootedGame game)
        {
            _game = game;
        }

        /// <summary>
        /// Gives null when no such object is found, which is how every test tells that a screen has
        /// closed.
        /// </summary>
        static T Shown<T>() where T : Object
        {
            return Object.FindObjectOfType<T>();
        }

        /// <summary>
        /// The tests treat a cube with freedom set as one released into play this round: a touch
        /// and release adds one, and a restart leaves none.
        /// </summary>
        static BrickCube[] Cubes()
        {
            return Object.FindObjectsOfType<BrickCube>();
        }

        /// <summary>
        /// Opens a screen the way game code does, by dispatching the open signal with a name and
        /// show parameters. It then runs 30 frames so the screen is built before the caller looks
        /// for its view.
        /// </summary>
        void Open(UIDefine.Name name, params object[] showParams)
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = name, ShowParams = showParams });
            _game.Run("frames 30");
        }

        /// <summary>
        /// Starts a new round and touches and releases at 540,1500 to drop one cube. It checks that
        /// at least one free cube exists, so a later restart has something to clear.
        /// </summary>
        void DropOneCubeInAFreshRound()
        {
            Manager.GameRestart();
            _game.Run("frames 30", "touch 540 1500", "release", "frames 30");
            Assert.Contains(Cubes(), c => c.freedom);
        }

        /// <summary>
        /// The table names come from one comma-separated text entry. Their order is the table index
        /// used by UnlockTable, SelectTable and the skinN objects.
        /// </summary>
        string[] TableNames()
        {
            return ManagerMediator.TextDict.GetString(TextDictType.TableName).Split(',');
        }

        /// <summary>
        /// The HUD refreshes only when TurnTableSignal is dispatched. With 3 draws left the red
        /// point shows and the count reads 3; with 0 the point hides. Item 1 is gold here, so +7
        /// then -7 leaves gold unchanged, and the draw count is put back at the end.
        /// </summary>
        [Fact]
        public void MainHudShowsWhatTheModelHolds()
        {
            var turns = Model.RemainTimesTurntable;
            Model.AddItem(1, 7);
            Model.RemainTimesTurntable = 3;
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.TurnTableSignal.Dispatch();
            var view = Shown<BrickMainUIView>();
            Assert.Equal(Model.Gold.ToString(), view.Gold.text);
            Assert.True(view.RedPoint.activeInHierarchy);
            Assert.Equal("3", view.txt_Turn.text);

            Model.AddItem(1, -7);
            Model.RemainTimesTurntable = 0;
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.TurnTableSignal.Dispatch();
            Assert.False(view.RedPoint.activeInHierarchy);
            Model.RemainTimesTurntable = turns;
        }

        [Fact]
        public void SettingsTogglesOneMarkEachOpensLinksRestartsAndCloses()
        {
            // Each Music click flips the record's sound flag and swaps which mark is active. Two
            // clicks return to the starting value with exactly one mark shown.
            var system = ManagerMediator.GameRecord.System;
            var sound = system.IsSoundEffectOn;
            _game.Run("click Setting", "frames 30");
            var view = Shown<BrickSettingUIView>();
            Assert.NotNull(view);

            _game.Run("click BrickSettingUIView(Clone)/Panel/Music");
            Assert.Equal(!sound, system.IsSoundEffectOn);
            Assert.Equal(!sound, view.MusicOpen.activeSelf);
            Assert.Equal(sound, view.MusicClose.activeSelf);
            _game.Run("click BrickSettingUIView(Clone)/Panel/Music");
            Assert.Equal(sound, system.IsSoundEffectOn);
            Assert.NotEqual(view.MusicOpen.activeSelf, view.MusicClose.activeSelf);

            // Setting LastOpenedURL to "-" before each click means the http check can only pass if
            // the click itself opened a link.
            Application.OpenURL("-");
            _game.Run("click BrickSettingUIView(Clone)/Panel/Line/Player");
            Assert.StartsWith("http", Application.LastOpenedURL);
            Application.OpenURL("-");
            _game.Run("click BrickSettingUIView(Clone)/Panel/Line/Private");
            Assert.StartsWith("http", Application.LastOpenedURL);

            // Close removes the settings screen within 60 frames.
            _game.Run("click BrickSettingUIView(Clone)/Panel/close", "frames 60");
            Assert.Null(Shown<BrickSettingUIView>());

            // Restart from the settings: the board empties.
            DropOneCubeInAFreshRound();
            _game.Run("click Setting", "frames 30", "click BrickSettingUIView(Clone)/Panel/Restart", "frames 60");
            Assert.DoesNotContain(Cubes(), c => c.freedom);
            Assert.Equal(0, Model.CurrentScore);
            Assert.Null(Shown<BrickSettingUIView>());

            // A click on the dim background closes the dialog as well.
            _game.Run("click Setting", "frames 30", "click BrickSettingUIView(Clone)/Bg", "frames 60");
            Assert.Null(Shown<BrickSettingUIView>());
        }

        /// <summary>
        /// SavePrgress with exactly the current level's exp raises the level by one and brings up
        /// the level-up screen after 30 frames. That screen shows the new level and the current
        /// score. Gold is read first, so the 20 gold from Gift0 can be checked and taken back.
        /// </summary>
        [Fact]
        public void LevelUpOpensWithLevelAndScoreAndGiftZeroGrantsTwentyGold()
        {
            var level = Model.Level;
            var gold = Model.Gold;
            Model.SavePrgress(Model.GetLevelBallExp());
            _game.Run("frames 30");
            var view = Shown<BrickLevelUpUIView>();
            Assert.NotNull(view);
            Assert.Equal((level + 1).ToString(), view.Level.text);
            Assert.Equal(Model.CurrentScore.ToString(), view.Score.text);
            // Each show offers two of the three video gifts, however often the screen was shown.
            var videoGifts = new[] { view.Gift1, view.Gift2, view.Gift3 };
            Assert.Equal(2, videoGifts.Count(g => g.gameObject.activeSelf));

            // No video is ready: a video gift does nothing.
            IdiomSDKManager.VideoReady = false;
            // VideoReady goes back to true before the asserts, so a failing assert cannot leave
            // later tests without videos.
            _game.Run("click BrickLevelUpUIView(Clone)/Panel/GiftInfo/" + videoGifts.First(g => g.gameObject.activeSelf).name, "frames 30");
            IdiomSDKManager.VideoReady = true;
            Assert.NotNull(Shown<BrickLevelUpUIView>());
            Assert.Null(Shown<BrickGetSomethingSuccessUIView>());

            // A red packet queued while the screen is open runs when it closes.
            var queuedRan = false;
            Model.AddActionToList(() => queuedRan = true);
            // Gift0 is the gift that needs no video. It closes the level-up screen, which runs the
            // queued action, and opens the reward with the gold icon and +20. Confirm adds the 20
            // gold, which the last line removes again.
            _game.Run("click BrickLevelUpUIView(Clone)/Panel/GiftInfo/Gift0", "frames 60");
            Assert.Null(Shown<BrickLevelUpUIView>());
            Assert.True(queuedRan);
            var reward = Shown<BrickGetSomethingSuccessUIView>();
            Assert.True(reward.GoldIcon.activeSelf);
            Assert.Equal("+20", reward.Amount.text);
            _game.Run("click BrickGetSomethingSuccessUIView(Clone)/Panel/Confirm", "frames 60");
            Assert.Null(Shown<BrickGetSomethingSuccessUIView>());
            Assert.Equal(gold + 20, Model.Gold);
            Model.AddItem(1, -20);
        }

        [Fact]
        public void LevelUpContinueUpdatesTheBarAndOpensTheTableUnlock()
        {
            // HaveTable is copied with ToList, so unlocking table 1 during the test does not
            // change the saved copy.
            var role = Role;
            var saved = (role.Level, role.Progress, role.SelectTable, role.HaveTable.ToList());
            // One short of table 1's level: the next level-up reaches it.
            role.Level = Model.UnlockTable[1] - 1;
            role.Progress = 0;
            // Worked case: UnlockTable[1] is 6, so Level becomes 5 and one level's exp makes it 6.
            // ContinueGame then shows 6 with an empty bar and opens the table screen on table 1
            // with its Open (unlockable) state.
            Model.SavePrgress(Model.GetLevelBallExp());
            _game.Run("frames 30", "click BrickLevelUpUIView(Clone)/Panel/ContinueGame", "frames 60");

            Assert.Null(Shown<BrickLevelUpUIView>());
            var main = Shown<BrickMainUIView>();
            Assert.Equal(Model.UnlockTable[1].ToString(), main.CurrentLevel.text);
            Assert.Equal(0f, main.LevelProgress.fillAmount);
            var table = Shown<BrickTableUIView>();
            Assert.Equal(TableNames()[1], table.Title.text);
            Assert.True(table.Open.activeSelf);

            _game.Run("click BrickTableUIView(Clone)/Panel/Back", "frames 60");
            Assert.Null(Shown<BrickTableUIView>());
            (role.Level, role.Progress, role.SelectTable, role.HaveTable) = saved;
            Model.SaveData();
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelProgressSignal.Dispatch();
        }

        [Fact]
        public void LevelUpGrantsAtTheLevelsExpAndCarriesTheRest()
        {
            var role = Role;
            var saved = (role.Level, role.Progress);
            role.Level = 1;
            role.Progress = 0;
            // Level 1 needs 20, level 2 needs 30.
            Assert.Equal(20, Model.GetLevelBallExp());
            // The expected values show that SavePrgress takes the new progress total, not an
            // increment. At 19 the total stays below level 1's 20. At 55 it pays 20 for level 1
            // and 30 for level 2, leaving level 3 with 5.
            Model.SavePrgress(19);
            Assert.Equal((1, 19), (Model.Level, Model.Progress));
            Assert.Null(Shown<BrickLevelUpUIView>());
            Model.SavePrgress(55);
            Assert.Equal((3, 5), (Model.Level, Model.Progress));
            _game.Run("frames 30");
            Assert.NotNull(Shown<BrickLevelUpUIView>());
            _game.Run("click BrickLevelUpUIView(Clone)/Panel/ContinueGame", "frames 60");
            Assert.Null(Shown<BrickLevelUpUIView>());
            (role.Level, role.Progress) = saved;
            Model.SaveData();
            Singleton<BrickSignalManager>.Instance.ViewSignalManager.BallSetPanelProgressSignal.Dispatch();
        }

        /// <summary>
        /// One unlock level per table name. The first three are 1, 6 and 11.
        /// </summary>
        [Fact]
        public void UnlockTableHasOneLevelPerTableEveryFiveLevels()
        {
            Assert.Equal(TableNames().Length, Model.UnlockTable.Count);
            Assert.Equal(new[] { 1, 6, 11 }, Model.UnlockTable.Take(3));
        }

        /// <summary>
        /// Close and a background click each dismiss the restart dialog without restarting. Start,
        /// after one dropped cube, clears the board and puts the stage back to 1.
        /// </summary>
        [Fact]
        public void RestartDialogStartRestartsTheRoundAndCloseAndBgClose()
        {
            _game.Run("click Panel/NoScale/Restart", "frames 30", "click BrickRestartUIView(Clone)/Panel/Close", "frames 60");
            Assert.Null(Shown<BrickRestartUIView>());
            _game.Run("click Panel/NoScale/Restart", "frames 30", "click BrickRestartUIView(Clone)/Bg", "frames 60");
            Assert.Null(Shown<BrickRestartUIView>());

            DropOneCubeInAFreshRound();
            // Start restarts, then the dialog closes after its video.
            _game.Run("click Panel/NoScale/Restart", "frames 30", "click BrickRestartUIView(Clone)/Panel/Start", "frames 60");
            Assert.DoesNotContain(Cubes(), c => c.freedom);
            Assert.Equal(1, Model.Stage);
            Assert.Null(Shown<BrickRestartUIView>());
        }

        [Fact]
        public void TableSkinsBrowseWithPreviewUnlockSelectAndBackReverts()
        {
            var role = Role;
            var saved = (role.Level, role.SelectTable, role.HaveTable.ToList());
            var names = TableNames();
            // The role level is exactly table 1's unlock level. So table 0 is owned, table 1 can
            // be unlocked and table 2 stays locked.
            role.Level = Model.UnlockTable[1];
            const string Panel = "BrickTableUIView(Clone)/Panel/";

            _game.Run("click ChangeTable", "frames 30");
            var view = Shown<BrickTableUIView>();
            Assert.Equal(names[0], view.Title.text);
            Assert.True(view.Opened.activeSelf);
            // Browsing previews the table's skin on the board, so table 1 puts skin1 there.
            _game.Run("click " + Panel + "Right", "frames 5");
            Assert.Equal(names[1], view.Title.text);
            Assert.Equal("skin1(Clone)", SkinName());
            _game.Run("click " + Panel + "Right", "frames 5");
            // Locked: the tip names its level.
            Assert.True(view.UnOpen.activeSelf);
            Assert.False(view.Open.activeSelf || view.Opened.activeSelf);
            Assert.Contains(Model.UnlockTable[2].ToString(), view.UnOpenTip.text);
            // From table 2, three Left clicks pass tables 1 and 0 and wrap to the last table.
            _game.Run("click " + Panel + "Left", "click " + Panel + "Left", "click " + Panel + "Left", "frames 5");
            Assert.Equal(names[names.Length - 1], view.Title.text);
            // Back leaves without selecting anything, so the board returns to skin0.
            _game.Run("click " + Panel + "Back", "frames 60");
            Assert.Null(Shown<BrickTableUIView>());
            Assert.Equal("skin0(Clone)", SkinName());

            // A drag of a third of the width across the background browses: right to the next
            // table, left to the previous; a shorter one does nothing.
            _game.Run("click ChangeTable", "frames 30");
            view = Shown<BrickTableUIView>();
            const string Bg = "drag BrickTableUIView(Clone)/Bg ";
            // The 100-pixel drag is too short to browse. The 400-pixel leftward drag goes to the
            // previous table, wrapping from 0 to the last. The two rightward drags then pass 0 and
            // reach table 1.
            _game.Run(Bg + "300 800 400 800");
            Assert.Equal(names[0], view.Title.text);
            _game.Run(Bg + "700 800 300 800");
            Assert.Equal(names[names.Length - 1], view.Title.text);
            _game.Run(Bg + "300 800 700 800", Bg + "300 800 700 800");
            Assert.Equal(names[1], view.Title.text);
            // UnLock adds table 1 to the owned list but leaves the selection at 0. Start selects
            // it, closes the screen and saves both to the role record under key "1".
            _game.Run("click " + Panel + "Open/UnLock");
            Assert.True(view.Opened.activeSelf);
            Assert.Equal(0, Model.SelectTable);
            _game.Run("click " + Panel + "Opened/Start", "frames 60");
            Assert.Null(Shown<BrickTableUIView>());
            Assert.Equal(1, Model.SelectTable);
            Assert.Contains("\"SelectTable\":1", PlayerPrefs.GetString("1"));
            Assert.Contains("\"HaveTable\":[0,1]", PlayerPrefs.GetString("1"));

            (role.Level, role.SelectTable, role.HaveTable) = saved;
            Model.SaveData();
            Manager.ChangeSkin(role.SelectTable);
            _game.Run("frames 5");
        }

        /// <summary>
        /// Reads BrickManager's private Skin object by reflection. Its clone name tells which table
        /// skin is on the board.
        /// </summary>
        static string SkinName()
        {
            var field = typeof(BrickManager).GetField("Skin", BindingFlags.Instance | BindingFlags.NonPublic);
            return ((GameObject)field.GetValue(Manager)).name;
        }

        [Fact]
        public void PhoneDrawKeepsEachChipPrizeInTheRoleRecord()
        {
            // With 20 draws granted, the test draws until both chip prizes have come up or 20
            // draws are spent. It waits 1500 frames each time for the wheel to stop.
            var (red, phone, gold) = (Model.RedPackChip, Model.PhoneChip, Model.Gold);
            Singleton<ActivityModel>.Instance.HaveChouJiangTimes = 20;
            _game.Run("click Panel/NoScale/Phone", "frames 30");
            var view = Shown<ChipMainUIView>();
            var prizes = new List<string>();
            for (var i = 0; i < 20 && !(prizes.Contains("红包碎片") && prizes.Contains("手机碎片")); i++)
            {
                _game.Run("click ChipMainUIView(Clone)/Panel/Draw", "frames 1500");
                // ResultText begins with the two-character prefix seen in the last check, so
                // Substring(2) leaves the prize name.
                prizes.Add(view.ResultText.text.Substring(2));
            }
            Assert.Contains("红包碎片", prizes);
            Assert.Contains("手机碎片", prizes);
            Assert.Equal(red + prizes.Count(p => p == "红包碎片"), Model.RedPackChip);
            Assert.Equal(phone + prizes.Count(p => p == "手机碎片"), Model.PhoneChip);
            // Each prize whose name starts with 金币 adds 100 gold, and each chip prize adds one
            // chip of its kind.
            Assert.Equal(gold + 100 * prizes.Count(p => p.StartsWith("金币")), Model.Gold);
            Assert.Equal((Model.RedPackChip.ToString(), Model.PhoneChip.ToString()), (view.RedPackChip.text, view.PhoneChip.text));
            // The saved role record must hold RedPackChip immediately followed by PhoneChip, each
            // with its new count.
            Assert.Contains("\"RedPackChip\":" + Model.RedPackChip + ",\"PhoneChip\":" + Model.PhoneChip, PlayerPrefs.GetString("1"));

            // Another StartTurn while it spins changes nothing of this draw.
            Singleton<ActivityModel>.Instance.HaveChouJiangTimes = 1;
            _game.Run("click ChipMainUIView(Clone)/Panel/Draw", "frames 5");
            // Reads the slot this draw already chose from LotteryControl's private _index. It then
            // asks for the next slot, wrapping past the end, with a second StartTurn. The result
            // must still name the first slot's row.
            int drawn = (int)typeof(LotteryControl).GetField("_index", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view.Lottery);
            view.Lottery.StartTurn(1, (drawn + 1) % view.Lottery.Selects.Length);
            _game.Run("frames 1500");
            Assert.Equal("获得" + ManagerMediator.DataManager.GetTableDataByLine<TableTemplatePhoneDrawShow>(drawn).Name, view.ResultText.text);

            Singleton<ActivityModel>.Instance.HaveChouJiangTimes = 0;
            _game.Run("click ChipMainUIView(Clone)/Panel/Close", "frames 60");
            // With draws set to 0 the screen is closed, and gold is moved back by the difference
            // from its starting value.
            Model.AddItem(1, gold - Model.Gold);
        }

        [Fact]
        public void BallSkinsSelectOwnedBallsOnEveryCubeAndLockTheRest()
        {
            var role = Role;
            // Ball 0 is owned and ball 1 is not. Ball 2 is added to the owned list; HaveBall is
            // copied first, so the saved list stays apart from that Add.
            var saved = (role.SelectBall, role.HaveBall.ToList());
            role.HaveBall.Add(2);
            const string List = "BrickGeXingHuaUIView(Clone)/Panel/List/";

            _game.Run("click GeXingHua", "frames 30");
            var shown = _game.Run("show");
            // Owned balls show their icon, a locked one shows only the Suo lock, and the chosen
            // ball carries the Select mark.
            Assert.Contains(List + "0/Icon: image Image_QiuQiu_Ball_0", shown);
            Assert.Contains(List + "0/Select: image", shown);
            Assert.Contains(List + "2/Icon: image Image_QiuQiu_Ball_2", shown);
            Assert.Contains(List + "1/Suo: image", shown);
            Assert.DoesNotContain(List + "1/Icon", shown);

            // Clicking the locked ball leaves the choice at 0.
            _game.Run("click " + List + "1", "frames 5");
            Assert.Equal(0, Model.SelectBall);
            _game.Run("click " + List + "2", "frames 5");
            Assert.Equal(2, Model.SelectBall);
            Assert.Contains("\"SelectBall\":2", PlayerPrefs.GetString("1"));
            shown = _game.Run("show");
            Assert.Contains(List + "2/Select: image", shown);
            Assert.DoesNotContain(List + "0/Select", shown);
            // The Skin2 materials are BrickCube0 to BrickCube10 plus ColorFullCube and HammerCube.
            // Every cube's box must now use one of them.
            var skin2 = Enumerable.Range(0, 11).Select(i => "BrickCube" + i).Concat(new[] { "ColorFullCube", "HammerCube" })
                .Select(name => Resources.Load<Material>(PathUtils.CombinePath(PathUtils.BrickMaterialResourcePath, "Skin2/" + name))).ToList();
            Assert.NotEmpty(Cubes());
            Assert.All(Cubes(), c => Assert.Contains(c.Box.GetComponent<MeshRenderer>().sharedMaterial, skin2));

            _game.Run("click BrickGeXingHuaUIView(Clone)/Panel/Close", "frames 60");
            Assert.Null(Shown<BrickGeXingHuaUIView>());
            // Puts the saved ball's skin back on the cubes, then restores and saves the role.
            Manager.ResetCubeSkin(saved.Item1);
            (role.SelectBall, role.HaveBall) = saved;
            Model.SaveData();
        }

        [Fact]
        public void RewardShowsItsItemAndAmountAndOkAddsIt()
        {
            var colorBall = Model.ColorBall;
            // Show parameters 3 and 2f: item 3 is the color ball, shown as +2. Confirm adds 2
            // color balls, which the last line removes.
            Open(UIDefine.Name.BrickGetSomethingSuccess, 3, 2f);
            var view = Shown<BrickGetSomethingSuccessUIView>();
            Assert.True(view.ColorBallIcon.activeSelf);
            Assert.False(view.GoldIcon.activeSelf || view.BoomIcon.activeSelf);
            Assert.Contains("Panel/Amount: text \"+2\"", _game.Run("show"));
            _game.Run("click BrickGetSomethingSuccessUIView(Clone)/Panel/Confirm", "frames 60");
            Assert.Null(Shown<BrickGetSomethingSuccessUIView>());
            Assert.Equal(colorBall + 2, Model.ColorBall);
            Model.AddItem(3, -2);
        }

        [Fact]
        public void UpdatePromptOpensWhenTheConfigForcesAndConfirmOpensTheDownloadUrl()
        {
            // Fetches the manager's private after-init callback by reflection and runs it twice.
            // With the shipped ForceUpdate of "0" no prompt opens. With "1" the update prompt
            // opens, and Confirm opens this app's download URL and closes the prompt.
            var app = ConfigManager.AppInfoConfig.GetAppByBundleID(NativeCodeGlobalInterface.GetPackageName());
            // The start command's after-init step, run again with the shipped "0" and then forced.
            var afterInit = (Action)typeof(BrickManager).GetField("_afterInitCallback", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Manager);
            afterInit();
            _game.Run("frames 30");
            Assert.Null(Shown<BrickUpdateVersionUIView>());

            app.ForceUpdate = "1";
            try
            {
                afterInit();
                _game.Run("frames 30");
                Assert.NotNull(Shown<BrickUpdateVersionUIView>());
                _game.Run("click BrickUpdateVersionUIView(Clone)/Panel/Confirm", "frames 60");
                Assert.Equal(app.DownloadUrl, Application.LastOpenedURL);
                Assert.Null(Shown<BrickUpdateVersionUIView>());
            }
            finally
            {
                // The config object is shared with later tests, so ForceUpdate is put back even
                // when an assert fails.
                app.ForceUpdate = "0";
            }
        }
    }
}
