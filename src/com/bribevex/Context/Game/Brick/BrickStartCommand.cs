using com.bribevex.Common;
using com.bribevex.Common.Exceptions;
using com.bribevex.EditorSDK;
using com.bribevex.SDK;
using DataPacker;
using com.bribevex.Scripts.GamePBMsg;
using UnityEngine;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// Execute executed once.
    /// </summary>
    public class BrickStartCommand : CommandBase
    {
        public override void Execute()
        {
            
        }
    }
}
