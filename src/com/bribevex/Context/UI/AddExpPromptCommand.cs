/*
 * Turns an injected experience amount into prompt text and sends it through ShowPromptSignal; for
 * example, Exp 50 shows 经验+50.
 */
namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 获得经验的飘字提示
    /// </summary>
    public class AddExpPromptCommand : UIBaseCommand
    {
        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            SignalManager.ShowPromptSignal.Dispatch("经验+" + Param.Exp);
        }

        public class CommandParam
        {
            public int Exp;
        }
    }
}
