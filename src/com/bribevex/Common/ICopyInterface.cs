/*
 * Copy contract with shallow and deep variants; both return object, so callers must cast the
 * result.
 */
namespace com.bribevex.Common
{
    public interface ICopyInterface
    {
        object ShallowCopy();

        object DeepCopy();
    }
}
