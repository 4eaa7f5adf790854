/*
 * Manager contract with a per-frame Tick that takes elapsed seconds and an explicit Destroy.
 */
namespace com.bribevex.Common
{
    //管理器对象
    public interface IObjectManager
    {
        void Tick(float deltaTimeInSecond);
        void Destroy();    //主动调用销毁自身对象
    }
}
