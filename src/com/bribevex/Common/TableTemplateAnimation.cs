/*
 * Row template for the animation table. After the base fields it reads an animation enum string,
 * then an int flag that is exposed as a bool.
 */
namespace com.bribevex.Common
{
    public class TableTemplateAnimation : TableTemplateBase,ITableTemplateEnum
    {
        public TableTemplateAnimation(int lineIndex) : base(lineIndex) { }
        public override void MapData(ITableSerializer s)
        {
            base.MapData(s);
            s.Parse(LineIndex, ref _animationString);
            s.Parse(LineIndex, ref _stopPlayWhenAnimationStop);
        }

        /// <summary>
        /// Any nonzero column value counts as true, for example 2; only 0 gives false.
        /// </summary>
        public bool StopPlayWhenAnimationStop => _stopPlayWhenAnimationStop != 0;

        private string _animationString;
        private int _stopPlayWhenAnimationStop;


        public string EnumString => _animationString;
        public string Comment => _animationString;
    }
}
