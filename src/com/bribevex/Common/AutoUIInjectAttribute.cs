using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// 标记由 AutoUIInjectFactory 按路径注入的界面字段。
    /// 无参数：路径为字段名；true：界面根节点；带 ? 的路径和 from、to：数组字段，? 依次替换为 from..to。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AutoUIInjectAttribute : Attribute
    {
        public readonly string Path;
        public readonly bool IsSelf;
        public readonly int From;
        public readonly int To;

        public AutoUIInjectAttribute()
        {
        }

        public AutoUIInjectAttribute(string path)
        {
            Path = path;
        }

        public AutoUIInjectAttribute(bool self)
        {
            IsSelf = self;
        }

        public AutoUIInjectAttribute(string pathWithQuestionMark, int from, int to)
        {
            Path = pathWithQuestionMark;
            From = from;
            To = to;
        }
    }
}
