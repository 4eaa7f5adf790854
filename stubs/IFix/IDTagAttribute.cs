// Stand-in for IFix.Core.IDTagAttribute (InjectFix hot-patch library): marks a method overload with the id a patch refers to.
using System;

namespace IFix.Core
{
    /// <summary>Tags a method with a fixed id so that a patch addresses the right overload; read by nothing here.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public class IDTagAttribute : Attribute
    {
        public IDTagAttribute(int id)
        {
        }
    }
}
