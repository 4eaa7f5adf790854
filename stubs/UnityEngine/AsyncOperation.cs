// Stand-in for UnityEngine.AsyncOperation (Unity engine): an operation that is done at once
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone => true;
        public int priority { get; set; }

        public event Action<AsyncOperation> completed
        {
            add { value(this); }
            remove { }
        }
    }
}
