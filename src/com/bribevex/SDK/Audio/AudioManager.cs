/*
 * Plays sounds driven by the audio table through one AudioSource per audio type, all added to a
 * single root object kept across scene loads. PlayAudio checks the sound switch, reads the table
 * row, and loads the clip through a per-path cache. It then either layers the clip onto that
 * type's source or restarts the source with it. The root and the sources are created on first use,
 * so StopAudio reaches only types that have played at least once.
 */
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK.Audio
{
    /// <summary>
    /// 音效管理：按 audio 表播放声音。每种 AudioType 一个 AudioSource，挂在切换场景不销毁的对象上；
    /// 音效开关关闭时不播放。
    /// </summary>
    public class AudioManager
    {
        /// <summary>
        /// 声音集合：Short 为短音效（界面、场景），Long 为长音（背景音乐）
        /// </summary>
        public enum AudioSetType
        {
            Short = 0,
            Long,
        }

        /// <summary>
        /// 一种声音类型及其播放源
        /// </summary>
        public class AudioTypeSource
        {
            /// <summary>
            /// audio 表的 AudioType 列，按成员名填写
            /// </summary>
            public enum AudioType
            {
                Music = 0,
                UI,
                Scene,
            }

            public AudioType Type;
            public AudioSource Source;

            /// <summary>
            /// 背景音乐属于 Long，其余属于 Short
            /// </summary>
            public AudioSetType SetType
            {
                get { return Type == AudioType.Music ? AudioSetType.Long : AudioSetType.Short; }
            }
        }

        private GameObject _root;
        private readonly Dictionary<AudioTypeSource.AudioType, AudioTypeSource> _typeSources = new Dictionary<AudioTypeSource.AudioType, AudioTypeSource>();
        private readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();

        /// <summary>
        /// 播放声音。isOverlap 为 true 时叠加在同类型正在播放的声音上（如连续碰撞），
        /// 否则替换同类型正在播放的声音。
        /// </summary>
        public void PlayAudio(AudioId id, bool isOverlap = false)
        {
            // The switch is read only when a sound starts; sounds already playing keep going after
            // it is turned off.
            if (!ManagerMediator.GameRecord.System.IsSoundEffectOn)
            {
                return;
            }
            var template = ManagerMediator.DataManager.GetTableData<TableTemplateAudio>((int)id);
            if (null == template)
            {
                LogManager.LogError("audio表中没有", id);
                return;
            }
            var clip = GetClip(template.ResourcePath);
            if (null == clip)
            {
                LogManager.LogError("无法加载音效", template.ResourcePath);
                return;
            }
            var source = GetTypeSource(template.AudioType).Source;
            // PlayOneShot ignores the loop flag, so a looping row always takes the replace path
            // below, even when isOverlap is set.
            if (isOverlap && !template.IsLoop)
            {
                // PlayOneShot leaves source.clip and any playing clip untouched, and its volume
                // scales the source's current volume: 0.8 on a source left at 0.5 plays at 0.4.
                source.PlayOneShot(clip, template.DefaultVolume);
                return;
            }
            // Replaces whatever this type's source was playing; the sources of other types are not
            // touched.
            source.Stop();
            source.clip = clip;
            source.loop = template.IsLoop;
            source.volume = template.DefaultVolume;
            source.Play();
        }

        /// <summary>
        /// 停止声音：typeSource 为空时停止该集合中的所有类型，否则只停止该类型。
        /// </summary>
        public void StopAudio(AudioSetType setType, AudioTypeSource typeSource)
        {
            if (null != typeSource)
            {
                typeSource.Source.Stop();
                return;
            }
            // With no typeSource, SetType picks the sources: Long stops only Music, Short stops UI
            // and Scene.
            foreach (var item in _typeSources.Values)
            {
                if (item.SetType == setType)
                {
                    item.Source.Stop();
                }
            }
        }

        private AudioClip GetClip(string resourcePath)
        {
            // Keyed by the table's exact path string. A failed load is cached as null too, so
            // later calls with that path return null without loading again.
            if (!_clips.TryGetValue(resourcePath, out var clip))
            {
                clip = Resources.Load<AudioClip>(PathUtils.GetPathWithoutExtension(resourcePath));
                _clips.Add(resourcePath, clip);
            }
            return clip;
        }

        private AudioTypeSource GetTypeSource(AudioTypeSource.AudioType type)
        {
            if (_typeSources.TryGetValue(type, out var typeSource))
            {
                return typeSource;
            }
            if (null == _root)
            {
                // Created on the first play of any type; every type's AudioSource is added to this
                // same object.
                _root = new GameObject("AudioManager");
                Object.DontDestroyOnLoad(_root);
            }
            typeSource = new AudioTypeSource { Type = type, Source = _root.AddComponent<AudioSource>() };
            _typeSources.Add(type, typeSource);
            return typeSource;
        }
    }
}
