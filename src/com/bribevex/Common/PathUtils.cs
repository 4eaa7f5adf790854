/*
 * Gathers the game's disk locations and resource paths in one place, along with helpers that
 * build, convert and manage them. Static fields read Unity's persistent-data and data folders
 * once, when the class is first used, and derive the temp, archive, download-cache and config file
 * paths from them. The static constructor then makes sure the archive folder exists. Hundreds of
 * get-only properties each join a folder constant, such as Prefabs/UIs, with a fixed relative name
 * through CombinePath, giving forward-slash paths relative to the Resources root. The conversion
 * methods map between full disk paths, Assets-relative paths, Resources-relative paths, archive
 * paths and flattened bundle keys, using CombinePath and MakeRelativePath. The remaining helpers
 * create, copy, move, list and delete folders and files; several of them log and return an empty
 * result when the path given is not a directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 路径工具类
    /// </summary>
    public static class PathUtils
    {
        /// <summary>
        /// 可读写根路径
        /// /data/data/com.bribevex.tanke.zero/files
        /// </summary>
        public static readonly string PersistentDataPath = Application.persistentDataPath;

        /// <summary>
        /// 临时目录
        /// </summary>
        public static readonly string TempPath = CombinePath(PersistentDataPath, "temp");

        /// <summary>
        /// 游戏录像目录
        /// </summary>
        public static readonly string GameRecordPath = CombinePath(PersistentDataPath, "GameRecord");

        /// <summary>
        /// 分享目录
        /// </summary>
        public static readonly string SharePath = CombinePath(PersistentDataPath, "Share");

        /// <summary>
        /// 程序所在的路径
        /// Unity编辑器下该路径指向项目的Assets文件夹
        /// Xcode打包下该路径指向工作空间的Data目录
        /// /data/app/com.bribevex.tanke.zero/base.apk
        /// </summary>
        public static string RootPath
        {
            // Computed on each read rather than stored, so it does not depend on where AssetsPath
            // sits in the static field order. The result comes from CombinePath, so its '..'
            // segments and its trailing slash are left unresolved.
            get
            {
                // This is a case-sensitive substring test anywhere in the data path, not a check
                // of the last folder name. An editor data path of /work/Shell/Game/Assets matches
                // and climbs two levels; /work/Game/Assets does not match and climbs one.
                if (AssetsPath.Contains("Shell"))
                {
                    // Example: /work/Shell/Game/Assets gives /work/Shell/Game/Assets/../../, which
                    // the file system resolves to /work/Shell/.
                    return CombinePath(AssetsPath, "../../");
                }
                else
                {
                    // Example: /proj/Assets gives /proj/Assets/../, which resolves to the project
                    // folder /proj/. BuildPackageDataFilePath at the end of the class builds on
                    // this value.
                    return CombinePath(AssetsPath, "../");
                }
            }
        }

        /// <summary>
        /// 资产目录名称
        /// </summary>
        public const string AssetsName = "Assets";

        /// <summary>
        /// 资源目录名称
        /// </summary>
        private const string ResourcesName = "Resources";

        /// <summary>
        /// 流式数据目录名称
        /// </summary>
        private const string StreamingAssetsName = "StreamingAssets";

        /// <summary>
        /// 项目的Assets目录，工作目录
        /// Path.GetFullPath (Application.dataPath)
        /// Unity编辑器下该路径指向项目的Assets文件夹
        /// Xcode打包下该路径指向工作空间的Data目录
        /// /data/app/com.bribevex.tanke.zero/base.apk!assets
        /// </summary>
        public static readonly string AssetsPath = Application.dataPath;

        /// <summary>
        /// 流式资产目录
        /// Path.GetFullPath (Application.streamingAssetsPath)
        /// /data/app/com.bribevex.tanke.zero/base.apk!assets/
        /// </summary>
        public static readonly string StreamingAssetsPath = Application.dataPath + "!assets";

        /// <summary>
        /// 文件WWW访问协议的前缀
        /// 使用WWW类加载的资源路径前缀
        /// jar:file:///data/app/com.bribevex.tanke.zero/base.apk!/assets/
        /// </summary>
        public static readonly string StreamingAssetsWWWPath = Application.streamingAssetsPath + Path.DirectorySeparatorChar;

        /// <summary>
        /// 资产路径下的资源目录
        /// </summary>
        public const string ResourcesAssetPath = AssetsName + "/" + ResourcesName;

        /// <summary>
        /// 资产路径下的场景目录
        /// </summary>
        public const string ScenesAssetPath = AssetsName + "/Scenes";

        #region 资源目录

        #region 原生资源目录

        /// <summary>
        /// 字节码目录
        /// </summary>
        public const string BytesResourcePath = "Bytes";

        /// <summary>
        /// 配置文件目录
        /// </summary>
        public const string ConfigsResourcePath = "Configs";

        /// <summary>
        /// 音频目录
        /// </summary>
        public const string AudiosResourcePath = "Audios";

        /// <summary>
        /// 数据库目录
        /// </summary>
        public const string DatabasesResourcePath = "Databases";

        #endregion

        #region 预设资源目录

        /// <summary>
        /// 预设目录
        /// </summary>
        public const string PrefabsResourcePath = "Prefabs";

        /// <summary>
        /// 灯光预设目录
        /// </summary>
        public const string PrefabsLightsResourcePath = "Prefabs/Lights";

        /// <summary>
        /// 相机预设目录
        /// </summary>
        public const string PrefabsCamerasResourcePath = "Prefabs/Cameras";

        /// <summary>
        /// 特效预设目录
        /// </summary>
        public const string PrefabsEffectsResourcePath = "Prefabs/Effects";

        /// <summary>
        /// UI特效预设目录
        /// </summary>
        public const string PrefabsUIEffectsResourcePath = "Prefabs/UIEffects";

        /// <summary>
        /// 场景预设目录
        /// </summary>
        public const string PrefabsScenesResourcePath = "Prefabs/Scenes";

        /// <summary>
        /// 交费场景预设目录
        /// </summary>
        public const string PrefabsJiaoFeiResourcePath = "Prefabs/Scenes/JiaoFei";
        /// <summary>
        /// 坦克预设目录
        /// </summary>
        public const string PrefabsRolesTankResourcePath = "Prefabs/Roles/Tank";

        /// <summary>
        /// 界面预设目录
        /// </summary>
        public const string PrefabsUIsResourcePath = "Prefabs/UIs";

        /// <summary>
        /// 方块3D预设目录
        /// </summary>
        public const string PrefabsBrick3DsResourcePath = "Prefabs/Brick3D";

        #endregion

        #region UI资源目录

        /// <summary>
        /// Widgets目录
        /// </summary>
        public const string PrefabsUIsWidgetsResourcePath = "Prefabs/UIs/Widgets";

        /// <summary>
        /// 图集目录
        /// </summary>
        public const string UISpritesResourcePath = "UI/Atlases";

        /// <summary>
        /// UI皮肤资源目录
        /// </summary>
        public const string UISkinsResourcePath = "UI/Skins";

        /// <summary>
        /// UI材料资源目录
        /// </summary>
        public const string UIMaterialsResourcePath = "UI/Materials";

        /// <summary>
        /// UI贴图资源目录
        /// </summary>
        public const string UITexturesResourcePath = "UI/Textures";

        /// <summary>
        ///  UI动画资源目录
        /// </summary>
        public const string EffectUIAnimationsNonReferencesPath = "EffectsUI/Animations/NonReferences";

        #endregion

        #region 特效资源目录

        /// <summary>
        /// 模型目录
        /// </summary>
        public const string ModelsResourcePath = "Models";

        /// <summary>
        /// 特效贴图资源目录
        /// </summary>
        public const string EffectsTexturesResourcePath = "Effects/Textures";
        /// <summary>
        /// Rooted at EffectsUI, the same top folder as EffectUIAnimationsNonReferencesPath, and not
        /// under Effects like EffectsTexturesResourcePath above it.
        /// </summary>
        public const string EffectsUIsTexturesResourcePath = "EffectsUI/Textures";
        #endregion

        #region 坦克材质资源目录

        /// <summary>
        /// 坦克材质资源目录
        /// </summary>
        public const string TankTextureResourcePath = "Models/Roles/Tanks/Textures/Base";

        /// <summary>
        /// 坦克低精度材质资源目录
        /// </summary>
        public const string TankLowTextureResourcePath = "Models/Roles/Tanks/Textures/Base_Low";

        /// <summary>
        /// 坦克混合材质资源目录
        /// </summary>
        public const string TankBlendTextureResourcePath = "Models/Roles/Tanks/Textures/Blend";

        /// <summary>
        /// 坦克遮罩材质资源目录
        /// </summary>
        public const string TankMaskTextureResourcePath = "Models/Roles/Tanks/Textures/Mask";

        #endregion

        #region 多语言配置表文件资源路径

        /// <summary>
        /// 公共表格文件资源路径
        /// </summary>
        public static readonly string PublicTableFileResourcePath = CombinePath(BytesResourcePath, "PublicTableData.bytes");

        /// <summary>
        /// 客户端表格文件资源路径
        /// </summary>
        public static readonly string ClientTableFileResourcePath = CombinePath(BytesResourcePath, "ClientTableData.bytes");

        /// <summary>
        /// 语言文件资源路径
        /// </summary>
        public static readonly string LanguageTableFileResourcePath = CombinePath(BytesResourcePath, "LanguageTableData.bytes");

        /// <summary>
        /// 所有配置文件资源路径
        /// </summary>
        public static readonly string AllConfigFileResourcePath = CombinePath(BytesResourcePath, "AllConfigData.bytes");
        #endregion
        #endregion

        #region 外部路径

        /// <summary>
        /// 档案目录
        /// </summary>
        public static readonly string ArchivePath = CombinePath(PersistentDataPath, "archive");

        /// <summary>
        /// 下载档案目录，按应用版本区分
        /// </summary>
        public static readonly string DownloadArchivePath = CombinePath(ArchivePath, Version.GetAndroidAppVersion());

        /// <summary>
        /// 确保档案目录存在
        /// </summary>
        static PathUtils()
        {
            // C# runs every static field initializer before this body, including those declared
            // after the constructor, so ArchivePath and every path built from it are already set
            // here. Only the archive root is created. That covers AppInfoFilePath and the other
            // files placed directly in it, but versioned subfolders such as DownloadArchivePath
            // are not created by this call.
            DirectoryCreate(ArchivePath, true);
        }

        /// <summary>
        /// 应用信息文件名称
        /// </summary>
        public const string AppInfoName = "appinfo.json";

        /// <summary>
        /// 应用信息文件路径
        /// </summary>
        public static readonly string AppInfoFilePath = CombinePath(ArchivePath, AppInfoName);

        /// <summary>
        /// 补丁版本文件名称
        /// </summary>
        public const string PatchVersionName = "patchversion.json";

        /// <summary>
        /// 补丁版本文件路径
        /// </summary>
        public static string PatchVersionPath = CombinePath(ArchivePath, PatchVersionName);

        /// <summary>
        /// 公告展示文件名称
        /// </summary>
        public static string AfficheFileName = "affiche.json";
        /// <summary>
        /// 公告展示文件名称
        /// </summary>
        public const string AfficheAfterLoginFileName = "afficheAfterLogin.json";

        /// <summary>
        /// 公告展示文件路径
        /// </summary>
        public static string AfficheFilePath = CombinePath(ArchivePath, AfficheFileName);
        /// <summary>
        /// 公告展示文件路径
        /// </summary>
        public static readonly string AfficheAfterLoginFilePath = CombinePath(ArchivePath, AfficheAfterLoginFileName);

        /// <summary>
        /// 来自线上服务器可使用的服务器列表文件名称
        /// </summary>
        public static string ServerListFileName = "serverlist.json";
        /// <summary>
        /// 来自线上服务器可使用的服务器列表文件路径
        /// </summary>
        public static string ServerListFilePath = CombinePath(ArchivePath, ServerListFileName);


        /// <summary>
        /// Replaces the server list file name and recomputes ServerListFilePath from it. Both
        /// fields are static, so every later reader sees the new path. Assigning ServerListFileName
        /// directly would leave the path pointing at the old name, because the path was computed
        /// once, when the type was initialised.
        /// </summary>
        public static void SetServerList(string serverList)
        {
            ServerListFileName = serverList;
            // Must come after the assignment above, because the path is built from the field's new
            // value. Example: passing serverlist_test.json gives
            // <ArchivePath>/serverlist_test.json.
            ServerListFilePath = CombinePath(ArchivePath, ServerListFileName);
        }
        /// <summary>
        /// 更新版本信息表文件名称
        /// </summary>
        public static string UpdateTableDataName = "updatetable.bytes";
        /// <summary>
        /// 更新版本信息表文件路径
        /// </summary>
        public static string UpdateTableDataPath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), UpdateTableDataName);

        /// <summary>
        /// 更新资源表文件名称
        /// </summary>
        public static string UpdateConfigName = "updateconfig.bytes";
        /// <summary>
        /// 更新资源表文件路径
        /// </summary>
        public static string UpdateConfigPath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), UpdateConfigName);

        /// <summary>
        /// 注入修复代码文件名称
        /// </summary>
        public static string InjectFixCodeName = "assembly-csharp.patch.bytes";
        /// <summary>
        /// 注入修复代码文件路径
        /// </summary>
        public static string InjectFixCodePath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), InjectFixCodeName);

        /// <summary>
        /// 成语文件夹名称
        /// </summary>
        public static string IdiomFolderName = "idioms";

        /// <summary>
        /// 成语任务文件夹名称
        /// </summary>
        public static string IdiomMissionFolderName = "mission";

        /// <summary>
        /// 成语解释文件夹名称
        /// </summary>
        public static string IdiomExplainFolderName = "idiomsExplain";
        /// <summary>
        /// 成语词典文件夹名称
        /// </summary>
        public static string IdiomDictionariesName = "idiomDictionaries";

        /// <summary>
        /// 修炼词典文件夹名称
        /// </summary>
        public static string IdiomXiuLianDictionariesName = "xiulian";
        /// <summary>
        /// 成语修炼文件夹名称
        /// </summary>
        public static string IdiomXiuLianName = "idiomsXiuLian";
        /// <summary>
        /// 成语文件夹路径
        /// </summary>
        public static string IdiomFolderPath = CombinePath(ArchivePath, IdiomFolderName);

        /// <summary>
        /// 成语任务文件夹路径
        /// </summary>
        public static string IdiomMissionFolderPath = CombinePath(ArchivePath, IdiomMissionFolderName);

        /// <summary>
        /// 成语解释文件夹路径
        /// </summary>
        public static string IdiomExplainFolderPath = CombinePath(ArchivePath, IdiomExplainFolderName);
        /// <summary>
        /// 成语词典文件夹路径
        /// </summary>
        public static string IdiomDictionariesFolderPath = CombinePath(ArchivePath, IdiomDictionariesName);
        /// <summary>
        /// 修炼词典文件夹路径
        /// </summary>
        public static string IdiomXiuLianDictionariesFolderPath = CombinePath(ArchivePath, IdiomXiuLianDictionariesName);
        /// <summary>
        /// 成语修炼文件夹路径
        /// </summary>
        public static string IdiomXiuLianFolderPath = CombinePath(ArchivePath, IdiomXiuLianName);

        /// <summary>
        /// 成语CDN文件夹名称
        /// </summary>
        public static string IdiomCDNFilePath = "https://cdn.example/tetris/mission/tetris{0}.json";

        #endregion
        #region 壳包内的文件目录
        /// <summary>
        /// Declared const, so it is joined with + at compile time instead of through CombinePath,
        /// which a constant cannot call. The separator is therefore written in by hand, and the
        /// value is Bytes/ShellAllTableData.bytes.
        /// </summary>
        public const string ShellAllTableFileResourcePath = BytesResourcePath + "/ShellAllTableData.bytes";//壳包内的表格文件资源路径
        /// <summary>
        /// Uses the same compile-time join, giving Bytes/ShellAllConfigData.bytes, which sits in
        /// the same Bytes folder as AllConfigFileResourcePath.
        /// </summary>
        public const string ShellAllConfigFileResourcePath = BytesResourcePath + "/ShellAllConfigData.bytes";//壳包内的配置文件资源路径
        /// <summary>
        /// Resolves to Prefabs/UIs/UICanvas.prefab, so IsUIPrefabPath reports it as a UI prefab.
        /// Unlike most UI entries in this class, it keeps the .prefab extension.
        /// </summary>
        public const string UICanvasResourcePath = PrefabsUIsResourcePath + "/UICanvas.prefab";//壳包内的UIcanvas资源路径
        #endregion
        #region 资源包所使用的资源

        /// <summary>
        /// Configs/UIs目录
        /// </summary>
        public static string UIConfigsResourcePath
        {
            // Rebuilt on every read, giving Configs/UIs. UIConfigResourcePath and
            // UIDynamicEffectConfigResourcePath build on it, so changing this folder moves both
            // files.
            get
            {
                return CombinePath(ConfigsResourcePath, "UIs");
            }
        }

        /// <summary>
        /// Configs/Scenes目录
        /// </summary>
        public static string SceneConfigsResourcePath
        {
            // Gives Configs/Scenes; GlobalSceneConfigResourcePath appends its file name to this.
            get
            {
                return CombinePath(ConfigsResourcePath, "Scenes");
            }
        }

        /// <summary>
        /// Configs/FuBen目录
        /// </summary>
        public static string FuBenConfigsResourcePath
        {
            // Gives Configs/FuBen, a sibling of the UIs and Scenes config folders under
            // ConfigsResourcePath.
            get
            {
                return CombinePath(ConfigsResourcePath, "FuBen");
            }
        }

        /// <summary>
        /// Bytes/BeginnerGuideFirstBattleRecord.bytes，新手引导第一次战斗录像
        /// </summary>
        public static string BeginnerGuideFirstBattleRecordResourcePath
        {
            // Relative to the Resources root like the other Bytes entries, and it keeps the .bytes
            // extension: Bytes/BeginnerGuideFirstBattleRecord.bytes.
            get
            {
                return CombinePath(BytesResourcePath, "BeginnerGuideFirstBattleRecord.bytes");
            }
        }

        /// <summary>
        /// Bytes/BeginnerGuideSecondBattleRecord.bytes，新手引导第二次战斗录像
        /// </summary>
        public static string BeginnerGuideBattleSecondRecordResourcePath
        {
            get
            {
                return CombinePath(BytesResourcePath, "BeginnerGuideSecondBattleRecord.bytes");
            }
        }

        /// <summary>
        /// ZJMonsterBattleRecord.bytes，庄家怪物第一次战斗录像
        /// </summary>
        public static string ZJMonsterBattleRecordResourcePath
        {
            get
            {
                return CombinePath(BytesResourcePath, "ZJMonsterBattleRecord.bytes");
            }
        }

        /// <summary>
        /// ZhenYingJunTunBattleRecord.bytes，阵营军团战默认战报录像
        /// </summary>
        public static string ZhenYingJunTunBattleRecordResourcePath
        {
            get
            {
                // Same form as the other recorded battles:
                // Bytes/ZhenYingJunTuanBattleRecord.bytes.
                return CombinePath(BytesResourcePath, "ZhenYingJunTunBattleRecord.bytes");
            }
        }

        /// <summary>
        /// UIConfig.json
        /// </summary>
        public static string UIConfigResourcePath
        {
            get
            {
                // Built in two levels: UIConfigsResourcePath supplies Configs/UIs and this getter
                // adds the file, giving Configs/UIs/UIConfig.json.
                return CombinePath(UIConfigsResourcePath, "UIConfig.json");
            }
        }

        /// <summary>
        /// UIDynamicEffectConfig.json
        /// </summary>
        public static string UIDynamicEffectConfigResourcePath
        {
            get
            {
                // The last segment already contains a slash, and CombinePath copies it through
                // unchanged, giving Configs/UIs/UIEffect/UIDynamicEffectConfig.json.
                return CombinePath(UIConfigsResourcePath, "UIEffect/UIDynamicEffectConfig.json");
            }
        }

        /// <summary>
        /// GlobalScene.json
        /// </summary>
        public static string GlobalSceneConfigResourcePath
        {
            get
            {
                // Gives Configs/Scenes/GlobalScene.json by way of SceneConfigsResourcePath.
                return CombinePath(SceneConfigsResourcePath, "GlobalScene.json");
            }
        }

        /// <summary>
        /// ShareImage.bytes
        /// </summary>
        public static string ShareResourcePath
        {
            get
            {
                // A Resources-relative path (Bytes/ShareImage.bytes). ShareDocumentPath below is
                // different: it is an absolute file under the persistent data folder.
                return CombinePath(BytesResourcePath, "ShareImage.bytes");
            }
        }

        /// <summary>
        /// 分享路径
        /// </summary>
        public static string ShareDocumentPath
        {
            get
            {
                // Absolute and writable: PersistentDataPath plus ShareImage.jpg. The file sits
                // directly in the persistent root, not in the SharePath folder declared near the
                // top.
                return CombinePath(PersistentDataPath, "ShareImage.jpg");
            }
        }

        #endregion

        #region UI资源路径

        /// <summary>
        /// FullScreenUIView预设
        /// </summary>
        public static string FullScreenUIViewResourcePath
        {
            get
            {
                // Every widget path here is PrefabsUIsWidgetsResourcePath (Prefabs/UIs/Widgets)
                // plus a subpath that keeps its .prefab extension, for example
                // Prefabs/UIs/Widgets/UIView/FullScreenUIView.prefab. Because the root contains
                // Prefabs/UIs, IsUIPrefabPath is true for all of them.
                return CombinePath(PrefabsUIsWidgetsResourcePath, "UIView/FullScreenUIView.prefab");
            }
        }

        /// <summary>
        /// PopUpUIView预设
        /// </summary>
        public static string PopUpUIViewResourcePath
        {
            get
            {
                // PopUpUIView sits beside FullScreenUIView in Widgets/UIView; they are the only
                // two paths in that subfolder.
                return CombinePath(PrefabsUIsWidgetsResourcePath, "UIView/PopUpUIView.prefab");
            }
        }

        /// <summary>
        /// 超链接图文混排预设
        /// </summary>
        public static string LinkImageTextResourcePath
        {
            get
            {
                // BuiltIn holds the generic widget prefabs and Function, further down, holds the
                // game-specific ones. Both sit under the same Widgets root.
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/LinkImageText.prefab");
            }
        }

        /// <summary>
        /// 图片字文本预设
        /// </summary>
        public static string BmpFontTextResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/BmpFontText.prefab");
            }
        }

        /// <summary>
        /// 渐变色文本预设
        /// </summary>
        public static string GradientTextResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/GradientText.prefab");
            }
        }

        /// <summary>
        /// 内置ScrollView预设
        /// </summary>
        public static string ScrollViewResourcePath
        {
            get
            {
                // Each read builds a new string through CombinePath's StringBuilder. The value
                // never changes, so a caller that reads it often can keep the result.
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/ScrollView.prefab");
            }
        }

        /// <summary>
        /// SmartScrollView预设
        /// </summary>
        public static string SmartScrollViewResourcePath
        {
            get
            {
                // SmartScrollView, MultiSmartScrollView and ToggleSmartScrollView are separate
                // prefabs in BuiltIn, and each property names exactly one of those files.
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/SmartScrollView.prefab");
            }
        }

        /// <summary>
        /// MultiSmartScrollView预设
        /// </summary>
        public static string MultiSmartScrollViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/MultiSmartScrollView.prefab");
            }
        }

        /// <summary>
        /// TextSlider预设
        /// </summary>
        public static string TextSliderResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/TextSlider.prefab");
            }
        }

        public static string EffectUIAnimationsCombetTextsPath {

            // Resolves to EffectsUI/Animations/NonReferences/CombetTexts with no extension.
            // Because it lies under EffectsUI rather than Prefabs, IsUIPrefabPath returns false
            // for it.
            get { return CombinePath(EffectUIAnimationsNonReferencesPath, "CombetTexts"); }
        }
        public static string EffectUITankChouKaAnimationsResourcePath {

            // Unlike the prefab paths, this and the next getter name animator controller assets
            // and keep their .controller extension.
            get { return CombinePath(EffectUIAnimationsNonReferencesPath, "UITank_ChouKa_XiYou_Move.controller"); }
        }
        public static string EffectUITankDrawShowAnimationsResourcePath {

            get { return CombinePath(EffectUIAnimationsNonReferencesPath, "TankDrawShowUIView_1.controller"); }
        }
        /// <summary>
        /// MultiTextSlider预设
        /// </summary>
        public static string MultiTextSliderResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/MultiTextSlider.prefab");
            }
        }

        /// <summary>
        /// ToggleGroup预设
        /// </summary>
        public static string ToggleGroupResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/ToggleGroup.prefab");
            }
        }


        /// <summary>
        /// ToggleSmartScrollView预设
        /// </summary>
        public static string ToggleSmartScrollViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/ToggleSmartScrollView.prefab");
            }
        }

        /// <summary>
        /// UIContent预设
        /// </summary>
        public static string UIContentResourcePath
        {
            get
            {
                // UIContent is the last BuiltIn widget; the entries after it switch to the
                // Function subfolder.
                return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn/UIContent.prefab");
            }
        }

        /// <summary>
        /// 数目选择器预设
        /// </summary>
        public static string CountSelectorResourcePath
        {
            get
            {
                // Function widgets share the prefix Prefabs/UIs/Widgets/Function/. Each literal
                // carries the .prefab extension, so these names differ in form from the
                // extension-free screen element paths further down.
                return CombinePath(PrefabsUIsWidgetsResourcePath, "Function/CountSelector.prefab");
            }
        }


        /// <summary>
        /// 盒子进度条预设
        /// </summary>
        public static string BoxProgressResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "Function/BoxProgress.prefab");
            }
        }

        /// <summary>
        /// 物件图标预设
        /// </summary>
        public static string MatterIconViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "Function/MatterIconView.prefab");
            }
        }

        /// <summary>
        /// 超量物件图标预设
        /// </summary>
        public static string MaxOverLapMatterIconViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "Function/MaxOverLapMatterIconView.prefab");
            }
        }

        /// <summary>
        /// 菜单预设
        /// </summary>
        public static string MenuResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "Function/Menu.prefab");
            }
        }

        /// <summary>
        /// 玩家头像预设
        /// </summary>
        public static string PlayerHeadResourcePath
        {
            get
            {
                // The file name carries a View suffix that the property name leaves out; only the
                // literal ends up in the returned path.
                return CombinePath(PrefabsUIsWidgetsResourcePath, "Function/PlayerHeadView.prefab");
            }
        }

        /// <summary>
        /// 气泡预设
        /// </summary>
        public static string QiPaoResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "Function/QiPao.prefab");
            }
        }

        /// <summary>
        /// Skill相机遮罩预设
        /// </summary>
        public static string CameraMaskResourcePath
        {
            get
            {
                // Built from PrefabsCamerasResourcePath, giving
                // Prefabs/Cameras/Other/CameraMask_Skill.prefab, which IsUIPrefabPath does not
                // match.
                return CombinePath(PrefabsCamerasResourcePath, "Other/CameraMask_Skill.prefab");
            }
        }

        /// <summary>
        /// UI3D光照预设
        /// </summary>
        public static string UI3DLightResourcePath
        {
            get
            {
                // Names the light prefab without an extension: Prefabs/Lights/UI3DLight.
                return CombinePath(PrefabsLightsResourcePath, "UI3DLight");
            }
        }

        /// <summary>
        /// UI灰色材质球
        /// </summary>
        public static string UIGreyMaterialResourcePath
        {
            get
            {
                // A material asset under UI/Materials that keeps its .mat extension:
                // UI/Materials/UIGrey.mat.
                return CombinePath(UIMaterialsResourcePath, "UIGrey.mat");
            }
        }
        /// <summary>
        /// 中间界面的3D渲染路径
        /// </summary>
        public static string UI3DActorRenderTextureResourcePath
        {
            get
            {
                // Both render texture paths sit in UI/Textures and keep the .renderTexture
                // extension.
                return CombinePath(UITexturesResourcePath, "UI3DActor.renderTexture");
            }
        }
        /// <summary>
        /// 所有视频的渲染路径
        /// </summary>
        public static string UIMovieRenderTextureResourcePath
        {
            get
            {
                return CombinePath(UITexturesResourcePath, "Movie.renderTexture");
            }
        }

        public static string TankDeathTextureResourcePath
        {
            // Combines the tank Mask texture folder with TankModel_DeathBlend, giving
            // Models/Roles/Tanks/Textures/Mask/TankModel_DeathBlend with no extension appended.
            get { return CombinePath(TankMaskTextureResourcePath, "TankModel_DeathBlend"); }
        }
        /// <summary>
        /// 内城场景的资源路径
        /// </summary>
        public static string HallBackgroundResourcePath
        {
            get
            {
                // Lies under Prefabs/Scenes, so IsUIPrefabPath reports false:
                // Prefabs/Scenes/ZhuCheng/HallRender_Back.
                return CombinePath(PrefabsScenesResourcePath,"ZhuCheng/HallRender_Back");
            }
        }
        #endregion
        #region 预设路径方法

        /// <summary>
        /// 判断资源路径是否属于UI界面预设
        /// </summary>
        public static bool IsUIPrefabPath(string resourcePath)
        {
            return !string.IsNullOrEmpty(resourcePath) && (resourcePath.Contains(PrefabsUIsResourcePath) || resourcePath.Contains(PrefabsUIEffectsResourcePath));
        }

        #region Activity

        /// <summary>
        /// 等级礼包预设路径
        /// </summary>
        public static string ActivityDengJiLiBaoElementViewResourcePath
        {
            get
            {
                // Screen element paths from here on join PrefabsUIsResourcePath with a subfolder
                // and a name, and usually carry no extension, for example
                // Prefabs/UIs/Activity/ActivityDengJiLiBaoElementView.
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityDengJiLiBaoElementView");
            }
        }

        /// <summary>
        /// 分享有礼预设路径
        /// </summary>
        public static string ActivityFenXiangYouLiElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityFenXiangYouLiElementView");
            }
        }
        /// <summary>
        /// 单充乐园预设路径
        /// </summary>
        public static string ActivityDanChongElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityDanChongElementView");
            }
        }

        /// <summary>
        /// 登录充值预设路径
        /// </summary>
        public static string ActivityLoginChongZhiElementViewResourcePath
        {
            get
            {
                // Nested one level deeper than its neighbours: the LoginChongZhi subfolder sits
                // inside Activity.
                return CombinePath(PrefabsUIsResourcePath, "Activity/LoginChongZhi/ActivityLoginChongZhiElementView");
            }
        }

        /// <summary>
        /// 排行榜预设路径
        /// </summary>
        public static string ActivityLunPanRankElementViewResourcePath
        {
            get
            {
                // The TuanGouTuanXiao subfolder holds both this ranking entry and the next one.
                // The folder name is written into each literal, so moving those assets means
                // editing both getters.
                return CombinePath(PrefabsUIsResourcePath, "Activity/TuanGouTuanXiao/ActivityLunPanRankElementView");
            }
        }

        /// <summary>
        /// 团购大礼预设路径
        /// </summary>
        public static string ActivityTuanGouDaLaoElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/TuanGouTuanXiao/ActivityTuanGouDaLaoElementView");
            }
        }

        /// <summary>
        /// 中秋购礼预设路径
        /// </summary>
        public static string ActivityZhongQiuBuyElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityZhongQiuBuyElementView");
            }
        }

        /// <summary>
        /// 中秋乐园预设路径
        /// </summary>
        public static string ActivityZhongQiuElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityZhongQiuElementView");
            }
        }

        /// <summary>
        /// 积分对换预设路径
        /// </summary>
        public static string ActivityJiFenDuiHuanViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityJiFenDuiHuanElementView");
            }
        }

        /// <summary>
        ///  限时折扣预设路径
        /// </summary>
        public static string ActivityXianShiZheKouViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityXianShiZheKouElementView");
            }
        }

        /// <summary>
        ///  连充好礼预设路径
        /// </summary>
        public static string ActivityLianChongElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityLianChongHaoLiElementView");
            }
        }

        #endregion

        #region AirdropWar

        /// <summary>
        /// 空投战任务界面预设路径
        /// </summary>
        public static string AirdropWarElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "AirdropWar/AirdropWarMissionElementView");
            }
        }

        /// <summary>
        /// 空投战宝箱界面预设路径
        /// </summary>
        public static string AirdropWarBoxElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "AirdropWar/AirdropWarBoxMissionElementView");
            }
        }

        #endregion

        #region Roles

        /// <summary>
        /// 幸运女神理想条目
        /// </summary>
        public static string XingYuNvShenElementViewResourcePath
        {
            get
            {
                // Although grouped under the Roles region, this entry lives in the Activity folder
                // like its neighbours.
                return CombinePath(PrefabsUIsResourcePath, "Activity/XingYunNvShenPopItemElementView");
            }
        }

        /// <summary>
        /// 首充预设路径
        /// </summary>
        public static string ActivityShouChongElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityShouChongElementView");
            }
        }

        /// <summary>
        /// 限时神装排行榜条目预设
        /// </summary>
        public static string ActivityShenZhuangRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/XianShiShenZhuang/ShenZhuangJiFenRankElementView");
            }
        }

        /// <summary>
        /// 限时神装奖励预览预设
        /// </summary>
        public static string ActivityShenZhuangRankRewardElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/XianShiShenZhuang/ShenZhuangRankRewardElementView");
            }
        }
        /// <summary>
        /// 积分奖励条目预设
        /// </summary>
        public static string JiFenRewardElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/JiFenRewardElementView");
            }
        }

        /// <summary>
        /// 福利放送预设
        /// </summary>
        public static string FuLiFangSongElemenViewResourcePath
        {
            get
            {
                // Keeps .prefab, while the other Activity entries around it omit the extension, so
                // paths in the two styles cannot be compared as plain strings.
                return CombinePath(PrefabsUIsResourcePath, "Activity/FuLiFangSongElementView.prefab");
            }
        }

        /// <summary>
        /// 限时特惠预设路径
        /// </summary>
        public static string ActivitySuperFiveGoldElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivitySuperFiveGoldElementView");
            }
        }

        /// <summary>
        /// 限时全力招募预设路径
        /// </summary>
        public static string ActivityZhaoMuTankeElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityZhaoMuTankeElementView");
            }
        }
            /// <summary>
            /// 全民福利
            /// </summary>
        public static string ActivityQuanMingFuLiElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/QuanMingFuLiElementView");
            }
        }

        /// <summary>
        /// 成长计划预设路径
        /// </summary>
        public static string ActivityChengZhangJiJinElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ChengZhangJiJiniElementView");
            }
        }

        /// <summary>
        /// 开服竞赛活动预设路径
        /// </summary>
        public static string ActivityKaiFuJingSaiElementViewResourcePath
        {
            get
            {
                // The KaiFuJingSai entries share the Activity/KaiFuJingSai subfolder.
                return CombinePath(PrefabsUIsResourcePath, "Activity/KaiFuJingSai/ActivityKaiFuJingSaiElementView");
            }
        }

        /// <summary>
        /// 开服竞赛排行榜活动路径
        /// </summary>
        public static string ActivityKaiFuJingSaiRankingListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/KaiFuJingSai/ActivityKaiFuJingSaiRankingListElementView");
            }
        }

        /// <summary>
        /// 限时兑换预设路径
        /// </summary>
        public static string ActivityXianShiZhuanHuanElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/XianShiZhuanHuanElementView");
            }
        }

        /// <summary>
        /// VIP文本预设
        /// </summary>
        public static string VIPTextElementViewResourcePath
        {
            get
            {
                // Points into Human/ rather than Activity/, although it sits among the Activity
                // entries.
                return CombinePath(PrefabsUIsResourcePath, "Human/VIPTextElementView");
            }
        }

        /// <summary>
        /// 每日VIP福利预设路径
        /// </summary>
        public static string ActivityVIPFuLiEveryDayElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/VipFuLiEveryDayElementView");
            }
        }

        /// <summary>
        ///  每周VIP福利预设路径
        /// </summary>
        public static string ActivityVIPFuLiWeeklyElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/VipFuLiWeeklyElementView");
            }
        }

        /// <summary>
        /// 累计签到预设
        /// </summary>
        public static string ActivityQianDaoElementPanelElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityQianDaoElementPanelElementView");
            }
        }

        /// <summary>
        /// 豪华签到预设
        /// </summary>
        public static string ActivityHaoHuaQianDaoElementPanelElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityHaoHuaQianDaoElementPanelElementView");
            }
        }

        /// <summary>
        /// 军备竞赛预设
        /// </summary>
        public static string ActivityJunBeiJingSaiElementViewSingleResourcePath
        {
            get
            {
                // The folder segment is Activity and the file name is used exactly as written in
                // the literal; CombinePath changes only separators, never letters.
                return CombinePath(PrefabsUIsResourcePath, "Activity/AtvciityJunBeiJingSaiElementView");
            }
        }

        #endregion

        #region Base

        #region ActivityToggle

        /// <summary>
        /// ActivityToggleElementView预设
        /// </summary>
        public static string ActivityToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityToggleElementView");
            }
        }

        #endregion

        #region Chat

        /// <summary>
        /// 聊天表情预设
        /// </summary>
        public static string ChatEmojiContentElementViewResourcePath
        {
            get
            {
                // Points at EmojiImage inside Chat/ChatEmoji, two levels below Prefabs/UIs.
                return CombinePath(PrefabsUIsResourcePath, "Chat/ChatEmoji/EmojiImage");
            }
        }

        /// <summary>
        /// 聊天条目预设
        /// </summary>
        public static string ChatContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Chat/ChatElementView");
            }
        }
        #endregion

        #region ChengYuan

        /// <summary>
        /// ChengYuanSkillIcon预设
        /// </summary>
        public static string ChengYuanSkillIconResourcePath
        {
            get
            {
                // The ChengYuan paths keep .prefab, unlike the Chat entries just above.
                return CombinePath(PrefabsUIsResourcePath, "ChengYuan/ChengYuanSkillIcon.prefab");
            }
        }

        /// <summary>
        /// 成员招募兵团袋子预设
        /// </summary>
        public static string ChengYuanZhaoMuBagViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ChengYuanZhaoMu/ChengYuanInZhaoMuBagElementView.prefab");
            }
        }

        #endregion

        #region Combat

        /// <summary>
        /// 战斗技能立绘
        /// </summary>
        public static string CombatSkillLiHuiPath
        {
            get
            {
                // Under Combat/Battle. IsUIPrefabPath is true for this one as well, because its
                // root is Prefabs/UIs.
                return CombinePath(PrefabsUIsResourcePath, "Combat/Battle/CombatSkillLiHui");
            }
        }

        #endregion

        #region CurrencyTiao

        /// <summary>
        /// UICurrencyTiaoViewResource预设
        /// </summary>
        public static string UICurrencyTiaoViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "CurrencyTiao/UICurrencyTiaoElementView");
            }
        }

        /// <summary>
        /// 通用货币条目预设
        /// </summary>
        public static string CurrencyItemViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "CurrencyTiao/CurrencyItemElementView");
            }
        }

        #endregion

        #region DailyMission

        /// <summary>
        /// 每日副本条目预设
        /// </summary>
        public static string DailyMissionElementViewResourcePath
        {
            get
            {
                // The daily dungeon views live under FuBen/Daily, and three properties in this
                // region share that prefix.
                return CombinePath(PrefabsUIsResourcePath, "FuBen/Daily/DailyMisssionElementView");
            }
        }

        /// <summary>
        /// 群英关卡
        /// </summary>
        public static string QunYingLevelElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "FuBen/Daily/QunYingLevelElementView");
            }
        }

        /// <summary>
        /// 每日副本阶段条目预设
        /// </summary>
        public static string DailyStageElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "FuBen/Daily/DailyStageElementView");
            }
        }

        #endregion

        #region DrawCard

        /// <summary>
        /// 卡池界面宝箱预设
        /// </summary>
        public static string HotRedDragCardBoxElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "DrawCard/HotRedDrawCardBoxElementView.prefab");
            }
        }

        #endregion

        #region PropBox

        /// <summary>
        /// 中秋活动宝箱预设
        /// </summary>
        public static string ZhongQiuBoxElementViewResourcePath
        {
            get
            {
                // Although placed in the PropBox region, both box entries live in the Activity
                // folder.
                return CombinePath(PrefabsUIsResourcePath, "Activity/ZhongQiuBoxElementView.prefab");
            }
        }

        /// <summary>
        /// 积分转盘宝箱预设
        /// </summary>
        public static string JiFenZhuanPanBoxElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/JiFenZhuanPanBoxElementView.prefab");
            }
        }

        #endregion

        #region Equip

        /// <summary>
        /// EquipCurrentAndPrePropElementView预设
        /// </summary>
        public static string EquipCurrentAndPrePropResourcePath
        {
            get
            {
                // Equip, ChengYuan and TeJi each have a CurrentAndPreProp view in their own
                // folder; the three properties differ only in that folder and file prefix.
                return CombinePath(PrefabsUIsResourcePath, "Equip/EquipCurrentAndPrePropElementView");
            }
        }

        #endregion

        #region ChengYuan

        /// <summary>
        /// ChengYuanCurrentAndPrePropElementView预设
        /// </summary>
        public static string ChengYuanCurrentAndPrePropResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ChengYuan/ChengYuanCurrentAndPrePropElementView");
            }
        }

        #endregion

        #region TeJi

        /// <summary>
        /// TeJiCurrentAndPrePropElementView预设
        /// </summary>
        public static string TeJiCurrentAndPrePropResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TeJi/TeJiCurrentAndPrePropElementView");
            }
        }

        #endregion

        #region Equip

        /// <summary>
        /// EquipCurrentPropElementView预设
        /// </summary>
        public static string EquipCurrentPropResourcePath
        {
            get
            {
                // The current-only Equip view, a sibling of EquipCurrentAndPrePropElementView in
                // the same Equip folder.
                return CombinePath(PrefabsUIsResourcePath, "Equip/EquipCurrentPropElementView");
            }
        }

        #endregion

        #region TeJi

        /// <summary>
        /// TeJiCurrentPropElementView预设
        /// </summary>
        public static string TeJiCurrentPropElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TeJi/TeJiCurrentPropElementView");
            }
        }


        /// <summary>
        /// TeJiCurrentDescView预设
        /// </summary>
        public static string TeJiCurrentDescViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TeJi/TeJiCurrentDescView");
            }
        }

        #endregion

        #region FuBenMission

        /// <summary>
        /// FuBenListMission宝箱条目预设
        /// </summary>
        public static string FuBenMissionBoxElementView
        {
            get
            {
                // The property name lacks the ResourcePath suffix, but it returns the same kind of
                // value as its neighbours: Prefabs/UIs/FuBen/Mission/FuBenMissionBoxElementView.
                return CombinePath(PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionBoxElementView");
            }
        }

        /// <summary>
        /// 副本任务预览条目预设
        /// </summary>
        public static string FuBenMissionContentElementViewResourcePath
        {
            get
            {
                // The file name is FuBenMissionElementView, without the Content that appears in
                // the property name; only the literal ends up in the returned path.
                return CombinePath(PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionElementView");
            }
        }

        /// <summary>
        /// 副本每关背景条目预设
        /// </summary>
        public static string FuBenMissionPerBackgroundElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionPerBackgroundElementView");
            }
        }

        #endregion

        #region FuBenSaoDang

        /// <summary>
        /// 扫荡条目预设
        /// </summary>
        public static string FuBenSaoDangElementVeiwResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "FuBen/SaoDang/FuBenSaoDangElementVeiw");
            }
        }

        /// <summary>
        /// 副本扫荡奖励掉落条目预设
        /// </summary>
        public static string FuBenSaoDangDropElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "FuBen/SaoDang/FuBenSaoDangDropElementView");
            }
        }

        #endregion

        #region 修炼

        /// <summary>
        /// 修炼预设
        /// </summary>
        public static string TetrisLevelElementViewResourcePath
        {
            get
            {
                // Returns Prefabs/UIs/Idiom/TetrisLevelElementView. This Idiom folder is a prefab
                // folder and is unrelated to the IdiomFolderPath archive folder under persistent
                // data.
                return CombinePath(PrefabsUIsResourcePath, "Idiom/TetrisLevelElementView");
            }
        }
        #endregion

        #region 好友

        /// <summary>
        /// 好友预设
        /// </summary>
        public static string FriendElementViewResourcePath
        {
            get
            {
                // The friend entry sits in the Chat folder, while the HaoYou entry below has a
                // folder of its own.
                return CombinePath(PrefabsUIsResourcePath, "Chat/FriendElementView");
            }
        }
        #endregion

        #region Loading

        /// <summary>
        /// Loading预设
        /// </summary>
        public static string LoadingViewResourcePath
        {
            get
            {
                // A full view rather than an element view, placed directly in Prefabs/UIs with no
                // subfolder.
                return CombinePath(PrefabsUIsResourcePath, "LoadingView");
            }
        }
        #endregion

        #region 好为好友预设
        /// <summary>
        /// 好为好友预设
        /// </summary>
        public static string HaoYouItemResourcePath
        {
            get
            {
                // HaoYou has its own folder, unlike the Chat-based friend entry above.
                return CombinePath(PrefabsUIsResourcePath, "HaoYou/HaoYouElementView");
            }
        }
        #endregion

        #region HuiShou

        /// <summary>
        /// 回收大按钮预设
        /// </summary>
        public static string HuiShouLargeToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "HuiShou/HuiShouLargeToggleElementView");
            }
        }

        #endregion

        #region Login

        /// <summary>
        /// 角色头像条目预设路径
        /// </summary>
        public static string HumanIconToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Login/HumanIconToggleElementView");
            }
        }

        /// <summary>
        /// 角色选择条目预设路径
        /// </summary>
        public static string RoleSelectionElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Login/RoleSelectionElementView");
            }
        }

        #endregion

        #region HuSong

        /// <summary>
        /// 搬运接受邀请信息预设
        /// </summary>
        public static string HuSongAcceptInviteElementVeiwResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongAcceptInviteElementVeiw");
            }
        }

        /// <summary>
        /// 搬运车条目预设
        /// </summary>
        public static string HuSongYunShuCheElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "HuSong/YunShuCheElementView");
            }
        }

        /// <summary>
        /// 搬运车选择条目预设
        /// </summary>
        public static string HuSongYunShuCheSlectToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongYunShuCheSlectToggleElementView");
            }
        }

        /// <summary>
        /// 全服搬运战斗报告条目预设
        /// </summary>
        public static string HuSongWholeServiceBattleReportElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongWholeServiceBattleReportElementView");
            }
        }

        /// <summary>
        /// 搬运邀请团员条目预设
        /// </summary>
        public static string HuSongInviteJunTuanMemberElementVeiwResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongInviteJunTuanMemberElementVeiw");
            }
        }
        #endregion

        #region JiaLiNingBattle

        /// <summary>
        /// 阵营条目预设
        /// </summary>
        public static string JiaLiNingBattleZhenYingElementViewResourcePath
        {
            get
            {
                // Contains a {0} placeholder that CombinePath leaves in place, so the returned
                // string is a format pattern that needs string.Format before use. For example, 2
                // gives Prefabs/UIs/JiaLiNingBattle/ZhenYingElement/ZhenYing2.
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/ZhenYingElement/ZhenYing{0}");
            }
        }

        /// <summary>
        /// 变阵预设
        /// </summary>
        public static string JiaLiNingBattlegroundBianDuiElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundBianDuiElementView");
            }
        }

        /// <summary>
        /// 进攻界面预设
        /// </summary>
        public static string JiaLiNingBattlegroundAttackElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundAttackElementView");
            }
        }

        /// <summary>
        /// 查看界面预设
        /// </summary>
        public static string JiaLiNingBattlegroundLookElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundLookElementView");
            }
        }

        /// <summary>
        /// 包围条目预设
        /// </summary>
        public static string JiaLiNingBattleSlotElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/SlotElementView");
            }
        }

        /// <summary>
        /// 页面坦克条目预设
        /// </summary>
        public static string JiaLiNingBattleTankElementViewResourcePath
        {
            get
            {
                // Comes from the New subfolder of JiaLiNingBattle, as do the two entries after it;
                // the views above it sit directly in JiaLiNingBattle.
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/New/TankElementView");
            }
        }

        /// <summary>
        /// 助手条目预设
        /// </summary>
        public static string JiaLiNingBattleZhuShouElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/New/ZhuShouElementView");
            }
        }

        /// <summary>
        /// 本地战报条目预设
        /// </summary>
        public static string JiaLiNingBattleZhanBaoElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/New/JiaLiNingBattleZhanBaoElementView");
            }
        }

        /// <summary>
        /// 变队预设
        /// </summary>
        public static string JiaLiNingBattleBianDuiElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleBianDuiElementView");
            }
        }

        /// <summary>
        /// 加利宁Battleground信息预设
        /// </summary>
        public static string JiLiNingBattlegroundInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiLiNingBattlegroundInfoElementView");
            }
        }

        /// <summary>
        /// 本地Battle页面主战预设
        /// </summary>
        public static string JiaLiNingBattleBianDuiMainTankElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleBianDuiMainTankElementView");
            }
        }
        #endregion

        #region JiaoFei

        /// <summary>
        /// 交费任务条目预设
        /// </summary>
        public static string JiaoFeiMissionContentElementViewResourcePath
        {
            get
            {
                // The JiaoFei UI entries live under Prefabs/UIs/JiaoFei. They are separate from
                // PrefabsJiaoFeiResourcePath, which points into Prefabs/Scenes.
                return CombinePath(PrefabsUIsResourcePath, "JiaoFei/JiaoFeiMissionElementView");
            }
        }

        /// <summary>
        /// 交费奇遇条目预设
        /// </summary>
        public static string JiaoFeiQiYuContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaoFei/JiaoFeiQiYuToggleElementView");
            }
        }

        /// <summary>
        /// 一键交费条目
        /// </summary>
        public static string OneKeyJiaoFeiElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaoFei/OneKeyJiaoFeiElementView");
            }
        }

        #endregion

        #region JingJiChang

        /// <summary>
        /// 竞技场巅峰录条目预设
        /// </summary>
        public static string JingJiChangDianFengElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangDianFengElementView");
            }
        }

        /// <summary>
        /// 竞技场攻击胜利获得奖励条目预设
        /// </summary>
        public static string JingJiChangAttackAwardGetElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangAttackAwardGetElementView");
            }
        }

        /// <summary>
        /// 竞技场战报条目预设
        /// </summary>
        public static string JingJiChangBattleReportElementVeiwResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangBattleReportElementVeiw");
            }
        }

        /// <summary>
        /// 竞技场排行榜条目预设
        /// </summary>
        public static string JingJiChangPlayerRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangPlayerRankElementView");
            }
        }
        #endregion

        #region JunTuan

        /// <summary>
        /// 创建军团预设
        /// </summary>
        public static string JunTuanCreateElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanCreateElementView");
            }
        }
        #endregion

        #region KeJi

        /// <summary>
        /// 科技条预设
        /// </summary>
        public static string KeJiPropElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "KeJi/KeJiPropElementView");
            }
        }

        #endregion

        #region Matter

        /// <summary>
        /// 物件袋子预设路径
        /// </summary>
        public static string MatterBagElementViewResourcePath
        {
            get
            {
                // Although grouped with Matter, the bag entry sits in the Bag folder.
                return CombinePath(PrefabsUIsResourcePath, "Bag/MatterBagElementView");
            }
        }

        /// <summary>
        /// 物件回收条目预设路径
        /// </summary>
        public static string MatterHuiShouElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/MatterHuiShouElementView");
            }
        }

        /// <summary>
        /// 补给站条目预设路径
        /// </summary>
        public static string BuJiZhanElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/BuJiZhanElementView");
            }
        }

        /// <summary>
        /// 物件装备遴选条目预设路径
        /// </summary>
        public static string MatterEquipChooseElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/MatterEquipChooseElementView");
            }
        }

        /// <summary>
        /// 物件兵团遴选条目预设路径
        /// </summary>
        public static string MatterChengYuanChooseElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/MatterChengYuanChooseElementView");
            }
        }

        /// <summary>
        /// 物件装备强化条目预设路径
        /// </summary>
        public static string MatterEquipQiangHuaElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/MatterEquipQiangHuaElementView");
            }
        }

        /// <summary>
        ///  装备强化坦克预设路径
        /// </summary>
        public static string MatterQiangHuaTankResourcePath
        {
            get
            {
                // Names a tank view kept in the Matter folder, without the ElementView suffix that
                // the other Matter entries use.
                return CombinePath(PrefabsUIsResourcePath, "Matter/MatterQiangHuaTank");
            }
        }

        /// <summary>
        ///  抽卡物件坦克预设路径
        /// </summary>
        public static string MatterTankPreviewResourcePath
        {
            get
            {
                // Despite the Matter prefix in the property name, the literal points into
                // DrawCard.
                return CombinePath(PrefabsUIsResourcePath, "DrawCard/DrawCardPreviewElementView");
            }
        }

        /// <summary>
        /// 物件特技遴选条目预设路径
        /// </summary>
        public static string MatterTeJiChooseElementViewResourcePath
        {
            get
            {
                // Stored in TeJi, not in Matter, although it belongs to the group of Matter
                // choosers.
                return CombinePath(PrefabsUIsResourcePath, "TeJi/MatterTeJiChooseElementView");
            }
        }

        /// <summary>
        /// 物件名将遴选条目预设路径
        /// </summary>
        public static string MatterMingJiangChooseElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/MatterMingJiangChooseElementView");
            }
        }
        #endregion

        #region Matter->Toggle

        /// <summary>
        /// 物件大按钮条目预设路径
        /// </summary>
        public static string MatterLargeToggleElementViewResourcePath
        {
            get
            {
                // The Matter toggle views sit one level deeper, in Matter/Toggle.
                return CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterLargeToggleElementView");
            }
        }

        /// <summary>
        /// 物件回收条目预设路径
        /// </summary>
        public static string MatterHuiShouToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterHuiShouToggleElementView");
            }
        }

        /// <summary>
        /// 物件兵团条目预设
        /// </summary>
        public static string MatterChengYuanToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterChengYuanToggleElementView");
            }
        }

        /// <summary>
        /// 物件界面小按钮条目预设路径
        /// </summary>
        public static string MatterSmallToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterSmallToggleElementView");
            }
        }

        /// <summary>
        /// 物件界面小按钮2带红点条目预设路径
        /// </summary>
        public static string MatterSmallToggle2ElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterSmallToggle2ElementView");
            }
        }

        /// <summary>
        /// 物件兑换条目预设
        /// </summary>
        public static string MatterZhiHuanToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterZhiHuanToggleElementView");
            }
        }

        #endregion

        #region TankArray

        /// <summary>
        /// 阵型遴选条目预设路径
        /// </summary>
        public static string TankArrayChooseElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayChooseElementView");
            }
        }

        /// <summary>
        /// 阵型羁绊条目预设路径
        /// </summary>
        public static string TankArrayJiBanElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayJiBanElementView");
            }
        }

        /// <summary>
        /// 阵型兵团条目预设预设路径
        /// </summary>
        public static string TankArrayChengYuanElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayChengYuanElementView");
            }
        }

        /// <summary>
        /// 阵型特技条目预设路径
        /// </summary>
        public static string TankArrayTeJiElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayTeJiElementView");
            }
        }

        /// <summary>
        /// 阵型兵团技能预设路径
        /// </summary>
        public static string TankArrayChengyuanSkillElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayChengyuanSkillElementView");
            }
        }

        /// <summary>
        /// 专精遴选条目预设路径
        /// </summary>
        public static string ZhuanJingChooseElementViewResourcePath
        {
            get
            {
                // Placed in TankArray, although its name has no TankArray prefix.
                return CombinePath(PrefabsUIsResourcePath, "TankArray/ZhuanJingChooseElementView");
            }
        }

        /// <summary>
        /// 阵型提示标签条目预设路径
        /// </summary>
        public static string TankArrayPropExplainElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayPropExplainElementView");
            }
        }

        /// <summary>
        /// 阵型坦克羁绊条目预设路径
        /// </summary>
        public static string TankJiBanElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TankArray/TankJiBanElementView");
            }
        }

        /// <summary>
        /// 阵型物件条目预设路径
        /// </summary>
        public static string TankArrayTankPropElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayTankPropElementView");
            }
        }

        /// <summary>
        /// 阵型坦克垫子预设路径
        /// </summary>
        public static string TankArrayUI3DActorFloorResourcePath
        {
            get
            {
                // A floor piece for 3D actor display, kept in TankArray; the DrawCard region has
                // two similar floors in its own folder.
                return CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayUI3DActorFloor");
            }
        }

        #endregion

        #region Tank

        /// <summary>
        /// 坦克强化条目预设路径
        /// </summary>
        public static string TankQiangHuaElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Tank/TankQiangHuaElementView");
            }
        }

        #endregion

        #region TiaoZhan

        /// <summary>
        /// TiaoZhanElementViewResource预设路径
        /// </summary>
        public static string TiaoZhanElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TiaoZhan/TiaoZhanElementView");
            }
        }
        #endregion

        #region JunTuan
        /// <summary>
        /// 军团战排行榜条目预设路径
        /// </summary>
        public static string LegionWarListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/LegionWarListElementView");
            }
        }
        #endregion

        #region DrawCard

        /// <summary>
        /// 抽卡条目预设路径
        /// </summary>
        public static string DrawCardUI3DActorFloorResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "DrawCard/DrawCardUI3DActorFloor");
            }
        }

        /// <summary>
        /// 热门坦克条目预设路径
        /// </summary>
        public static string DrawCardHotTankUI3DActorFloorResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "DrawCard/DrawCardHotTankUI3DActorFloor");
            }
        }

        /// <summary>
        /// 集装箱特效
        /// </summary>
        public static string JiZhuangXiangResourcePath
        {
            get
            {
                // Built from the bare PrefabsResourcePath plus UIEffects/..., so the result begins
                // with Prefabs/UIEffects and IsUIPrefabPath returns true through its second check.
                return CombinePath(PrefabsResourcePath,"UIEffects/ChouKa/UIFX_JiZhuangXiang");
            }
        }

        /// <summary>
        /// 高级集装箱特效
        /// </summary>
        public static string GaoJiJiZhuangXiangResourcePath
        {
            get
            {
                // Same UIEffects/ChouKa folder as the entry above; only the _GaoJi suffix differs.
                return CombinePath(PrefabsResourcePath,"UIEffects/ChouKa/UIFX_JiZhuangXiang_GaoJi");
            }
        }
        #endregion

        #region ShiLian

        /// <summary>
        /// 补给箱条目预设路径
        /// </summary>
        public static string BuJiBoxElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/BuJiBoxElementView");
            }
        }

        /// <summary>
        /// 试炼补给箱图标预设路径
        /// </summary>
        public static string ShiLianBuJiBoxIconViewResourcePath
        {
            get
            {
                // An icon view rather than an element view, in the same TiaoZhan/ShiLian folder as
                // BuJiBoxElementView.
                return CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/ShiLianBuJiBoxIconView");
            }
        }
        #endregion

        #region QiangDiLaiXi

        /// <summary>
        /// 强敌来袭强敌条目预设路径
        /// </summary>
        public static string QiangDiLaiXiQiangDiElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiQiangDiElementView");
            }
        }

        /// <summary>
        /// 强敌来袭排行版单次伤害条目预设路径
        /// </summary>
        public static string QiangDiLaiXiRankingListSingleDamageElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListSingleDamageElementView");
            }
        }

        /// <summary>
        /// 强敌来袭排行版总伤害条目预设路径
        /// </summary>
        public static string QiangDiLaiXiRankingListTotalDamageElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListTotalDamageElementView");
            }
        }

        /// <summary>
        /// 强敌来袭排行榜伤害排名条目预设路径
        /// </summary>
        public static string QiangDiLaiXiRankingListDamageRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListDamageRankElementView");
            }
        }

        /// <summary>
        /// 强敌来袭获取奖励条目预设路径
        /// </summary>
        public static string QiangDiLaiXiGainAwardElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiGainAwardElementView");
            }
        }

        /// <summary>
        /// 强敌来袭一键击杀奖励条目预设路径
        /// </summary>
        public static string QiangDiLaiXiYiJianJiShaElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiYiJianJiShaElementView");
            }
        }

        /// <summary>
        /// 强敌来袭获取奖励中的总伤害奖励条目预设路径
        /// </summary>
        public static string QiangDiLaiXiTotalDamageAwardElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiTotalDamageAwardElementView");
            }
        }
        #endregion
        #region ShiLian

        /// <summary>
        /// 奇遇箱条目预设路径
        /// </summary>
        public static string QiYuElementViewResourcePath
        {
            get
            {
                // Shares TiaoZhan/ShiLian with the supply box entries in the earlier ShiLian
                // region.
                return CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/QiYuBoxElementView");
            }
        }

        #endregion
        #region QuartetForHegemony

        /// <summary>
        /// 参与军团排行页签条目预设路径
        /// </summary>
        public static string QuartetForHegemonyHistoryOfGloryRankLegionElementViewResourcePath
        {
            get
            {
                // All QuartetForHegemony views sit two levels down, in
                // QuartetForHegemony/ElementViews, so renaming that folder affects every property
                // in this region.
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyHistoryOfGloryRankLegionElementView");
            }
        }

        /// <summary>
        /// 参与个人排行页签条目预设路径
        /// </summary>
        public static string QuartetForHegemonyHistoryOfGloryRankPersonalElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyHistoryOfGloryRankPersonalElementView");
            }
        }

        /// <summary>
        /// 国家排名列表条目预设路径
        /// </summary>
        public static string QuartetForHegemonyCountryMilitaryIndustryRankListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCountryMilitaryIndustryRankListElementView");
            }
        }

        /// <summary>
        /// 活动日程页签赛程预设路径
        /// </summary>
        public static string QuartetForHegemonyScheduleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyScheduleElementView");
            }
        }

        /// <summary>
        /// 作战说明条目预设路径
        /// </summary>
        public static string QuartetForHegemonyCombatInstructionlElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCombatInstructionlElementView");
            }
        }

        /// <summary>
        /// 军团荣耀赛赛程预选赛子条目预设路径
        /// </summary>
        public static string QuartetForHegemonyScheduleSubElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyScheduleSubElementView");
            }
        }

        /// <summary>
        /// 本届结算界面预设路径
        /// </summary>
        public static string QuartetForHegemonySettlementElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonySettlementElementView");
            }
        }

        /// <summary>
        /// 城市列表条目预设路径
        /// </summary>
        public static string QuartetForHegemonyListOfCityElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyListOfCityElementView");
            }
        }

        /// <summary>
        /// 城市归属条目预设路径
        /// </summary>
        public static string QuartetForHegemonyCityAttributionElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCityAttributionElementView");
            }
        }

        /// <summary>
        /// 本届奖励条目预设路径
        /// </summary>
        public static string QuartetForHegemonyRewardPreviewElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRewardPreviewElementView");
            }
        }

        /// <summary>
        /// 军团荣耀赛准备出击条目预设路径
        /// </summary>
        public static string QuartetForHegemonyAttackTargetElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyAttackTargetElementView");
            }
        }

        /// <summary>
        /// 直线条目预设路径
        /// </summary>
        public static string QuartetForHegemonyLineResourcePath
        {
            get
            {
                // Returns a line prefab in the same ElementViews folder; it has no ElementView
                // suffix.
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyLine");
            }
        }

        /// <summary>
        /// 奖励预览军团排行榜预设路径
        /// </summary>
        public static string QuartetForHegemonyRankListLegionElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListLegionElementView");
            }
        }

        /// <summary>
        /// 奖励预览个人排行榜预设路径
        /// </summary>
        public static string QuartetForHegemonyRankListPersonalElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListPersonalElementView");
            }
        }

        /// <summary>
        /// 奖励预览激励预设路径
        /// </summary>
        public static string QuartetForHegemonyRankListIndexElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListIndexElementView");
            }
        }

        #endregion

        #region RongYao

        /// <summary>
        /// 荣耀对战Battle详情预设路径
        /// </summary>
        public static string RongYaoBeiSaiDuiZhanInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoBeiSaiDuiZhanInfoElementView");
            }
        }

        /// <summary>
        /// 荣耀备赛赛排行预设路径
        /// </summary>
        public static string RongYaoBeiSaiJiFenRankingListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoBeiSaiJiFenRankingListElementView");
            }
        }

        /// <summary>
        /// 荣耀对战详情预设路径
        /// </summary>
        public static string RongYaoDuiZhanDetailInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoDuiZhanDetailInfoElementView");
            }
        }

        /// <summary>
        /// 荣耀加入服务器列表预设路径
        /// </summary>
        public static string RongYaoJoinServerListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoJoinServerListElementView");
            }
        }

        /// <summary>
        /// 荣耀排名奖励预览预设路径
        /// </summary>
        public static string RongYaoRankRewardPreViewElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoRankRewardPreViewElementView");
            }
        }

        /// <summary>
        /// 跨服赛排名预设路径
        /// </summary>
        public static string RongYaoKuaFuSaiRankingListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoKuaFuSaiRankingListElementView");
            }
        }
        #endregion

        #region ShiLian

        /// <summary>
        /// 获得奇遇箱条目预设
        /// </summary>
        public static string GainQiYuElementViewResourcePath
        {
            get
            {
                // A third ShiLian group; GainQiYuBoxElementView and ShiLianSaoDangLevelElementView
                // also sit in TiaoZhan/ShiLian.
                return CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/GainQiYuBoxElementView");
            }
        }

        /// <summary>
        /// 试炼扫荡关卡
        /// </summary>
        public static string ShiLianSaoDaongLevelElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/ShiLianSaoDangLevelElementView");
            }
        }

        #endregion
        #region GoldPoint

        /// <summary>
        /// 获得游戏币界面条目预设路径
        /// </summary>
        public static string GetGoldPointElemtViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "GoldPoint/GetGoldPointElemtView");
            }
        }

        /// <summary>
        /// 充值界面的条目预设路径
        /// </summary>
        public static string ChongZhiElemtViewResourcePath
        {
            get
            {
                // Grouped under GoldPoint but stored in the Human folder, next to
                // VIPTextElementView.
                return CombinePath(PrefabsUIsResourcePath, "Human/ChongZhiElementView");
            }
        }
        #endregion

        #region 坦克
        /// <summary>
        /// 坦克激活预设
        /// </summary>
        public static string TankJiBanElementResourcePath
        {
            get
            {
                // Keeps .prefab, while TankQiangHuaElementView in the same Tank folder does not.
                return CombinePath(PrefabsUIsResourcePath, "Tank/TankJiBanElement.prefab");
            }
        }
        #endregion

        #region Combat

        /// <summary>
        /// 军团战坦克条目预设路径
        /// </summary>
        public static string TuanWarTankElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Combat/TuanWar/TuanWarTankElementView");
            }
        }

        /// <summary>
        /// 极限挑战模式对战坦克条目预设路径
        /// </summary>
        public static string JiXianTiaoZhanTankElementViewResourcePath
        {
            get
            {
                // Under Combat/JiXianTiaoZhan, a sibling of the Combat/TuanWar folder above.
                return CombinePath(PrefabsUIsResourcePath, "Combat/JiXianTiaoZhan/JiXianTiaoZhanTankElementView");
            }
        }
        #endregion

        #region TankArray

        /// <summary>
        /// 坦克专精空条目预设路径
        /// </summary>
        public static string TankZhuanJingKongElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TankArray/TankZhuanJingKongElementView");
            }
        }
        #endregion

        #region Matter

        /// <summary>
        /// 物件获取条目预设路径
        /// </summary>
        public static string MatterPathElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainPathElementView");
            }
        }

        /// <summary>
        /// 物件获取途径Pop条目预设路径
        /// </summary>
        public static string MatterGainPathPopElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainPathPopElementView");
            }
        }

        #endregion
        #region Matter

        /// <summary>
        /// 变强即将开启条目预设路径
        /// </summary>
        public static string HelpStrongerWillOpenElementViewResourcePath
        {
            get
            {
                // The Help/Stronger views span this region. This first one has no extension, while
                // the entries after it include .prefab, so check each literal rather than its
                // neighbour when adding one.
                return CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWillOpenElementView");
            }
        }

        /// <summary>
        /// 推荐阵容Squad条目预设路径
        /// </summary>
        public static string HelpStrongerRecommendSquadsJiBanElementResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerRecommendSquadsJiBanElement.prefab");
            }
        }

        /// <summary>
        /// 技能类型条目预设路径
        /// </summary>
        public static string HelpStrongerSkillTypeElementViewResourcePath
        {
            get {
                return CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerSkillTypeElementView.prefab");
            }
        }

        /// <summary>
        /// 坦克变强各属性数值条目预设路径
        /// </summary>
        public static string HelpStrongerTankStatuslementViewResourcePath
        {
            get {
                return CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerTankStatusElementView.prefab");
            }
        }

        /// <summary>
        /// 变强类型介绍条目预设路径
        /// </summary>
        public static string HelpStrongerTypeIntroductionElementViewResourcePath
        {
            get {
                return CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerTypeIntroductionElementView.prefab");
            }
        }

        /// <summary>
        /// 想要变强混合条目预设路径
        /// </summary>
        public static string HelpStrongerWantStrongerIconToggleElementViewResourcePath
        {
            get {
                return CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWantStrongerIconToggleElementView.prefab");
            }
        }

        /// <summary>
        /// 想变强重点展示次要新条目预设路径
        /// </summary>
        public static string HelpStrongerWantStrongerShowPanelPromotelElementViewResourcePath
        {
            get {
                return CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWantStrongerShowPanelPromotelElementView.prefab");
            }
        }
        #endregion

        #region TankGaiZao

        /// <summary>
        /// 坦克改造物件条目预设路径
        /// </summary>
        public static string TankGaiZaoPropElementResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TankGaiZao/TankGaiZaoPropElement");
            }
        }
        #endregion

        #region JiaLiNing

        /// <summary>
        /// 加利宁Battle数据列表条目预设
        /// </summary>
        public static string JiaLiNingBattleListInfoElementResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleListInfoElementView");
            }
        }

        /// <summary>
        /// 加利宁Battle个人排行条目预设
        /// </summary>
        public static string JiaLiNingBattleGeRenPaiHangElementResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleGeRenPaiHangElementView");
            }
        }

        /// <summary>
        /// 加利宁Battle势力排行条目预设
        /// </summary>
        public static string JiaLiNingBattleShiLiPaiHangElementResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleShiLiPaiHangElementView");
            }
        }

        /// <summary>
        /// 加利宁Battle奖励排行条目预设
        /// </summary>
        public static string JiaLiNingBattleJiangLiPaiHangElementResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleJiangLiPaiHangElementView");
            }
        }
        #endregion

        #region JunTuan

        /// <summary>
        /// 军团加入预设
        /// </summary>
        public static string JunTuanAddElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanAddElementView");
            }
        }

        /// <summary>
        /// 军团排行榜条目预设
        /// </summary>
        public static string JunTuanRankItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanRankItemElementView");
            }
        }

        /// <summary>
        /// 军团排行榜奖励条目预设
        /// </summary>
        public static string JunTuanRankAwardItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanRankAwardItemElementView");
            }
        }

        /// <summary>
        /// 军团动态条目预设
        /// </summary>
        public static string JunTuanDynamicInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanDynamicInfoElementView");
            }
        }

        /// <summary>
        /// 军团操作按钮条目预设
        /// </summary>
        public static string JunTuanIconToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanIconToggleElementView");
            }
        }

        /// <summary>
        /// 军团成员条目预设
        /// </summary>
        public static string JunTuanMemberItemElementViewPath
        {
            get
            {
                // The name ends in ElementViewPath without Resource, but the getter returns the
                // same Prefabs/UIs-based form as the others.
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanMemberItemElementView");
            }
        }

        /// <summary>
        /// 军团申请条目预设
        /// </summary>
        public static string JunTuanApplyItemElementViewPath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanApplyItemElementView");
            }
        }

        /// <summary>
        /// 军团副本任务条目预设
        /// </summary>
        public static string JunTuanFuBenMissionContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanFuBenMissionElementView");
            }
        }

        /// <summary>
        ///  军团副本挑战重置条目预设
        /// </summary>
        public static string JunTuanFuBenResetElementViewViewPath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanFuBenResetElementView");
            }
        }

        /// <summary>
        /// 图纸组装条目预设
        /// </summary>
        public static string TuZhuangContentElementViewResourcePath
        {
            get
            {
                // The TuZhuang views are placed in the JunTuan region but live in their own
                // TuZhuang folder.
                return CombinePath(PrefabsUIsResourcePath, "TuZhuang/TuZhuangToggleElementView");
            }
        }

        /// <summary>
        /// 图纸类型条目预设
        /// </summary>
        public static string TuZhuangTypeContentElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TuZhuang/TuZhuangTypeToggleElementView");
            }
        }
        /// <summary>
        /// 图纸总条目预设
        /// </summary>
        public static string TuZhuangTypeElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "TuZhuang/TuZhuangElementView");
            }
        }

        #endregion
        #region Login

        /// <summary>
        /// 游戏公告条目预设
        /// </summary>
        public static string GameNoticeToggleElementViewResourcePath
        {
            get
            {
                // Login views are spread over several regions of this class, but they all use
                // Prefabs/UIs/Login.
                return CombinePath(PrefabsUIsResourcePath, "Login/GameNoticeToggleElementView");
            }
        }
        #endregion

        #region 战功

        /// <summary>
        /// 战功条目预设路径
        /// </summary>
        public static string ZhanGongToggleElementViewResourcePath
        {
            get
            {
                // All the ZhanGong paths keep .prefab.
                return CombinePath(PrefabsUIsResourcePath, "ZhanGong/ZhanGongToggleElementView.prefab");
            }
        }

        /// <summary>
        /// 战功条目说明条目预设路径
        /// </summary>
        public static string ZhanGongPropDescElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhanGong/ZhanGongPropDescElementView.prefab");
            }
        }

        /// <summary>
        /// 战功总和
        /// </summary>
        public static string ZhanGongTotalPropElemenResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhanGong/ZhanGongTotalPropElemen.prefab");
            }
        }
        #endregion
        #region ZhenYing

        /// <summary>
        /// 阵营中军团条目预设
        /// </summary>
        public static string JunTuanItemElementViewResourcePath
        {
            get
            {
                // Lies under ZhenYing, not JunTuan, although the file name mentions JunTuan.
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanItemElementView.prefab");
            }
        }

        /// <summary>
        /// 军团竞赛军团条目预设路径
        /// </summary>
        public static string JunTuanJingSaiItemElementViewResourcePath
        {
            get
            {
                // The one entry in this region stored under JunTuan/JingSai instead of ZhenYing.
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/JingSai/JunTuanJingSaiElementView.prefab");
            }
        }
        /// <summary>
        /// 候选军团
        /// </summary>
        public static string JunTuanCandidateItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanCandidateElementView.prefab");
            }
        }
        #endregion

        #region 世界地图
        /// <summary>
        /// 世界地图预设条目
        /// </summary>
        public static string WorldMapBigMapElementViewResourcePath
        {
            get
            {
                // The world map views sit three levels deep, in ZhenYing/WorldMap/ElementView.
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/MapElementView");
            }
        }
        #endregion

        #region 阵营战

        /// <summary>
        /// 阵营战报名条目预设路径
        /// </summary>
        public static string ZhenYingWarItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarBaoMingItemElementView.prefab");
            }
        }

        /// <summary>
        /// 军团战场次条目预设路径
        /// </summary>
        public static string JunTuanWarChangCiElementViewResourcePath
        {
            get
            {
                // The deepest path in this region: ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/
                // followed by the file name.
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/JunTuanWarChangCiElementView.prefab");
            }
        }

        /// <summary>
        /// 阵营战形势条目预设路径
        /// </summary>
        public static string ZhenYingWarXingQingItemElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarXingQingItemElementView.prefab");
            }
        }
        #endregion

        #region London

        /// <summary>
        /// 群英争霸关卡选择条目预设路径
        /// </summary>
        public static string QunYingZhengBaLevelItemResourcePath
        {
            get
            {
                // Whatever the region label says, these views live in
                // QunYingZhengBa/QunYingZhengBaElementView and keep .prefab.
                return CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingZhengBaLevelItem.prefab");
            }
        }

        /// <summary>
        /// 群英争霸home预设路径
        /// </summary>
        public static string QunYingHomeElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingHomeElementView.prefab");
            }
        }

        /// <summary>
        /// 群英争霸好友预设路径
        /// </summary>
        public static string QunYingHaoYouElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingHaoYouElementView.prefab");
            }
        }

        /// <summary>
        /// 群英争霸被邀请预设路径
        /// </summary>
        public static string QunYingBeiYaoQingElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingBeiYaoQingElementView.prefab");
            }
        }

        #endregion

        #region 库利科夫原野
        /// <summary>
        /// 阵营战玩家条目预设路径
        /// </summary>
        public static string ZhenYingWarPlayerElementViewViewResourcePath
        {
            get
            {
                // Shares ZhenYing/ZhenYingWar with ZhenYingWarItemElementViewResourcePath, even
                // though it sits in a different region.
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarPlayerElementView.prefab");
            }
        }

        /// <summary>
        /// 军团战报名条目预设路径
        /// </summary>
        public static string JunTuanWarBaoMingInfoElementViewResourcePath
        {
            get
            {
                // Same ZhenYingJunTuanInfoView folder as JunTuanWarChangCiElementViewResourcePath.
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/JunTuanWarBaoMingInfoElementView.prefab");
            }
        }
        #endregion

        #region 交费
        /// <summary>
        /// 交费头像预设
        /// </summary>
        public static string JiaoFeiHeadElementResourcePath
        {
            get
            {
                // Stored in Combat/JiaoFei, separate from the JiaoFei folder used by the mission
                // entries earlier.
                return CombinePath(PrefabsUIsResourcePath, "Combat/JiaoFei/JiaoFeiHeadElementView.prefab");
            }
        }
        #endregion
        #region RewardCenters
        /// <summary>
        /// 奖励中心条目预设
        /// </summary>
        public static string RewardCentersElementResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RewardCenters/RewardCentersElementView.prefab");
            }
        }
        #endregion
        #region XunZhang

        /// <summary>
        /// 勋章精炼当前属性预设路径
        /// </summary>
        public static string XunZhangJingLianCurrentAndPrePropElementView
        {
            get
            {
                // Returns Prefabs/UIs/XunZhang/XunZhangJingLianCurrentAndPrePropElementView; the
                // property name has no ResourcePath suffix.
                return CombinePath(PrefabsUIsResourcePath, "XunZhang/XunZhangJingLianCurrentAndPrePropElementView");
            }
        }

        #endregion
        #region ZhuangJiaMonster

        /// <summary>
        /// 庄家怪物宝箱条目预设
        /// </summary>
        public static string ZhuangJiaMonsterBoxElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterBoxElementView");
            }
        }

        /// <summary>
        /// 马其诺森林宝箱条目预设
        /// </summary>
        public static string BossMaginotBoxElementViewResourcePath
        {
            get
            {
                // Placed in this region but stored under BossMaginot, alongside the entries of the
                // next region.
                return CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotBoxElementView");
            }
        }

        /// <summary>
        /// 召回预设
        /// </summary>
        public static string ZhaoHuiElementViewResourcePath
        {
            get
            {
                // Stored in its own ZhaoHui folder.
                return CombinePath(PrefabsUIsResourcePath, "ZhaoHui/ZhaoHuiElementView");
            }
        }

        /// <summary>
        /// 庄家怪物总伤害or手气排行预设
        /// </summary>
        public static string ZhuangJiaMonsterTotalDamageOrShouQiRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterTotalDamageOrShouQiRankElementView");
            }
        }
        /// <summary>
        /// 庄家别的玩家红包预设
        /// </summary>
        public static string ZhuangJiaMonsterOtherPlayerRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterOtherPlayerRedPacketElementView");
            }
        }

        /// <summary>
        /// 庄家怪物自己的红包预设
        /// </summary>
        public static string ZhuangJiaMonsterSelfRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterSelfRedPacketElementView");
            }
        }

        /// <summary>
        /// 庄家怪物可领取的红包预设
        /// </summary>
        public static string ZhuangJiaMonsterCanGainRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterCanGainRedPacketElementView");
            }
        }

        /// <summary>
        /// 庄家怪物抢红包记录预设
        /// </summary>
        public static string ZhuangJiaMonsterRobRedPacketJiLuElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRobRedPacketJiLuElementView");
            }
        }

        /// <summary>
        /// 庄家怪物排行版总伤害奖励预览预设
        /// </summary>
        public static string ZhuangJiaMonsterRankingListTotalDamageAwardPreElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListTotalDamageAwardPreElementView");
            }
        }
        /// <summary>
        /// 庄家怪物单次伤害预览预设
        /// </summary>
        public static string ZhuangJiaMonsterRankingListSingleDamageAwardPreElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListSingleDamageAwardPreElementView");
            }
        }
        /// <summary>
        /// 庄家怪物伤害排名条目预设
        /// </summary>
        public static string ZhuangJiaMonsterDamageRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterDamageRankElementView");
            }
        }
        /// <summary>
        /// A sibling of ZhuangJiaMonsterDamageRankElementViewResourcePath that points at the
        /// RankingList-prefixed view in the same folder.
        /// </summary>
        public static string ZhuangJiaMonsterRankingListDamageRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListDamageRankElementView");
            }
        }
        #endregion
        #region BossMaginot

        /// <summary>
        /// 好运NPC总伤害or手气排行预设
        /// </summary>
        public static string BossMaginotTotalDamageOrShouQiRankElementViewResourcePath
        {
            get
            {
                // The BossMaginot set mirrors the ZhuangJiaMonster one: each file here has the
                // same name with the BossMaginot prefix instead.
                return CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotTotalDamageOrShouQiRankElementView");
            }
        }
        /// <summary>
        /// 好运NPC别的玩家红包预设
        /// </summary>
        public static string BossMaginotOtherPlayerRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotOtherPlayerRedPacketElementView");
            }
        }

        /// <summary>
        /// 好运NPC自己的红包预设
        /// </summary>
        public static string BossMaginotSelfRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotSelfRedPacketElementView");
            }
        }

        /// <summary>
        /// 好运NPC可领取的红包预设
        /// </summary>
        public static string BossMaginotCanGainRedPacketElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotCanGainRedPacketElementView");
            }
        }

        /// <summary>
        /// 好运NPC抢红包记录预设
        /// </summary>
        public static string BossMaginotRobRedPacketJiLuElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRobRedPacketJiLuElementView");
            }
        }

        /// <summary>
        /// 好运NPC排行版总伤害奖励预览预设
        /// </summary>
        public static string BossMaginotRankingListTotalDamageAwardPreElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListTotalDamageAwardPreElementView");
            }
        }
        /// <summary>
        /// 好运NPC单次伤害预览预设
        /// </summary>
        public static string BossMaginotRankingListSingleDamageAwardPreElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListSingleDamageAwardPreElementView");
            }
        }
        /// <summary>
        /// 好运NPC伤害排名条目预设
        /// </summary>
        public static string BossMaginotDamageRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotDamageRankElementView");
            }
        }

        /// <summary>
        /// The BossMaginot counterpart of
        /// ZhuangJiaMonsterRankingListDamageRankElementViewResourcePath.
        /// </summary>
        public static string BossMaginotRankingListDamageRankElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListDamageRankElementView");
            }
        }
        #endregion

        #region ZhuiJiBackground

        /// <summary>
        /// 追击局背景条目预设
        /// </summary>
        public static string ZhuiJiBackgroundUIViewResourcePath
        {
            get
            {
                // Both backgrounds share the JiaoFei folder. The second one adds a 2 to the file
                // name, and a 2 after Resource in the property name.
                return CombinePath(PrefabsUIsResourcePath, "JiaoFei/ZhuiJiBackgroundUIView");
            }
        }

        /// <summary>
        /// 追击局背景条目预设
        /// </summary>
        public static string ZhuiJiBackgroundUIViewResource2Path
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JiaoFei/ZhuiJiBackgroundUIView2");
            }
        }

        #endregion

        #region 排行榜

        /// <summary>
        /// 排行榜实战演习条目预设
        /// </summary>
        public static string RankingListShiZhanYanXiElementViewSingleResourcePath
        {
            get
            {
                // The RankingList entries all end in ElementViewSingle and share the RankingList
                // folder.
                return CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListShiZhanYanXiElementViewSingle");
            }
        }

        /// <summary>
        /// 排行榜等级条目预设
        /// </summary>
        public static string RankingListLevelElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListLevelElementViewSingle");
            }
        }

        /// <summary>
        /// 排行榜战力条目预设
        /// </summary>
        public static string RankingListZhanLiElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListZhanLiElementViewSingle");
            }
        }

        /// <summary>
        /// 排行榜竞技场条目预设
        /// </summary>
        public static string RankingListJingJiChangElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListJingJiChangElementViewSingle");
            }
        }

        /// <summary>
        /// 排行榜副本条目预设
        /// </summary>
        public static string RankingListFuBenElementViewSingleResourcePath              
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListFuBenElementViewSingle");
            }
        }

        /// <summary>
        /// 排行榜军团条目预设
        /// </summary>
        public static string RankingListJunTuanElementViewSingleResourcePath          
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListJunTuanElementViewSingle");
            }
        }

        /// <summary>
        /// 排行榜坦克试炼条目预设
        /// </summary>
        public static string RankingListTankShiLianElementViewSingleResourcePath      
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListTankShiLianElementViewSingle");
            }
        }
        #endregion

        #region Mail

        /// <summary>
        /// 邮件条目预设预设
        /// </summary>
        public static string MailMainElementResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Mail/MailMainElementView.prefab");
            }
        }

        #endregion


        #region ChatPrivate

        /// <summary>
        /// 私聊预设
        /// </summary>
        public static string ChatPrivateElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Chat/ChatPrivateElementView");
            }
        }

        #endregion

        #region Shop

        /// <summary>
        /// 商店界面条目预设路径
        /// </summary>
        public static string ShopDetailsElementViewResourcePath
        {
            get
            {
                // ShopDetailsElementView and ShopMainElementView share Shop/, while the adviser
                // shop entry between them lies elsewhere.
                return CombinePath(PrefabsUIsResourcePath, "Shop/ShopDetailsElementView");
            }
        }

        /// <summary>
        /// 战场顾问商店条目预设路径
        /// </summary>
        public static string BattleFieldAdviserShopDetailsElementViewResourcePath      
        {
            get
            {
                // Grouped with Shop but stored under BattlefieldAdviser. The casing in the
                // literal, not the one in the property name, is what ends up in the path.
                return CombinePath(PrefabsUIsResourcePath, "BattlefieldAdviser/BattlefieldAdviserShopToggleElementView");
            }
        }

        /// <summary>
        /// 商店界面条目预设路径
        /// </summary>
        public static string ShopMainElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Shop/ShopMainElementView");
            }
        }

        #endregion

        #region ShiZhanYanXi

        /// <summary>
        /// 实战演习条目
        /// </summary>
        public static string ShiZhanYanXiSaoDangElementVeiwResourcePath
        {
            get
            {
                // The ShiZhanYanXi paths sit directly in ShiZhanYanXi; the stage background at the
                // end of the region has no ElementView suffix.
                return CombinePath(PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiSaoDangElementVeiw");
            }
        }

        /// <summary>
        /// 实战演习掉落条目
        /// </summary>
        public static string ShiZhanYanXiDropElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiDropElementView");
            }
        }

        /// <summary>
        /// 实战演习关卡背景预设
        /// </summary>
        public static string ShiZhanYanXiStageBGResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiStageBG");
            }
        }

        #endregion

        #region 任务成就

        /// <summary>
        /// 成就条目预设
        /// </summary>
        public static string RenWuChengJiuChengJiuElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RenWuChengJiu/RenWuChengJiuChengJiuElementView");
            }
        }

        /// <summary>
        /// 任务条目预设
        /// </summary>
        public static string RenWuChengJiuRenWuElementViewSingleResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "RenWuChengJiu/RenWuChengJiuRenWuElementView");
            }
        }
        #endregion

        #region 军团增益
        /// <summary>
        /// 军团战增益条目预设
        /// </summary>
        public static string JunTuanZengYiElementViewResourcePath
        {
            get
            {
                // The Kuang views live in ZhenYing/Kuang, which all four entries in this region
                // share.
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/Kuang/JunTuanZengYiElementView");
            }
        }

        /// <summary>
        /// 矿数条目预设
        /// </summary>
        public static string KuangShuElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/Kuang/KuangShuElementView");
            }
        }

        /// <summary>
        /// 敌方条目预设
        /// </summary>
        public static string EnemyElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/Kuang/EnemyElementView");
            }
        }

        /// <summary>
        /// 全服战报条目预设
        /// </summary>
        public static string QuanFuZhanBaoElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/Kuang/QuanFuZhanBaoElementView");
            }
        }
        #endregion

        #region 七天乐 

        /// <summary>
        /// 七天乐主要条目预设路径
        /// </summary>
        public static string SevenDaysMainTaskElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "SevenDays/SevenDaysMainTaskElementView");
            }
        }

        /// <summary>
        /// 七天乐奖励预览预设
        /// </summary>
        public static string SevenDaysRewardPreviewElementResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "SevenDays/SevenDaysRewardPreviewElementView");
            }
        }

        /// <summary>
        /// 七天乐购买条目
        /// </summary>
        public static string SevenDaysMainBuyElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "SevenDays/SevenDaysMainBuyElementView");
            }
        }
        #endregion

        #region 排行榜预览

        /// <summary>
        /// 排行榜奖励预览条目预设路径
        /// </summary>
        public static string RankRewardPreviewElementViewResourcePath 
        {
            get
            {
                // Although grouped with the ranking previews, this is stored in the Matter folder,
                // like MatterGainInfoElementView after it.
                return CombinePath(PrefabsUIsResourcePath, "Matter/RankRewardPreviewElementView");
            }
        }

        /// <summary>
        /// 物件获取ElementView条目预设路径
        /// </summary>
        public static string MatterGainInfoElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainInfoElementView");
            }
        }
        #endregion

        #region JunTuan

        /// <summary>
        /// 军团成员排行预设路径
        /// </summary>
        public static string JunTuanRankChengYuanElementViewResourcePath
        {
            get
            {
                // The JunTuan ranking views nest in JunTuan/Rank, four entries in all.
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankChengYuanElementView");
            }
        }

        /// <summary>
        /// 军团全服排行预设路径
        /// </summary>
        public static string JunTuanRankQuanFuElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankQuanFuElementView");
            }
        }

        /// <summary>
        /// 军团伤害排行预设路径
        /// </summary>
        public static string JunTuanRankShangHaiElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankShangHaiElementView");
            }
        }

        /// <summary>
        /// 军团奖励预设路径
        /// </summary>
        public static string JunTuanRankJiangLiElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankJiangLiElementView");
            }
        }
        #endregion

        #region JunTuan
        /// <summary> 军团补给奖励条目预设路径 </summary>
        public static string JunTuanSupplyAwardElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanSupplyAwardElementView");
            }
        }

        /// <summary> 军团补给奖励预览条目预设路径</summary>
        public static string JunTuanSupplyAwardPreviewElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanSupplyAwardPreviewElementView");
            }
        }

        #endregion

        #region 物件
        /// <summary>
        /// 物件推荐池条目
        /// </summary>
        public static string MatterGainInfoSmallElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainInfoSmallElementView");
            }
        }
        #endregion

        #region 世界地图

        /// <summary>
        /// 建筑条目预设路径
        /// </summary>
        public static string WorldMapBuildingElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/WorldMapBuildingElementView");
            }
        }

        /// <summary>
        /// 小地图页面预设路径
        /// </summary>
        public static string SmallWorldMapElementViewResourcePath
        {
            get
            {
                // A whole map view rather than an element view, stored directly in
                // ZhenYing/WorldMap.
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/SmallWorldMap");
            }
        }

        #endregion

        #region Chat

        /// <summary>
        /// 系统公告条目预设路径
        /// </summary>
        public static string TopNoticeResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Chat/TopNotice");
            }
        }

        #endregion

        #region Login

        /// <summary>
        /// 登录选服条目预设路径
        /// </summary>
        public static string LoginChooseServerElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Login/LoginChooseServerElementView");
            }
        }

        /// <summary>
        /// 登录大分区选择条目预设路径
        /// </summary>
        public static string LoginChooseToggleElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Login/LoginChooseToggleElementView");
            }
        }

        #endregion

        #region Human

        /// <summary>
        /// 角色头像条目预设路径
        /// </summary>
        public static string HumanChangeTouXiangElementViewResourcePath
        {
            get
            {
                // Has the same summary text as HumanIconToggleElementViewResourcePath but points
                // into the Human folder, not Login.
                return CombinePath(PrefabsUIsResourcePath, "Human/HumanChangeTouXiangElementView");
            }
        }

        /// <summary>
        /// 角色头像框条目预设路径
        /// </summary>
        public static string HumanChangeTouXiangKuangElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Human/HumanChangeTouXiangKuangElementView");
            }
        }
        #endregion

        #region 世界地图

        /// <summary>
        /// 据点列表条目预设路径
        /// </summary>
        public static string JuDianListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/JuDianListElementView");
            }
        }

        /// <summary>
        /// 要塞列表条目预设路径
        /// </summary>
        public static string YaoSaiListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/YaoSaiListElementView");
            }
        }

        /// <summary>
        /// 油田列表条目预设路径
        /// </summary>
        public static string YouTianListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/YouTianListElementView");
            }
        }

        /// <summary>
        /// 占领矿列表条目预设路径
        /// </summary>
        public static string ZhanLingKuangListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/ZhanLingKuangListElementView");
            }
        }

        /// <summary>
        /// 军团矿区列表条目预设路径
        /// </summary>
        public static string JunTuanKuangListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/JunTuanKuangListElementView");
            }
        }

        /// <summary>
        /// 掠夺矿列表条目预设路径
        /// </summary>
        public static string LueDuoKuangListElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/LueDuoKuangListElementView");
            }
        }
        #endregion
        #region 活动连续充值

        /// <summary>
        /// 连续充值条目
        /// </summary>
        public static string ActivityLianXuChongZhiElementViewResourcePath
        {
            get
            {
                // The LianXuChongZhi entries nest in Activity/LianXuChongZhi; the other entries in
                // this region sit directly in Activity.
                return CombinePath(PrefabsUIsResourcePath, "Activity/LianXuChongZhi/ActivityLianXuChongZhiElementView");
            }
        }

        /// <summary>
        /// 连续充值奖励预览条目
        /// </summary>
        public static string ActivityLianXuChongZhiJiangLiYuLanElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/LianXuChongZhi/ActivityLianXuChongZhiJiangLiYuLanElementView");
            }
        }
        /// <summary>
        /// 云游商人条目
        /// </summary>
        public static string ActivityYunYouShangRenElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityYunYouShangRenElementView");
            }
        }

        /// <summary>
        /// 限时折扣条目
        /// </summary>
        public static string ActivityLimitTimeZheKouViewResourcePath
        {
            get
            {
                // A different file from ActivityXianShiZheKouElementView earlier, although both
                // summaries describe a time-limited discount.
                return CombinePath(PrefabsUIsResourcePath, "Activity/LimitTimeZheKouElementView");
            }
        }

        /// <summary>
        /// 云游商人界面奖励一条目
        /// </summary>
        public static string ActivityYunYouShangRenRewardElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ActivityYunYouShangRenRewardElementView");
            }
        }
        #endregion

        #region 反击战

        /// <summary>
        /// 反击战任务条目预设
        /// </summary>
        public static string FanJiZhanMissionElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "FanJiZhan/FanJiZhanMissionElementView");
            }
        }

        #endregion

        #region 战地指挥官

        /// <summary>
        /// 战地指挥官排行获取预设路径
        /// </summary>
        public static string ZhanDiRankingElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Activity/ZhanDiRankingElementView");
            }
        }

        #endregion

        #region 俄罗斯方块

        /// <summary>
        /// 俄罗斯方块地图预设
        /// </summary>
        public static string TetrisMapResourcePath
        {
            get
            {
                // The Tetris UI paths use the Brick folder under Prefabs/UIs; the 3D brick assets
                // further down use PrefabsBrick3DsResourcePath instead.
                return CombinePath(PrefabsUIsResourcePath, "Brick/Map");
            }
        }

        /// <summary>
        /// 俄罗斯方块奖励预览预设
        /// </summary>
        public static string IdiomRedEnvelopeElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Brick/RedEnvelope1");
            }
        }

        /// <summary>
        /// 俄罗斯方块爆炸特效预设
        /// </summary>
        public static string IdiomBallGeXingHuaElementViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsResourcePath, "Brick/BrickGeXingHuaElementView");
            }
        }

        #endregion

        #region 方块预设

        /// <summary>
        /// 方块预设路径
        /// </summary>
        public static string BrickPrefabResourcePath
        {
            get
            {
                // The literal ends in a slash, and CombinePath keeps a trailing slash on its last
                // segment, so this returns Prefabs/Brick3D/Prefab/ with the slash. Using it as a
                // base still works, because CombinePath adds no second slash when its first
                // segment already ends in one.
                return CombinePath(PrefabsBrick3DsResourcePath, "Prefab/");
            }
        }

        /// <summary>
        /// 方块材质路径
        /// </summary>
        public static string BrickMaterialResourcePath
        {
            get
            {
                // Returns Prefabs/Brick3D/Materials/ with a trailing slash, for the same reason as
                // BrickPrefabResourcePath, so appending a name by plain concatenation gives a
                // single separator.
                return CombinePath(PrefabsBrick3DsResourcePath, "Materials/");
            }
        }

        /// <summary>
        /// 方块预设路径
        /// </summary>
        public static string BrickCubeResourcePath
        {
            get
            {
                // Traced through CombinePath: the base Prefabs/Brick3D/Prefab/ already ends in a
                // slash, so none is added, and the result is Prefabs/Brick3D/Prefab/BrickCube.
                return CombinePath(BrickPrefabResourcePath, "BrickCube");
            }
        }

        /// <summary>
        /// Brick摄像机预设路径
        /// </summary>
        public static string BrickCameraResourcePath
        {
            get
            {
                return CombinePath(BrickPrefabResourcePath, "BrickCamera");
            }
        }

        /// <summary>
        /// 获取方块的图片路径，返回值不保证一定能获取到图片资源
        /// </summary>
        /// <param name="name">图片名称</param>
        /// <returns>图片资源路径</returns>
        public static string GetBrickTexturePath(string name)
        {
            // Joins three segments. The middle one, Textures, gets a slash appended because it is
            // not last. Example: name red gives Prefabs/Brick3D/Textures/red. A null name makes
            // CombinePath call Replace on null, which throws.
            return CombinePath(PrefabsBrick3DsResourcePath, "Textures", name);
        }
        /// <summary>
        /// 方块容器
        /// </summary>
        public static string BrickContainResourcePath
        {
            get
            {
                return CombinePath(BrickPrefabResourcePath, "BrickContain");
            }
        }

        /// <summary>
        /// 方块皮肤资源目录基础路径
        /// </summary>
        public static string BrickSkinResourceBasePath
        {
            get
            {
                // Gives Prefabs/Brick3D/skin with no trailing slash, unlike the Prefab and
                // Materials paths above.
                return CombinePath(PrefabsBrick3DsResourcePath, "skin");
            }
        }

        #endregion
        #endregion
        #endregion
        #region 路径转换方法

        /// <summary>
        /// 从资产路径转换为文件全路径(带扩展名)
        /// </summary>
        public static string GetFullPathFromAssetPathWithExtension(string assetPath)
        {
            // Works in two steps. It strips Assets/Resources/ from the asset path while keeping
            // the extension, then puts the disk location of Resources in front. Example:
            // Assets/Resources/Configs/UIs/UIConfig.json becomes
            // <AssetsPath>/Resources/Configs/UIs/UIConfig.json. An asset outside Assets/Resources
            // yields an empty resource path, so the result is the Resources folder itself with a
            // trailing slash.
            return GetFullPathFromResourcePath(GetResourcePathFromAssetPathWithExtension(assetPath));
        }

        /// <summary>
        /// 从资产路径转换为文件全路径(不带扩展名)
        /// </summary>
        public static string GetFullPathFromAssetPath(string assetPath)
        {
            // The same two steps with the extension removed, so
            // Assets/Resources/Prefabs/UIs/X.prefab becomes <AssetsPath>/Resources/Prefabs/UIs/X.
            return GetFullPathFromResourcePath(GetResourcePathFromAssetPath(assetPath));
        }

        /// <summary>
        /// 从资源路径转换为文件全路径
        /// </summary>
        public static string GetFullPathFromResourcePath(string resourcePath)
        {
            // The reverse of GetResourcePathFromFullPath. Example: Prefabs/UIs/LoadingView becomes
            // <AssetsPath>/Resources/Prefabs/UIs/LoadingView.
            return CombinePath(AssetsPath, ResourcesName, resourcePath);
        }

        /// <summary>
        /// 从文件全路径转换到资源路径
        /// </summary>
        public static string GetResourcePathFromFullPath(string fileFullPath)
        {
            // Measures the full path relative to <AssetsPath>/Resources with MakeRelativePath. A
            // file outside that folder gives a path that climbs with ../ segments rather than an
            // empty string.
            return MakeRelativePath(CombinePath(AssetsPath, ResourcesName), fileFullPath);
        }

        /// <summary>
        /// 从文件全路径转换到资产路径
        /// </summary>
        public static string GetAssetPathFromFullPath(string fileFullPath)
        {
            // Example: <AssetsPath>/Resources/Audios/a.ogg gives Resources/Audios/a.ogg from
            // MakeRelativePath, and the Assets prefix turns it into Assets/Resources/Audios/a.ogg.
            return CombinePath(AssetsName, MakeRelativePath(AssetsPath, fileFullPath));
        }

        /// <summary>
        /// 补丁包名称和资产路径互转，GetPatchBundleKeyFromAssetPath和GetAssetPathFromPatchBundleKey
        /// </summary>
        public static string GetPatchBundleKeyFromAssetPath(string assetPath)
        {
            // Flattens a path into a single lower-case name. Both kinds of separator become
            // underscores, and surrounding white space is trimmed after the replacement. Example:
            // Assets/UI/Main.prefab gives assets_ui_main.prefab. PathToNameString performs the
            // same transformation.
            return assetPath.Replace("/", "_").Replace("\\", "_").Trim().ToLower();
        }

        /// <summary>
        /// 补丁包名称和资产路径互转，GetPatchBundleKeyFromAssetPath和GetAssetPathFromPatchBundleKey
        /// </summary>
        public static string GetAssetPathFromPatchBundleKey(string patchBundleKey)
        {
            // Turns every underscore back into a slash and does not restore case, so
            // assets_ui_main.prefab gives assets/ui/main.prefab. An underscore that belonged to a
            // file name, as in tank_a.prefab, also becomes a slash.
            return patchBundleKey.Replace("_", "/");
        }

        /// <summary>
        /// 从资产路径转换为归档全路径
        /// </summary>
        public static string GetArchivePathFromAssetPath(string assetPath)
        {
            // Only the asset part is lower-cased; the archive root keeps its case.
            return CombinePath(DownloadArchivePath, assetPath.ToLower());
        }

        /// <summary>
        /// 从资产路径转换为资源路径
        /// </summary>
        public static string GetResourcePathFromAssetPath(string assetPath)
        {
            // A case-sensitive prefix test against Assets/Resources written with forward slashes.
            // A backslash path, or one with different casing, falls through to the empty result.
            if (assetPath.StartsWith(ResourcesAssetPath))
            {
                // Example: Assets/Resources/Prefabs/UIs/X.prefab first loses its extension to
                // become Assets/Resources/Prefabs/UIs/X. Cutting the 16-character Assets/Resources
                // prefix leaves /Prefabs/UIs/X, and TrimStart drops the leading slash to give
                // Prefabs/UIs/X.
                return Path.ChangeExtension(assetPath, null).Substring(ResourcesAssetPath.Length).TrimStart('/');
            }

            // Callers get an empty string, not null, for a path outside Resources;
            // GetFullPathFromAssetPath passes it on and ends at the Resources folder.
            return string.Empty;
        }

        /// <summary>
        /// 从资产路径转换为资源路径（带后缀）
        /// </summary>
        public static string GetResourcePathFromAssetPathWithExtension(string assetPath)
        {
            if (assetPath.StartsWith(ResourcesAssetPath))
            {
                // Works like GetResourcePathFromAssetPath without the extension change:
                // Assets/Resources/Configs/UIs/UIConfig.json gives Configs/UIs/UIConfig.json.
                return assetPath.Substring(ResourcesAssetPath.Length).TrimStart('/');
            }

            return string.Empty;

        }

        /// <summary>
        /// 从资源路径转换为资产路径
        /// </summary>
        public static string GetAssetPathFromResourcePath(string resourcePath)
        {
            // Reverses the conversion above: Prefabs/UIs/X gives Assets/Resources/Prefabs/UIs/X.
            // No extension is added, so a path taken without its extension comes back without one.
            return CombinePath(ResourcesAssetPath, resourcePath);
        }

        /// <summary>
        /// 从资源路径转换为预设路径
        /// </summary>
        public static string GetPrefabPathFromResourcePath(string resourcePath)
        {
            // This expects a resource path starting with "Prefabs".
            // Example: "Prefabs/UIs/X.prefab" gives "UIs/X".
            if (resourcePath.StartsWith(PrefabsResourcePath))
            {
                // The 7-character Prefabs prefix is cut after the extension has been dropped, and
                // TrimStart then removes the slash that followed it.
                return Path.ChangeExtension(resourcePath, null).Substring(PrefabsResourcePath.Length).TrimStart('/');
            }

            // Any path that does not start with Prefabs, including a full asset path such as
            // Assets/Resources/Prefabs/..., gives an empty string, because the test is a prefix
            // test.
            return string.Empty;
        }

        /// <summary>
        /// 从预设路径转换为资源路径
        /// </summary>
        public static string GetResourcePathFromPrefabPath(string prefabPath)
        {
            // The reverse of GetPrefabPathFromResourcePath, except that no extension is restored:
            // UIs/X gives Prefabs/UIs/X.
            return CombinePath(PrefabsResourcePath, prefabPath);
        }

        /// <summary>
        /// 从音效路径转换为资源路径
        /// </summary>
        public static string GetResourcePathFromAudioPath(string audioPath)
        {
            // Example: Battle/hit gives Audios/Battle/hit, a path relative to the Resources root.
            return CombinePath(AudiosResourcePath, audioPath);
        }

        /// <summary>
        /// 获取流式数据目录下的资源包路径
        /// </summary>
        public static string GetStreamingAssetsBundlePath(string filePath)
        {
            // Only paths under the packaged streaming-assets location are redirected; any other
            // path, including an archive path, is returned untouched at the end.
            if (filePath.StartsWith(StreamingAssetsWWWPath))
            {
                // Rebuilds the Assets-relative form of the path and maps it into the versioned
                // download archive, which lower-cases it. Example:
                // <StreamingAssetsWWWPath>UI/Main.bundle becomes
                // Assets/StreamingAssets/UI/Main.bundle and then
                // <DownloadArchivePath>/assets/streamingassets/ui/main.bundle.
                var archivePath = GetArchivePathFromAssetPath(CombinePath(AssetsName, StreamingAssetsName, filePath.Substring(StreamingAssetsWWWPath.Length)).TrimStart('/'));
                // A downloaded copy under the current app version takes precedence over the
                // packaged file. The existence check runs on every call, so a file downloaded
                // later is picked up.
                if (File.Exists(archivePath))
                {
                    return archivePath;
                }
            }

            // With no downloaded copy, or for a path outside streaming assets, the caller's path
            // is returned as given.
            return filePath;
        }


        /// <summary>
        /// 从归档路径转换为文件全路径
        /// </summary>
        public static string GetFullPathFromArchivePath(string fileArchivePath)
        {
            // Joins an archive-relative path onto DownloadArchivePath as given; unlike
            // GetArchivePathFromAssetPath, it does not lower-case.
            return CombinePath(DownloadArchivePath, fileArchivePath);
        }

        /// <summary>
        /// 从文件全路径转换为归档路径
        /// </summary>
        public static string GetArchivePathFromFullPath(string fileFullPath)
        {
            // A case-sensitive prefix test. A path outside the versioned archive folder gives an
            // empty string.
            if (fileFullPath.StartsWith(DownloadArchivePath))
            {
                // Example: <DownloadArchivePath>/assets/ui/main.bundle gives
                // assets/ui/main.bundle. Only forward slashes are trimmed from the start, so a
                // backslash right after the prefix would remain.
                return fileFullPath.Substring(DownloadArchivePath.Length).TrimStart('/');
            }

            return string.Empty;
        }

        #endregion

        #region 下载URL

        /// <summary>
        /// 广播服务器下载URL地址
        /// </summary>
        public static string GuangBoDownloadUrl
        {
            get
            {
                // Returns the same fixed literal on every read; unlike LogUploadUrl, it does not
                // consult configuration.
                return "http://203.0.113.165/guangbo.json";
            }
        }

        /// <summary>
        /// 日志上传URL地址
        /// </summary>
        public static string LogUploadUrl
        {
            get
            {
                // Built on each read from two parts: the upload server base URL in the client
                // config, and the LogUploadURI of the channel table row whose key is the channel
                // enum cast to int. The channel string from the config is converted to the enum
                // with Channel.Default passed as the fallback value.
                return CombinePath(ManagerMediator.DataManager.ConfigManager.ClientConfig.UploadServerBaseURL, ManagerMediator.DataManager.GetTableData<TableTemplateChannel>((int)StringUtils.ToEnum<Channel>(ManagerMediator.DataManager.ConfigManager.ClientConfig.Channel, Channel.Default)).LogUploadURI);
            }
        }
        #endregion
        #region 公共方法

        /// <summary>
        /// 创建目录
        /// </summary>
        public static void DirectoryCreate(string dirName, bool recursive = true)
        {
            // A quick exit for a folder that already exists. Otherwise the DirectoryInfo overload
            // below does the work.
            if (Directory.Exists(dirName))
            {
                return;
            }

            DirectoryCreate(new DirectoryInfo(dirName), recursive);
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        public static void DirectoryCreate(DirectoryInfo dirInfo, bool recursive = true)
        {
            // This is also where the recursion stops: once an existing folder is reached, nothing
            // further up is visited.
            if (dirInfo.Exists)
            {
                return;
            }

            // Walks up to the nearest existing ancestor and creates folders on the way back down.
            // Example: with only /data present, creating /data/a/b finds /data/a missing and
            // recurses; in that call /data exists, so /data/a is created, and then /data/a/b. A
            // root folder has a null Parent, which ends the climb.
            if (recursive && dirInfo.Parent != null && !dirInfo.Parent.Exists)
            {
                DirectoryCreate(dirInfo.Parent, true);
            }

            dirInfo.Create();
        }

        /// <summary>
        /// 移动目录
        /// </summary>
        public static void DirectoryMove(string sourceDirName, string destDirName)
        {
            // A missing source makes the whole move a no-op, and nothing is created at the
            // destination.
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }

            // Implemented as a copy followed by a delete. If the copy throws, the delete is never
            // reached and the source stays in place.
            DirectoryCopy(sourceDirName, destDirName);
            // Removes the whole source tree, clearing read-only flags on its files first.
            DirectoryDelete(sourceDirName);
        }

        /// <summary>
        /// 复制目录
        /// </summary>
        public static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            // With a missing source nothing happens, and the destination folder is not created.
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Files are listed recursively, so nested folders are copied with the same relative
            // layout. A subfolder with no files at any depth produces no entry and gets no
            // counterpart from this loop.
            foreach (string file in GetFilesInDirectory(sourceDirName))
            {
                // Example: source /a/src and file /a/src/x/y.txt give x/y.txt, which the next line
                // places at /a/dst/x/y.txt.
                string relativePath = MakeRelativePath(sourceDirName, file);
                string outFile = CombinePath(destDirName, relativePath);
                FileUtils.FileCopy(file, outFile);
            }
        }

        /// <summary>
        /// 删除目录
        /// </summary>
        public static void DirectoryDelete(string dirName, bool recursive = true)
        {
            if (!Directory.Exists(dirName))
            {
                return;
            }

            // Subfolders are deleted first because the Directory.Delete call at the end, made
            // without the recursive flag, throws on a folder that is not empty. With recursive set
            // to false, the folder must therefore have no subfolders, or that final call throws.
            if (recursive)
            {
                var dirs = Directory.GetDirectories(dirName);
                foreach (var dir in dirs)
                {
                    // The child call uses the default recursive = true, so every level below is
                    // emptied.
                    DirectoryDelete(dir);
                }
            }

            var files = Directory.GetFiles(dirName);
            foreach (var file in files)
            {
                FileAttributes fileAttributes = File.GetAttributes(file);
                // File.Delete refuses read-only files on platforms that enforce that attribute, so
                // the flag is cleared first and all other attribute bits are kept.
                if ((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(file, fileAttributes & (~FileAttributes.ReadOnly));
                }

                File.Delete(file);
            }

            Directory.Delete(dirName);
        }

        /// <summary>
        /// 只删除文件夹下的文件
        /// </summary>
        public static void DirectoryDeleteOnlyFiles(string dirName, string pattern = "*")
        {
            if (!Directory.Exists(dirName))
            {
                return;
            }

            // GetFiles with a pattern lists only this folder's own files. Subfolders and their
            // contents are left alone, and the folder itself is kept.
            var files = Directory.GetFiles(dirName, pattern);
            foreach (var file in files)
            {
                FileAttributes fileAttributes = File.GetAttributes(file);
                if ((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(file, fileAttributes & (~FileAttributes.ReadOnly));
                }

                File.Delete(file);
            }
        }

        /// <summary>
        /// 获取目录下的文件
        /// </summary>
        public static List<string> GetFilesInDirectory(string dirName, string pattern = "*", bool recursive = true)
        {
            // A non-directory, including a path that exists as a file, is logged and answered with
            // an empty list instead of an exception.
            if(!IsDirectory(dirName))
            {
                LogManager.LogError("GetFilesInDirectory path is not directory : ", dirName);
                return new List<string>();
            }
            return GetFilesInDirectory(new DirectoryInfo(dirName), pattern, recursive);
        }

        /// <summary>
        /// Checks every entry before listing anything. A null or empty array, or any entry that is
        /// not a directory, gives an empty list, so a single bad path discards the whole request.
        /// </summary>
        public static List<string> GetFilesInDirectories(string[] dirNames, string pattern = "*", bool recursive = true)
        {
            if (dirNames == null || dirNames.Length == 0)
            {
                return new List<string>();
            }
            DirectoryInfo[] directoryInfos = new DirectoryInfo[dirNames.Length];
            for (int i = 0, length = dirNames.Length; i < length; i++)
            {
                if (!IsDirectory(dirNames[i]))
                {
                    LogManager.LogError("GetFilesInDirectory path is not directory : ", dirNames[i]);
                    return new List<string>();
                }
                directoryInfos[i] = new DirectoryInfo(dirNames[i]);
            }
            return GetFilesInDirectories(directoryInfos, pattern, recursive);
        }
        /// <summary>
        /// 获取目录下的文件
        /// </summary>
        public static List<string> GetFilesInDirectory(DirectoryInfo directoryInfo, string pattern, bool recursive = true)
        {
            // Checked again here because this overload is also called directly, and recursively,
            // with DirectoryInfo objects.
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("GetFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return new List<string>();
            }
            var allFiles = new List<string>();
            if (!directoryInfo.Exists && pattern.Trim() == string.Empty)
            {
                return allFiles;
            }
            try
            {
                // Lists this folder's own files first and visits subfolders afterwards, so a
                // parent's files come before its children's in the result.
                var files = directoryInfo.GetFiles(pattern);
                foreach (var file in files)
                {
                    allFiles.Add(file.FullName);
                }
            }
            catch (Exception ex)
            {
                // A failure while listing is logged and this level's files are skipped, but the
                // walk still continues into the subfolders below.
                LogManager.LogException(ex);
            }
            if (!recursive)
            {
                return allFiles;
            }

            // Only the file listing is inside the try; an exception from GetDirectories here
            // reaches the caller.
            var subDirectories = directoryInfo.GetDirectories();
            foreach (var subDirectory in subDirectories)
            {
                // Depth-first: each subfolder's complete list is appended before the next sibling
                // is visited.
                allFiles.AddRange(GetFilesInDirectory(subDirectory, pattern, true));
            }
            return allFiles;
        }

        /// <summary>
        /// Walks the folders in array order. A non-directory entry stops the loop, and the files
        /// already gathered from earlier entries are still returned.
        /// </summary>
        public static List<string> GetFilesInDirectories(DirectoryInfo[] directoryInfos, string pattern, bool recursive = true)
        {
            var allFiles = new List<string>();
            foreach (var directoryInfo in directoryInfos)
            {
                if (!IsDirectory(directoryInfo.FullName))
                {
                    LogManager.LogError("GetFilesInDirectory path is not directory : ", directoryInfo.FullName);
                    break;
                }
                if (!directoryInfo.Exists && pattern.Trim() == string.Empty)
                {
                    continue;
                }
                try
                {
                    var files = directoryInfo.GetFiles(pattern);
                    foreach (var file in files)
                    {
                        allFiles.Add(file.FullName);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
                // Subfolders are walked through the single-folder overload with the same pattern.
                if (recursive)
                {
                    var subDirectories = directoryInfo.GetDirectories();
                    foreach (var subDirectory in subDirectories)
                    {
                        allFiles.AddRange(GetFilesInDirectory(subDirectory, pattern, true));
                    }
                }
            }
            return allFiles;
        }

        public static List<string> GetMultiFilesInDirectory(string dirName, string[] patterns, bool recursive = true)
        {
            if (!IsDirectory(dirName))
            {
                LogManager.LogError("GetMultiFilesInDirectory path is not directory : ", dirName);
                return new List<string>();
            }
            return GetMultiFilesInDirectory(new DirectoryInfo(dirName), patterns, recursive);
        }

        /// <summary>
        /// Runs one full walk per pattern and concatenates the results in pattern order. A file
        /// that matches two patterns, such as a.png with *.png and *.*, appears twice; no
        /// duplicates are removed.
        /// </summary>
        public static List<string> GetMultiFilesInDirectory(DirectoryInfo directoryInfo, string[] patterns, bool recursive = true)
        {
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("GetMultiFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return new List<string>();
            }
            var allFiles = new List<string>();
            foreach (var pattern in patterns)
            {
                allFiles.AddRange(GetFilesInDirectory(directoryInfo, pattern, recursive));
            }
            return allFiles;
        }

        /// <summary>
        /// Logs and returns for a path that is not a directory; otherwise it hands off to the
        /// DirectoryInfo overload.
        /// </summary>
        public static void DeleteFilesInDirectory(string dirName, string pattern, bool recursive = true)
        {
            if (!IsDirectory(dirName))
            {
                LogManager.LogError("DeleteFilesInDirectory path is not directory : ", dirName);
                return;
            }
            DeleteFilesInDirectory(new DirectoryInfo(dirName), pattern, recursive);
        }

        /// <summary>
        /// Deletes only files that match the pattern, at this level and by default in every
        /// subfolder; the folders themselves are kept. An empty or blank pattern deletes nothing.
        /// </summary>
        public static void DeleteFilesInDirectory(DirectoryInfo directoryInfo, string pattern, bool isRecursion = true)
        {
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("DeleteFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return;
            }
            if (!directoryInfo.Exists || pattern.Trim() == string.Empty)
            {
                return;
            }
            try
            {
                // Listing and deleting share one try, so the first file that cannot be deleted
                // ends this folder's loop. The error is logged, and subfolders are still
                // processed.
                var files = directoryInfo.GetFiles(pattern);
                foreach (var file in files)
                {
                    file.Delete();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            if (!isRecursion)
            {
                return;
            }
            var subDirectories = directoryInfo.GetDirectories();
            foreach (var subDirectory in subDirectories)
            {
                // The recursive call leaves isRecursion at its default of true, which matches this
                // branch, since it is only reached when recursion is on.
                DeleteFilesInDirectory(subDirectory, pattern);
            }
        }

        /// <summary>
        /// 判断是否是目录
        /// </summary>
        public static bool IsDirectory(string path)
        {
            // Directory.Exists is false for files and for null or empty input, so the attribute
            // read is reached only for an existing folder.
            return Directory.Exists(path) && (File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory;
        }

        /// <summary>
        /// 判断是否为空目录，不是目录时也视为空
        /// </summary>
        public static bool IsEmptyDirectory(string path)
        {
            // A non-directory counts as empty. The file count below is recursive, so a folder that
            // holds only empty subfolders is also reported as empty.
            if (!IsDirectory(path))
            {
                return true;
            }
            return GetFilesInDirectory(path).Count <= 0;
        }

        /// <summary>
        /// 生成相对路径
        /// </summary>
        public static string MakeRelativePath(string fromPath, string toPath)
        {
            // Null or empty input on either side gives an empty string.
            if (string.IsNullOrEmpty(fromPath) || string.IsNullOrEmpty(toPath))
            {
                return string.Empty;
            }

            // Both ends are made absolute. A path that is not an existing folder is reduced to its
            // parent, so a file path is measured from the folder that holds it.
            string fromDirectory = Path.GetFullPath(fromPath);
            if (!IsDirectory(fromDirectory))
            {
                fromDirectory = Path.GetDirectoryName(fromDirectory);
            }

            string toDirectory = Path.GetFullPath(toPath);
            if (!IsDirectory(toDirectory))
            {
                toDirectory = Path.GetDirectoryName(toDirectory);
            }
            // GetDirectoryName returns null for a root path; in that case no relative path is
            // produced.
            if(fromDirectory == null || toDirectory == null)
            {
                return string.Empty;
            }
            string path;
            // When both sides are the same folder, the answer is just the target's last name: from
            // /a/b to /a/b/c.txt gives c.txt.
            if(new Uri(fromDirectory) == new Uri(toDirectory))
            {
                path = Path.GetFileName(toPath);
            }
            else
            {
                // Appending '.' makes the base URI end at the folder. Without it, MakeRelativeUri
                // would treat the folder's last name as a file and measure from its parent.
                // Example: /p/Assets/Resources becomes /p/Assets/Resources/., which is read as the
                // folder /p/Assets/Resources/.
                fromDirectory = CombinePath(fromDirectory, ".");
                var fromUri = new Uri(fromDirectory);
                var toUri = new Uri(toDirectory);
                // MakeRelativeUri escapes characters such as spaces as %20, and UnescapeDataString
                // turns them back. Example: from /p/Assets/Resources to the folder
                // /p/Assets/Resources/Prefabs/UIs yields Prefabs/UIs, while a target outside the
                // base yields ../ segments.
                path = Uri.UnescapeDataString(fromUri.MakeRelativeUri(toUri).ToString());
                // Relative URIs use '/', so this converts to the platform separator. On Windows
                // that is a backslash, which CombinePath on the next step turns back into '/'.
                path = path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                // A file target lost its name when its folder was taken above, so the name is
                // added back: Prefabs/UIs plus X.prefab gives Prefabs/UIs/X.prefab.
                if (!IsDirectory(toPath))
                {
                    path = CombinePath(path, Path.GetFileName(toPath));
                }
            }
            return path;
        }

        /// <summary>
        /// 合并路径
        /// </summary>
        public static string CombinePath(params string[] paths)
        {
            // An empty argument list is logged and gives an empty string.
            if (paths.Length == 0)
            {
                LogManager.LogError("CombinePath paths is empty");
                return string.Empty;
            }

            // The first segment is only converted to forward slashes and given a trailing slash. A
            // leading slash is kept, so absolute paths stay absolute. With a single segment the
            // result therefore ends in a slash: CombinePath("x") gives x/.
            string basePath = paths[0].Replace("\\", "/");
            StringBuilder result = new StringBuilder();
            const string directorySeparator = "/";
            if (!basePath.EndsWith(directorySeparator))
            {
                basePath += directorySeparator;
            }

            result.Append(basePath);
            for (int i = 1; i < paths.Length; i++)
            {
                string path = paths[i].Replace("\\", "/");
                // Only one leading slash is removed from each later segment, so a segment starting
                // with //c still contributes /c and the joined path gets a doubled separator.
                if (path.StartsWith("/"))
                {
                    path = path.Substring(1);
                }

                // Every segment except the last ends up with a trailing slash. The last is
                // appended as it is, so any trailing slash on it survives, as the value of
                // BrickPrefabResourcePath shows.
                if (i != paths.Length - 1)
                {
                    if (path.EndsWith("/"))
                    {
                        // Swaps the existing trailing slash for the separator, leaving the segment
                        // as it was; a segment ending in two slashes keeps both.
                        path = path.Substring(0, path.Length - 1) + directorySeparator;
                    }
                    else
                    {
                        path += directorySeparator;
                    }
                }

                // Worked example: the segments a\b, /c/ and d give a/b/ from the base, c/ from the
                // middle segment and d from the last, producing a/b/c/d. No '.' or '..' segment is
                // resolved.
                result.Append(path);
            }
            return result.ToString();
        }

        /// <summary>
        /// 获取去除后缀的路径
        /// </summary>
        public static string GetPathWithoutExtension(string path)
        {
            // Null or empty input comes back unchanged.
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            // Only a dot in the last name counts, so "dir.v2/file" is returned unchanged, as is a
            // path with no dot.
            int pointIndex = path.LastIndexOf('.');
            // A path with no dot, or with a dot only before its last separator, is returned as it
            // is. The separator check looks for both kinds of slash.
            if (pointIndex < 0 || pointIndex >= path.Length || pointIndex < path.LastIndexOfAny(new[] { '/', '\\' }))
            {
                return path;
            }
            // Cuts at the final dot only: a/b.tar.gz gives a/b.tar, and Prefabs/UIs/X.prefab gives
            // Prefabs/UIs/X.
            return path.Substring(0, pointIndex);
        }

        /// <summary>
        /// 获取不带句点的后缀名称，返回当前名称的后缀制，不带句点
        /// </summary>
        public static string GetExtensionWithoutPoint(string name)
        {
            // Path.GetExtension includes the leading dot and returns an empty string when there is
            // no extension, or null for null input; both of these cases are returned straight
            // away.
            var extension = Path.GetExtension(name);
            if (string.IsNullOrEmpty(extension))
            {
                return extension;
            }
            if (extension[0] != '.')
            {
                return extension;
            }
            // Example: icon.png gives png, and archive.tar.gz gives gz, because only the last
            // extension counts.
            return extension.Substring(1);
        }

        /// <summary>
        /// 获取带句点的后缀名称，返回当前名称的后缀制，带句点
        /// </summary>
        public static string GetExtensionWithPoint(string name)
        {
            // Null and empty names are returned as they are.
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            var extension = Path.GetExtension(name);
            if (!string.IsNullOrEmpty(extension) && !extension.StartsWith("."))
            {
                return StringUtils.LinkText(".", extension);
            }
            // Path.GetExtension already starts with the dot, so icon.png gives .png and a name
            // without an extension gives an empty string.
            return extension;
        }

        /// <summary>
        /// 路径字符串转换为名称字符串
        /// </summary>
        public static string PathToNameString(string pathString)
        {
            // Example: a path mixing both separators, such as Assets\UI/Main.prefab, gives
            // assets_ui_main.prefab. The effect is identical to GetPatchBundleKeyFromAssetPath.
            return pathString.Replace("/", "_").Replace("\\", "_").Trim().ToLower();
        }

        /// <summary>
        /// 安全删除Unity资源目录或文件
        /// </summary>
        public static void DeleteUnityDirectory(string path)
        {
            // A folder or a file is deleted, and its Unity ".meta" companion ("A.png.meta" for
            // "A.png") as well.
            DirectoryDelete(path);
            // Runs after the folder pass so that a plain file at the same path is handled too;
            // DirectoryDelete returns at once when the path is not a folder.
            FileUtils.FileDelete(path);
            // The .meta name is formed by appending to the path exactly as given, so a folder path
            // with a trailing slash would produce A/.meta rather than A.meta.
            FileUtils.FileDelete(path + ".meta");
        }


        /// <summary>
        /// 获取所有子目录
        /// </summary>
        public static DirectoryInfo[] GetChildDirectorys(string path)
        {
            // Returns immediate subfolders only; DirectoryInfo.GetDirectories throws when the
            // folder does not exist.
            return new DirectoryInfo(path).GetDirectories();
        }


        /// <summary>
        /// 构建打包所需工具数据文件路径
        /// BuildTools/Tools/BuildPackageData.json
        /// </summary>
        public static string BuildPackageDataFilePath
        {
            get
            {
                // Example: with a RootPath of /proj/Assets/../, the result is
                // /proj/Assets/../BuildTools/Tools/BuildPackageData.json, and the '..' is left for
                // the file system to resolve. With a Shell layout, the path starts two folders
                // higher.
                return CombinePath(RootPath, "BuildTools/Tools/BuildPackageData.json");
            }
        }

        #endregion
    }
}
