/*
 * Shows a prompt with the change in power. For example, 100 to 130 gives 战力+30. Going from 130 to
 * 100 gives 战力-30, because the minus sign comes from the number itself. No change gives 战力+0.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 战力变化的飘字提示
    /// </summary>
    public class ZhanLiChangePromptCommand : UIBaseCommand
    {
        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            var change = Param.NewZhanLi - Param.OldZhanLi;
            SignalManager.ShowPromptSignal.Dispatch("战力" + (change >= 0 ? "+" : "") + change);
        }

        public class CommandParam
        {
            public int OldZhanLi;
            public int NewZhanLi;
        }
    }
}
