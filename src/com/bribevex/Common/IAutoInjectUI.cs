/*
 * Contract for UI objects that expose their Transform and RectTransform and receive click
 * callbacks with the clicked object and its pointer event data.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.bribevex.Common
{
    public interface IAutoInjectUI
    {
        Transform Transform{ get ; }
        RectTransform RectTransform { get; }
        void OnClick(GameObject go, PointerEventData eventData); 
    }
}
