/*
 * Row template for the audio table. MapData reads the enum string, file path, audio type, loop and
 * fade flags, and default volume in column order. It then derives a resource path from the file
 * path. The enum column passes TypeUtils' invalid value for AudioType to the parser.
 */
using com.bribevex.SDK.Audio;

namespace com.bribevex.Common
{
    public class TableTemplateAudio : TableTemplateBase,ITableTemplateEnum
    {
        public TableTemplateAudio(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref _audioEnumString);
            s.Parse(LineIndex, ref _audioPath);
            s.Parse(LineIndex, ref AudioType, TypeUtils.GetEnumInvalid<AudioManager.AudioTypeSource.AudioType>());
            s.Parse(LineIndex, ref IsLoop);
            s.Parse(LineIndex, ref IsFadeIn);
            s.Parse(LineIndex, ref IsFadeOut);
            s.Parse(LineIndex, ref DefaultVolume);
            // This runs after all Parse calls because it needs _audioPath. It is computed once per
            // MapData, so ResourcePath reflects the path as it was mapped.
            ResourcePath = PathUtils.GetResourcePathFromAudioPath(_audioPath);
        }

        public string ResourcePath { get; private set; }

        private string _audioEnumString;
        private string _audioPath;
        public AudioManager.AudioTypeSource.AudioType AudioType;
        public bool IsLoop;
        public bool IsFadeIn;
        public bool IsFadeOut;
        public float DefaultVolume;


        public string EnumString => _audioEnumString;
        public string Comment => _audioPath;
    }
}
