/*
 * Plain data holder with four public fields and no logic.
 */
namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// 最近一次提现记录；cashNum 为分，isShenHe 为已审核。
    /// </summary>
    public class CashRecord
    {
        public string cashDate;
        /// <summary>
        /// Whole hundredths of a unit, so 150 means 1.50.
        /// </summary>
        public int cashNum;
        public string cashID;
        public bool isShenHe;
    }
}
