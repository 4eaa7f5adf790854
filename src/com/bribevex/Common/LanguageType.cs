/*
 * Supported display languages, numbered from 0.
 */
namespace com.bribevex.Common
{
    public enum LanguageType
    {
        SimplifiedChinese = 0,//简体中文
        TraditionalChinese = 1,//繁体中文
        English = 2,
    }
}
