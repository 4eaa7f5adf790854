using System.Collections;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// The entrance the game started from and the behaviour that runs its coroutines.
    /// </summary>
    public static class ContextEntranceUtils
    {
        public static Entrance Entrance { get; set; }

        public static MonoBehaviour EntranceRoot { get; set; }

        /// <summary>
        /// Runs the coroutine on EntranceRoot (GameRoot).
        /// </summary>
        public static Coroutine StaticStartCoroutine(IEnumerator routine)
        {
            return EntranceRoot.StartCoroutine(routine);
        }
    }
}
