using com.bribevex.Common;

namespace com.bribevex.Context.Game.Login
{
    /// <summary>
    /// 登录数据：SDK返回的账号信息
    /// </summary>
    public class LoginModel : Singleton<LoginModel>, IModelSingleton
    {
        /// <summary>
        /// The last login data the channel SDK returned.
        /// </summary>
        public SDKData SDKData { get; set; }

        public string AccountId { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// False hides the client notices the player may turn off (GuangBoInfo.IsCanControl).
        /// </summary>
        public bool IsGuangBoShow { get; set; } = true;

        public void Init()
        {
        }

        public void Clear()
        {
        }

        public void OnLoadData()
        {
        }

        public void OnHumanLoginBefore()
        {
        }

        public void OnHumanLogin()
        {
        }

        public void OnHumanLoginAfter()
        {
        }

        public void AfterEnterHallScene()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }
    }
}
