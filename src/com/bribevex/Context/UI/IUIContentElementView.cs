/*
 * Gives a content view its element prefab path and count, sets up each spawned GameObject by data
 * index, and exposes an enumerator that waits for initialization to finish.
 */
using System.Collections;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    public interface IUIContentElementView
    {
        string GetElementPrefabResourcePath();

        int ElementCount();

        void OnInitializeElement(GameObject go, int dataIndex);

        IEnumerator WaitForFinishInitializeElementAsync();
    }
}
