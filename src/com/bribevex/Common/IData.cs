/*
 * Declares one hook, PostImportData, for work an object does after its data has been imported.
 */
namespace com.bribevex.Common
{
    public interface IData
    {
        void PostImportData();
    }
}
