/*
 * Row template for the scene table. After the base fields it reads the name, config path, scene
 * and day types, two background music ids, and two entrance animation paths. SceneName serves as
 * both EnumString and Comment. GetFirstCombatScene searches the loaded scene rows for a combat
 * scene.
 */
using com.bribevex.Scene;

namespace com.bribevex.Common
{
    public class TableTemplateScene : TableTemplateBase, ITableTemplateEnum
    {
        public string SceneName;
        public string SceneConfigResourcePath;
        public SceneType SceneType;
        public DayType DayType;
        public AudioId NormalBgmAudioId;
        public AudioId SpecialBgmAudioId;
        public string BigEntranceAnimationPath;
        public string SmallEntranceAnimationPath;

        public TableTemplateScene(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref SceneName);
            s.Parse(LineIndex, ref SceneConfigResourcePath);
            s.Parse(LineIndex, ref SceneType, TypeUtils.GetEnumInvalid<SceneType>());
            s.Parse(LineIndex, ref this.DayType, TypeUtils.GetEnumInvalid<DayType>());
            s.Parse(LineIndex, ref NormalBgmAudioId, TypeUtils.GetEnumInvalid<AudioId>());
            s.Parse(LineIndex, ref SpecialBgmAudioId, TypeUtils.GetEnumInvalid<AudioId>());
            // One column between the special music id and the big entrance animation path is
            // discarded.
            s.SkipField(LineIndex);
            s.Parse(LineIndex, ref BigEntranceAnimationPath);
            s.Parse(LineIndex, ref SmallEntranceAnimationPath);
        }

        public string EnumString => SceneName;
        public string Comment => SceneName;

        public static SceneId GetFirstCombatScene()
        {
            var invalidCombatScene = TypeUtils.GetEnumInvalid<SceneId>();
            var tableRowCount = ManagerMediator.DataManager.GetTableRowCount<TableTemplateScene>();
            for (int i = 0; i < tableRowCount; i++)
            {
                var tableData = ManagerMediator.DataManager.GetTableDataByLine<TableTemplateScene>(i);
                if (tableData.SceneType == SceneType.Combat)
                {
                    return (SceneId) tableData.TemplateId;
                }
            }
            return invalidCombatScene;
        }
    }
}
