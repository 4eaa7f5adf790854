/*
 * Sets a UI Image's sprite from the sprite table, found either by SpriteId or by sprite name
 * through TableTemplateSprite.SpriteNameIds. Both public entry points lead into the private
 * overload, which builds the resource path and loads the sprite.
 */
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 按 sprite 表设置图片：表行给出精灵名和图集路径，精灵从 "图集路径(去后缀)/精灵名" 加载。
    /// </summary>
    public static class RSpriteLoader
    {
        public static void SetSprite(Image image, SpriteId spriteId)
        {
            var template = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)spriteId);
            // On every failure path the image keeps the sprite it already had.
            if (null == template)
            {
                LogManager.LogError("sprite表中没有", spriteId);
                return;
            }
            SetSprite(image, template);
        }

        /// <summary>
        /// 按精灵名设置图片，名字须在 sprite 表中。
        /// </summary>
        public static void SetSprite(this Image image, string spriteName)
        {
            // The name lookup is exact and has no fallback; an unknown name only logs.
            if (!TableTemplateSprite.SpriteNameIds.TryGetValue(spriteName, out var templateId))
            {
                LogManager.LogError("sprite表中没有", spriteName);
                return;
            }
            SetSprite(image, ManagerMediator.DataManager.GetTableData<TableTemplateSprite>(templateId));
        }

        private static void SetSprite(Image image, TableTemplateSprite template)
        {
            // Loads from Resources on every call; this class keeps no cache.
            var path = PathUtils.CombinePath(PathUtils.GetPathWithoutExtension(template.AtlasResourcePath), template.SpriteName);
            var sprite = Resources.Load<Sprite>(path);
            if (null == sprite)
            {
                LogManager.LogError("无法加载精灵", path);
                return;
            }
            image.sprite = sprite;
        }

        /// <summary>
        /// 释放节点下图片引用的图集。精灵来自 Resources 的共享资源，不需要单独卸载。
        /// </summary>
        public static void ReleaseAllSprites(Transform transform)
        {
        }
    }
}
