// Stand-in for UnityEngine.Events.UnityAction (Unity engine): the listener delegates with 0 or 1 argument.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);
}
