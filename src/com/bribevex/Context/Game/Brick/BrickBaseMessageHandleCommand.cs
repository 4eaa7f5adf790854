/*
 * Base for brick commands that handle a message; it adds the injected message content to the
 * inherited model, signal manager and service.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using LitJson;
using strange.extensions.command.impl;
using DataPacker;
using Scripts.Common.Const;

namespace com.bribevex.Context.Game.Brick
{
    public abstract class BrickBaseMessageHandleCommand : BrickBaseCommand, IMessageHandleCommand
    {
        [Inject]
        public object MessageContent { get; set; }
    }
}
