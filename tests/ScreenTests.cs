/*
 * Drives the shared booted game through its command runner ("click", "frames", "show") and the UI
 * signal singletons, then checks UIModel's active and cached views, canvas sorting layers and
 * shown texts. All tests share one BootedGame through the "game" collection, so each closes what
 * it opened and restores any table row or model flag it changed, leaving BrickMain as the only
 * active screen. Two tests start their own HostProcess instead, because they need the boot
 * sequence or the quit path, and read its printed output as text.
 */
using System;
using System.Linq;
using com.bribevex;
using com.bribevex.Common;
using com.bribevex.Context.Game.GuangBo;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.UI;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Screens of the UI context: the start screen, a pop-up, message boxes, prompt,
    /// bubble, banner and red dots, and the rules they rest on.
    /// </summary>
    [Collection("game")]
    public class ScreenTests
    {
        /// <summary>
        /// Shared by every test in the collection, so UI state left here carries into the next
        /// test.
        /// </summary>
        readonly BootedGame _game;

        public ScreenTests(BootedGame game)
        {
            _game = game;
        }

        /// <summary>
        /// The one UIModel every test reads: active views, the close cache, root objects and the
        /// banner column.
        /// </summary>
        static UIModel Model => Singleton<UIModel>.Instance;

        static UISignalManager Signals => Singleton<UISignalManager>.Instance;

        /// <summary>
        /// Gives null when the screen has no active load state, so a closed screen can be checked
        /// with Assert.Null.
        /// </summary>
        static UIView ActiveView(UIDefine.Name name)
        {
            var state = Model.GetActiveUILoadState(name);
            return null == state ? null : state.UIView;
        }

        string[] TextsOf(UIDefine.Name name)
        {
            // Only for a screen that is up, since ActiveView returns null otherwise; the order of
            // the array matters to the MessageTextBox test, which compares it element by element.
            return ActiveView(name).GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
        }

        [Fact]
        public void SettingPopUpStacksOverBrickMainClosesAndReopensFromTheCache()
        {
            // The test waits two frames after each click or dispatch before looking at the result.
            _game.Run("click Setting", "frames 2");
            var setting = ActiveView(UIDefine.Name.BrickSetting);
            // The pop-up is put one sorting layer above BrickMain and becomes the top active view.
            Assert.Equal("DefaultPlus1", setting.Canvas.sortingLayerName);
            Assert.Same(setting, Model.GetTopActiveUI());

            // Closing hides the view rather than destroying it: the same instance stays in
            // CachedUIViewDict with its GameObject inactive.
            _game.Run("click BrickSettingUIView(Clone)/Panel/close", "frames 2");
            Assert.Null(ActiveView(UIDefine.Name.BrickSetting));
            Assert.False(setting.gameObject.activeInHierarchy);
            Assert.Same(setting, Model.CachedUIViewDict[UIDefine.Name.BrickSetting].UILoadState.UIView);

            // Reopening takes the cached instance back, so Assert.Same holds and nothing is
            // rebuilt.
            _game.Run("click Setting", "frames 2");
            Assert.Same(setting, ActiveView(UIDefine.Name.BrickSetting));
            Assert.True(setting.gameObject.activeInHierarchy);
            // Closed again so the next test starts with BrickMain alone.
            _game.Run("click BrickSettingUIView(Clone)/Panel/close", "frames 2");
        }

        /// <summary>
        /// The shipped message_box table has one row (14, MessageBox1); for the other boxes the
        /// row names the box under test while it is opened through OpenMessageBoxSignal.
        /// </summary>
        [Theory]
        [InlineData(UIDefine.Name.MessageBox, "Panel/LeftButton", "cancel", "T|C|W|取消|确定")]
        [InlineData(UIDefine.Name.MessageBox, "Panel/RightButton", "confirm", "T|C|W|取消|确定")]
        [InlineData(UIDefine.Name.MessageBox1, "Panel/Confirm", "confirm", "T|C|W|OK|NO")]
        [InlineData(UIDefine.Name.MessageBox1, "Panel/Cancel", "cancel", "T|C|W|OK|NO")]
        [InlineData(UIDefine.Name.MessageBox2, "Panel/Confirm", "confirm", "T|C|OK|NO")]
        [InlineData(UIDefine.Name.MessageBox2, "Panel/Cancel", "cancel", "T|C|OK|NO")]
        [InlineData(UIDefine.Name.MessageBox3, "Panel/Confirm", "confirm", "T|C|OK")]
        [InlineData(UIDefine.Name.MessageBox3, "Quit", "", "T|C|OK")]
        [InlineData(UIDefine.Name.MessageBoxBuy, "Panel/LeftButton", "cancel", "T|C")]
        [InlineData(UIDefine.Name.MessageBoxBuy, "Panel/RightButton", "confirm", "T|C")]
        [InlineData(UIDefine.Name.MessageBoxBuy, "Quit", "", "T|C")]
        [InlineData(UIDefine.Name.MessageBoxConnection, "Panel/Confirm", "confirm", "OK")]
        public void MessageBoxShowsItsTextsAndEachButtonRunsItsActionAndCloses(UIDefine.Name box, string button, string ran, string texts)
        {
            // The shipped row is reused and only its UIName is pointed at the box under test; the
            // finally block puts MessageBox1 back right after the box is built, before any assert
            // can fail.
            var row = ManagerMediator.DataManager.GetTableData<TableTemplateMessageBox>((int)MessageBoxDictType.ExitTishi);
            // Each callback appends its word, so after a click the log reads "confirm", "cancel",
            // or stays "" when neither ran.
            var log = "";
            row.UIName = box;
            try
            {
                // The box gets title "T", content "C", "W" and button labels "OK" and "NO"; each
                // box shows only the ones it has, and MessageBox keeps its own button labels.
                Signals.OpenMessageBoxSignal.Dispatch(new OpenMessageBoxCommand.CommandParam(MessageBoxDictType.ExitTishi,
                    () => log += "confirm", () => log += "cancel", "T", "C", "W", "OK", "NO", 5, true));
                _game.Run("frames 2");
            }
            finally
            {
                row.UIName = UIDefine.Name.MessageBox1;
            }
            // Every message box lands on UITop, whatever screen is below.
            Assert.Equal("UITop", ActiveView(box).Canvas.sortingLayerName);
            // Every expected text must appear among those shown; extra texts are allowed. For
            // example MessageBox2 shows T, C, OK and NO and has no place for W.
            Assert.Subset(TextsOf(box).ToHashSet(), texts.Split('|').ToHashSet());

            // The path is built from the clone's name, for example
            // "MessageBox1UIView(Clone)/Panel/Confirm".
            _game.Run("click " + box + "UIView(Clone)/" + button, "frames 2");
            // For the Quit rows ran is "", so closing that way must run neither callback.
            Assert.Equal(ran, log);
            Assert.Null(ActiveView(box));
        }

        [Fact]
        public void MessageTextBoxShowsItsTypeTextAndQuitCloses()
        {
            // Opened through the plain OpenUISignal; the type in ShowParams picks the language id
            // from LanguageIds.
            Signals.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.MessageTextBox,
                ShowParams = new object[] { MessageTextBoxUIView.MessageTextBoxType.Warning },
            });
            _game.Run("frames 2");
            // The language text is split on '|' and each piece is expected in one Text, in order.
            var lines = LanguageManager.ToContent(MessageTextBoxUIView.LanguageIds[MessageTextBoxUIView.MessageTextBoxType.Warning]).Split('|');
            Assert.Equal(lines, TextsOf(UIDefine.Name.MessageTextBox));

            _game.Run("click MessageTextBoxUIView(Clone)/Quit", "frames 2");
            Assert.Null(ActiveView(UIDefine.Name.MessageTextBox));
        }

        [Fact]
        public void IOSExitCallbackOpensTheExitBoxAndItsConfirmQuits()
        {
            // A separate game process; disposing it ends the process.
            using (var host = new HostProcess())
            {
                // 120 frames let the game boot before the iOS "onExit" callback is sent; "show"
                // prints every shown text with its path.
                var output = host.Run("frames 120", "send IOSCallBack onExit", "frames 2", "show", "click MessageBox1UIView(Clone)/Panel/Confirm");
                Assert.Contains("MessageBox1UIView(Clone)/Panel/Title/Text: text \"提示\"", output);
                Assert.Contains("MessageBox1UIView(Clone)/Panel/Content: text \"确定要退出游戏吗？\"", output);
                Assert.Contains("MessageBox1UIView(Clone)/Panel/Confirm/Text: text \"确定\"", output);
                Assert.Contains("MessageBox1UIView(Clone)/Panel/Cancel/Text: text \"取消\"", output);
                // Only the output after the click's echo is searched, so the quit must come from
                // pressing Confirm and not from earlier.
                Assert.Contains("Application.Quit", output.Substring(output.IndexOf("> click", StringComparison.Ordinal)));
            }
        }

        [Fact]
        public void PromptAndBubbleShowTheirTextsForTwoSeconds()
        {
            Signals.ShowPromptSignal.Dispatch("prompt text");
            // The bubble is parented under UIPrefabRoot, which is why its path starts there.
            Signals.QiPaoSignal.Dispatch("bubble text", Model.UIPrefabRoot);
            var shown = _game.Run("frames 1", "show");
            Assert.Contains("UIPrefabRoot/Prompt/Text: text \"prompt text\"", shown);
            Assert.Contains("UIPrefabRoot/QiPao(Clone)/Text: text \"bubble text\"", shown);

            // At 16 ms a frame, 130 frames is 2080 ms, just past the two seconds both texts stay
            // up.
            var later = _game.Run("frames 130", "show");
            Assert.DoesNotContain("prompt text", later);
            Assert.DoesNotContain("bubble text", later);
        }

        [Fact]
        public void BannerShowsTheShippedRowsInTurnWhileAScreenIsUp()
        {
            using (var host = new HostProcess())
            {
                // BrickMain shows within the first second; a notice starts 5 s after and each
                // takes 8 s (5 shown, 3 hidden).
                var output = host.Run("frames 480", "show", "frames 540", "show", "frames 480", "show");
                // Only banner lines are kept; a show during a hidden gap prints none. At 16 ms a
                // frame the shows come at about 7.7 s, 16.3 s and 24.0 s, each inside the 5 s
                // shown window of the first, second and third notice, so exactly three lines in
                // row order are expected.
                var banner = output.Split('\n').Where(l => l.StartsWith("UICanvas/Overlay/GuangBoColumn/Text")).ToArray();
                Assert.Equal(new[]
                {
                    "UICanvas/Overlay/GuangBoColumn/Text: text \"欢迎来到方块合成！相同数字的方块相撞就能合成更大的数字。\"",
                    "UICanvas/Overlay/GuangBoColumn/Text: text \"玩游戏就有机会领取红包，快来试试手气吧！\"",
                    "UICanvas/Overlay/GuangBoColumn/Text: text \"合成的数字越大得分越高，挑战你的最高分！\"",
                }, banner);
            }
        }

        [Fact]
        public void BannerStopsWhenTheSettingHidesEveryNotice()
        {
            // GuangBoModel is shared, so its shipped list is copied first and the running cycle is
            // stopped before the list is swapped.
            var banner = Singleton<GuangBoModel>.Instance;
            var shipped = banner.DefaultChannelGuangBoInfos.ToList();
            banner.StopGuangBo();
            banner.DefaultChannelGuangBoInfos.Clear();
            // One replacement per shipped row, numbered from 1.
            banner.DefaultChannelGuangBoInfos.AddRange(shipped.Select((info, i) => new GuangBoInfo(true, i + 1, true)));
            Singleton<LoginModel>.Instance.IsGuangBoShow = false;
            try
            {
                // Every notice may be turned off and the setting hides them: none shows.
                banner.PlayGuangBo();
                // 600 frames is 9.6 s, past the 5 s start delay, so a notice would have shown if
                // any were allowed.
                _game.Run("frames 600");
                Assert.False(Model.GuangBoColumn.activeSelf);
            }
            finally
            {
                // Flag, list and play are all restored so the banner keeps running for later
                // tests.
                Singleton<LoginModel>.Instance.IsGuangBoShow = true;
                banner.DefaultChannelGuangBoInfos.Clear();
                banner.DefaultChannelGuangBoInfos.AddRange(shipped);
                banner.PlayGuangBo();
            }
        }

        [Fact]
        public void RedDotsLightAndClearANodeAndItsAncestors()
        {
            // Ids 9100 to 9103 stand apart from the game's own red dots. The arguments read as
            // node, child and parent, with 0 for none, and 9101 is registered once for each child.
            var dots = Singleton<UIRedPointManager>.Instance;
            // root 9100 → mid 9101 → leaves 9102, 9103
            dots.InitRedPoint(9100, 9101, 0);
            dots.InitRedPoint(9101, 9102, 9100);
            dots.InitRedPoint(9101, 9103, 9100);
            dots.InitRedPoint(9102, 0, 9101);
            dots.InitRedPoint(9103, 0, 9101);
            // Reads the four nodes in id order as 1 or 0. For example "1101" means 9100, 9101 and
            // 9103 are lit and 9102 is not.
            Func<string> lit = () => string.Concat(new[] { 9100, 9101, 9102, 9103 }.Select(id => dots.GetShowOrHideRedPointByRedId(id) ? "1" : "0"));

            // Lighting a leaf lights its ancestors. Clearing 9102 alone leaves 9101 and 9100 lit,
            // because 9103 still is.
            dots.SetRedPoint(9102, true);
            dots.SetRedPoint(9103, true);
            Assert.Equal("1111", lit());
            dots.SetRedPoint(9102, false);
            Assert.Equal("1101", lit());
            // Clears 9101, the leaves below it and the root above.
            dots.SetAllRedPointFalseFromSelfId(9101);
            Assert.Equal("0000", lit());

            // A hidden node whose child is still lit: clearing from it still reaches the child
            // and the ancestors.
            dots.SetRedPoint(9102, true);
            // Hiding 9101 directly leaves "1010": the root stays lit for 9102.
            dots.SetRedPoint(9101, false);
            Assert.Equal("1010", lit());
            dots.SetAllRedPointFalseFromSelfId(9101);
            Assert.Equal("0000", lit());
        }

        [Fact]
        public void PopUpsStackOneLayerAboveTheViewBelowButTopLayersStay()
        {
            // BrickSetting sits on DefaultPlus1, so BrickRestart opened over it gets DefaultPlus2.
            _game.Run("click Setting", "frames 2");
            Signals.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.BrickRestart });
            _game.Run("frames 2");
            Assert.Equal("DefaultPlus2", ActiveView(UIDefine.Name.BrickRestart).Canvas.sortingLayerName);
            // The canvas is an instance made for that layer, named after it.
            Assert.Equal("DefaultPlus2(Clone)", ActiveView(UIDefine.Name.BrickRestart).Canvas.name);

            Signals.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.MessageBox3 });
            _game.Run("frames 2");
            // A message box stays on UITop rather than taking DefaultPlus3.
            Assert.Equal("UITop", ActiveView(UIDefine.Name.MessageBox3).Canvas.sortingLayerName);

            // Closed from the top down; afterwards BrickMain must be the only active view.
            _game.Run("click MessageBox3UIView(Clone)/Quit", "click BrickRestartUIView(Clone)/Panel/Close", "click BrickSettingUIView(Clone)/Panel/close", "frames 2");
            Assert.Equal(new[] { UIDefine.Name.BrickMain }, Model.ActiveUIViews.Select(s => s.UIName));
        }

        [Fact]
        public void ClosedScreenStaysCachedUntilItsTimeRunsOutThenIsBuiltAgain()
        {
            // Open and close once to put BrickSetting in the cache.
            _game.Run("click Setting", "frames 2", "click BrickSettingUIView(Clone)/Panel/close", "frames 2");
            var cached = Model.CachedUIViewDict[UIDefine.Name.BrickSetting];
            var view = cached.UILoadState.UIView;
            // Seconds until the cache entry's destroy time on the run-time clock. For example, if
            // left is 60, the next step runs (60 − 1) / 0.016 = 3687 frames, about a second short
            // of expiry.
            var left = cached.DestroyTimeInSeconds - ManagerMediator.SystemTimeManager.GetCurrentRunTimeBySeconds();
            Assert.True(left >= 60, "cached for " + left + " s");

            // SystemTimeManager counts whole milliseconds: 16 a frame.
            _game.Run("frames " + (int)((left - 1) / 0.016f));
            Assert.True(Model.CachedUIViewDict.ContainsKey(UIDefine.Name.BrickSetting));
            // The != on a Unity object reads a destroyed object as null, so this checks the view
            // still exists.
            Assert.True(view != null);

            // The expiry scan runs every 10 s of run time.
            _game.Run("frames 750");
            // 750 frames is 12 s, longer than the remaining second plus one 10 s scan, so a scan
            // must have run after expiry.
            Assert.False(Model.CachedUIViewDict.ContainsKey(UIDefine.Name.BrickSetting));
            Assert.True(view == null);

            _game.Run("click Setting", "frames 2");
            var rebuilt = ActiveView(UIDefine.Name.BrickSetting);
            // After expiry a new instance is built, not the old one.
            Assert.True(rebuilt != null && !ReferenceEquals(rebuilt, view));
            _game.Run("click BrickSettingUIView(Clone)/Panel/close", "frames 2");
        }
    }
}
