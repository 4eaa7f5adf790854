using UnityEngine;
using DataPacker;

namespace com.bribevex.Common
{
    /// <summary>
    /// Categories of runtime objects, numbered 0 to 9 with explicit values in declaration order.
    /// </summary>
    public enum ObjectType
    {
        Matter = 0,
        Actor = 1,
        MovieBehaviour = 2,
        TankObject = 3,
        TaskQueue = 4,
        JiaoFeiStage = 5,
        YouTianBox = 6,
        Observer = 7,
        CountDown = 8,
        GroupId = 9,
    }
}
