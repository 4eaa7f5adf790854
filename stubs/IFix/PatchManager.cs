// Stand-in for IFix.Core.PatchManager (InjectFix hot-patch library): there is no patch virtual machine here, so Load reads nothing.
namespace IFix.Core
{
    /// <summary>Patch virtual machine of InjectFix; never created by this stand-in.</summary>
    public class VirtualMachine
    {
    }

    public static class PatchManager
    {
        /// <summary>Returns null: the patch file is not read and no virtual machine is made.</summary>
        public static VirtualMachine Load(string filepath)
        {
            return null;
        }
    }
}
