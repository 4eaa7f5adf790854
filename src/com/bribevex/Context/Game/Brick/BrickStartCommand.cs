using com.bribevex.Common;
using com.bribevex.Common.Exceptions;
using com.bribevex.EditorSDK;
using com.bribevex.SDK;
using DataPacker;
using com.bribevex.Scripts.GamePBMsg;
using UnityEngine;
using System.Collections;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK.Http;
using com.bribevex.SDK.RedPacket;

namespace com.bribevex.Context.Game.Brick
{
    /// <summary>
    /// Execute executed once.
    /// </summary>
    public class BrickStartCommand : CommandBase
    {
        public override void Execute()
        {
            ContextEntranceUtils.StaticStartCoroutine(Run());
        }

        /// <summary>
        /// Once the brick data is loaded, starts the red packets and the board, then opens the main
        /// screen (and the update prompt when an update is forced).
        /// </summary>
        IEnumerator Run()
        {
            yield return new WaitUntil(() => Singleton<BrickModel>.Instance.IsLoaded);
            RedPacketManager.Instance.SetFakerPackName(SDKConfig.GetRedPackageName());
            RedPacketManager.Instance.Init(new BrickRedPacketListener());
            var bm = SingletonMonoBehaviour<BrickManager>.Instance;
            bm.SetAfterInitCallback(() =>
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.BrickMain });
                if (ConfigManager.AppInfoConfig.IsForceUpdate())
                {
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.BrickUpdateVersion });
                }
            });
            bm.Init();
        }
    }
}
