/*
 * Contract for runtime objects: a ulong Guid, a flag that marks the object for destruction,
 * per-frame and fixed-step ticks given elapsed seconds, and Destroy.
 */
namespace com.bribevex.Common
{
    public interface IObject
    {
        ulong Guid { get; }

        bool IsNeedDestroy { get; set; }

        void Tick(float deltaTimeInSecond);

        void FixedTick(float deltaTimeInSecond);

        void Destroy();

        string ToString();
    }
}
