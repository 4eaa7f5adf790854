/*
 * Gives the centre server its own SystemTimeManager type, adding no members.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace com.bribevex.Common
{
    public class CentreServerSystemTimeManager : SystemTimeManager
    {
    }
}
