/*
 * Names every UI screen, lists the cache and open types, and through NameDefineDict maps each name
 * to its view class and a GameObject slot that is null in every entry. TypeNameDict inverts that
 * map once, on its first read, and keeps the result for all later calls. UILoadState holds one
 * screen's load: its name, its config data, its loader and, once created, its view, which
 * DoDispose destroys.
 */
using UnityEngine;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// A static holder only: nested enums, the screen table and its reverse lookup.
    /// </summary>
    public static class UIDefine
    {
        /// <summary>
        /// Every value is set explicitly and they run from 0 to 37 without gaps, so adding a member
        /// at the end renumbers nothing. Thirteen names have no NameDefineDict entry:
        /// BeginnerGuide, CreateHuman, HallMain, LanguageSwitch, LoginChooseServer, EditorBuilder
        /// and the seven from AchievementNew on.
        /// </summary>
        public enum Name
        {
            // 新手引导 已废弃
            BeginnerGuide = 0,

            // 捏脸 已废弃
            CreateHuman = 1,

            // 大厅主界面
            HallMain = 2,

            // 筹码  已废弃
            ChipMain = 3,

            // 砖块游戏主界面
            BrickMain = 4,

            // 砖块升级
            BrickLevelUp = 5,

            // 高兴花
            BrickGeXingHua = 6,

            // 大转盘
            BrickTurntable = 7,

            // 大桌子赢赛车
            BrickTable = 8,

            // 游戏结束
            BrickEnd = 9,

            // 重新开始游戏
            BrickRestart = 10,

            // 成功
            BrickGetSomethingSuccess = 11,

            // 砖块设置
            BrickSetting = 12,

            // 红包提现记录
            RedPacketTiXianJiLu = 13,

            // 红包提现
            RedPacketTiXian = 14,

            // 版本更新
            BrickUpdateVersion = 15,

            // 防沉迷
            AntiAddiction = 16,

            // 实名认证
            RealNameAuthentication = 17,

            // 隐私政策
            PrivateAgreement = 18,

            // 多语言切换
            LanguageSwitch = 19,

            // 登录
            Login = 20,

            // 选择登录服务器
            LoginChooseServer = 21,

            // 消息窗口
            MessageBox = 22,

            // 消息窗口1
            MessageBox1 = 23,

            // 消息窗口2
            MessageBox2 = 24,

            // 消息窗口3
            MessageBox3 = 25,

            // 消息文本窗口
            MessageTextBox = 26,

            // 商店购买窗口
            MessageBoxBuy = 27,

            // 连接服失败消息窗口
            MessageBoxConnection = 28,

            // 、场景Loading
            SceneLoading = 29,

            // 编辑器编译界面
            EditorBuilder = 30,

            // 以下界面不可重复打开 (UIView.CanBackOpenTo)
            AchievementNew = 31,
            /// <summary>
            /// NewLogin is a separate name from Login (20), and only Login has a view class in
            /// NameDefineDict.
            /// </summary>
            NewLogin = 32,
            NewStore = 33,
            NewBag = 34,
            NewSetting = 35,
            HelpNew = 36,
            /// <summary>
            /// This is the last member. A name appended after it would take 38, and without a
            /// NameDefineDict entry it would have no view class and no reverse lookup.
            /// </summary>
            NewFormation = 37
        }

        /// <summary>
        /// 界面缓存时长，值为缓存秒数
        /// </summary>
        public enum ChacheType
        {
            /// <summary>
            /// ShortTimeCache is the only member and, being 0, it is also the default value of an
            /// unset ChacheType.
            /// </summary>
            ShortTimeCache = 0
        }

        /// <summary>
        /// FullScreen is 0, so an OpenType field that was never set reads as FullScreen.
        /// </summary>
        public enum OpenType
        {
            FullScreen = 0,
            PopUp = 1
        }

        /// <summary>
        /// Each entry pairs a view class with a GameObject that is null throughout. The collection
        /// initializer calls Add, so two entries with the same name would throw while UIDefine's
        /// static fields are set up, and any use of UIDefine would then fail. ChipMain, though
        /// marked as abandoned, still maps to ChipMainUIView in the Activity namespace.
        /// </summary>
        public static readonly System.Collections.Generic.IDictionary<Name,
                System.Collections.Generic.KeyValuePair<System.Type, GameObject>>
            NameDefineDict =
                new System.Collections.Generic.Dictionary<Name,
                    System.Collections.Generic.KeyValuePair<System.Type, GameObject>>()
                {
                    {
                        Name.BrickMain,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.BrickMainUIView), null)
                    },
                    {
                        Name.BrickLevelUp,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.BrickLevelUpUIView), null)
                    },
                    {
                        Name.BrickGeXingHua,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.BrickGeXingHuaUIView), null)
                    },
                    {
                        Name.BrickTurntable,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.TurntableUIView), null)
                    },
                    {
                        Name.BrickTable,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.BrickTableUIView), null)
                    },
                    {
                        Name.BrickSetting,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.BrickSettingUIView), null)
                    },
                    {
                        Name.ChipMain,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Activity.ChipMainUIView), null)
                    },
                    {
                        Name.BrickEnd,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.BrickEndUIView), null)
                    },
                    {
                        Name.BrickRestart,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.BrickRestartUIView), null)
                    },
                    {
                        Name.BrickGetSomethingSuccess,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.BrickGetSomethingSuccessUIView), null)
                    },
                    {
                        Name.BrickUpdateVersion,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.BrickUpdateVersionUIView), null)
                    },
                    {
                        Name.RedPacketTiXian,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.RedPacketTiXianUIView), null)
                    },
                    {
                        Name.RedPacketTiXianJiLu,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Brick.RedPacketTiXianJiLuUIView), null)
                    },
                    {
                        Name.AntiAddiction,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Player.AntiAddictionUIView), null)
                    },
                    {
                        Name.RealNameAuthentication,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Player.RealNameAuthenticationUIView), null)
                    },
                    {
                        Name.PrivateAgreement,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Player.PrivateAgreementUIView), null)
                    },
                    {
                        Name.Login,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Login.LoginUIView), null)
                    },
                    {
                        Name.MessageBox,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(MessageBoxUIView), null)
                    },
                    {
                        Name.MessageBox1,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(MessageBox1UIView), null)
                    },
                    {
                        Name.MessageBox2,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(MessageBox2UIView), null)
                    },
                    {
                        Name.MessageBox3,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(MessageBox3UIView), null)
                    },
                    {
                        Name.MessageTextBox,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(MessageTextBoxUIView), null)
                    },
                    {
                        Name.MessageBoxBuy,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(MessageBoxBuyUIView), null)
                    },
                    {
                        Name.MessageBoxConnection,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(MessageBoxConnectionUIView), null)
                    },
                    {
                        Name.SceneLoading,
                        new System.Collections.Generic.KeyValuePair<System.Type, GameObject>(
                            typeof(com.bribevex.Context.Game.Scene.SceneLoadingUIView), null)
                    },
                }; //界面配置字典


        /// <summary>
        /// Cache for the reverse map; it stays null until TypeNameDict is first read.
        /// </summary>
        private static System.Collections.Generic.IDictionary<System.Type, Name> _typeNameDict;

        /// <summary>
        /// Looks up a screen name by view class: typeof(MessageBoxUIView) gives Name.MessageBox
        /// (22). A class not in NameDefineDict makes the indexer throw KeyNotFoundException, so use
        /// TryGetValue for such classes.
        /// </summary>
        public static System.Collections.Generic.IDictionary<System.Type, Name> TypeNameDict
        {
            get
            {
                // After the first build the same instance is returned, so entries added to
                // NameDefineDict later never show up here.
                if (null != _typeNameDict)
                {
                    return _typeNameDict;
                }

                // Gets one entry per distinct view class. With the current table all 25 classes
                // differ, so it ends with 25 entries.
                _typeNameDict = new System.Collections.Generic.Dictionary<System.Type, Name>();
                foreach (var nameDefine in NameDefineDict)
                {
                    // When two names share a view class, the name enumerated first keeps it, and
                    // each later one is logged and then skipped.
                    if (_typeNameDict.ContainsKey(nameDefine.Value.Key))
                    {
                        // Only the repeated Type is logged, not the name that was skipped.
                        Common.LogManager.LogError(nameDefine.Value.Key);
                        continue;
                    }

                    // Add would throw on a repeated key, but the ContainsKey check above already
                    // skips every repeat.
                    _typeNameDict.Add(nameDefine.Value.Key, nameDefine.Key);
                }

                return _typeNameDict;
            }
        }
    }

    /// <summary>
    /// 界面加载动态数据
    /// </summary>
    public class UILoadState
    {
        public UIDefine.Name UIName;
        /// <summary>
        /// Config record from UIConfig for this screen; DoDispose doesn't use it.
        /// </summary>
        public UIConfig.UIData UIData;
        /// <summary>
        /// Null until the screen's view exists; DoDispose checks it to decide whether there is
        /// anything to destroy.
        /// </summary>
        public UIView UIView;
        /// <summary>
        /// DoDispose releases this loader through UIView.DestroyUI once a view was created.
        /// </summary>
        public SDK.AbstractResourceLoader UIResourceLoader;

        /// <summary>
        /// 销毁界面加载数据
        /// </summary>
        public void DoDispose()
        {
            // A load disposed before its view was created ends here, and this method leaves
            // UIResourceLoader untouched.
            if (null == UIView)
            {
                return;
            }

            // UIView isn't cleared afterwards, so calling DoDispose twice calls DestroyUI twice on
            // the same view.
            UIView.DestroyUI();
        }
    }
}
