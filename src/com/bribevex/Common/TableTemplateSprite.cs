/*
 * Row template for the sprite table, which holds a sprite name and atlas path. CalcSpriteIndex
 * runs after import and fills a name-to-id lookup and each row's position within its atlas.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    public class TableTemplateSprite : TableTemplateBase, ITableTemplateEnum
    {
        public TableTemplateSprite(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref SpriteName);
            s.Parse(LineIndex, ref AtlasResourcePath);
        }

        public int SpriteIndex { get; private set; }

        /// <summary>
        /// Filled only by CalcSpriteIndex and never cleared there. The first TemplateId seen for a
        /// name wins, and a later call keeps the earlier entries.
        /// </summary>
        public static Dictionary<string, int> SpriteNameIds = new Dictionary<string, int>();

        public string SpriteName;
        public string AtlasResourcePath;



        public string EnumString => SpriteName;
        public string Comment => SpriteName;

        /// <summary>
        /// Rows are visited in TableTemplatesForeach order. SpriteIndex counts up within each run
        /// of consecutive rows that share an AtlasResourcePath and restarts at 0 whenever the atlas
        /// changes. For example, atlases A, A, B, A give 0, 1, 0, 0, because a return to an earlier
        /// atlas starts a new run.
        /// </summary>
        public static void CalcSpriteIndex()
        {
            string lastAtlasName = string.Empty;
            int lastSpriteIndex = -1;

            ManagerMediator.DataManager.TableTemplatesForeach((TableTemplateSprite template) =>
            {
                if (!SpriteNameIds.ContainsKey(template.SpriteName))
                {
                    SpriteNameIds.Add(template.SpriteName, template.TemplateId);
                }

                if (string.CompareOrdinal(template.AtlasResourcePath, lastAtlasName) == 0)
                {
                    ++lastSpriteIndex;
                }
                else
                {
                    lastAtlasName = template.AtlasResourcePath;
                    lastSpriteIndex = 0;
                }
                template.SpriteIndex = lastSpriteIndex;
            });
        }


        /// <summary>
        /// Returns false for every name until CalcSpriteIndex has run.
        /// </summary>
        public static bool IsExist(string name)
        {
            return SpriteNameIds.ContainsKey(name);
        }
    }
}
