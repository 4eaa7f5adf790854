/*
 * Lifecycle contract for model singletons. It covers Init and Clear, hooks for data loading, for
 * the stages around character login and for entering the hall, and a per-frame Tick.
 */
namespace com.bribevex.Context
{
    public interface IModelSingleton
    {
        void Init();

        void Clear();

		// 读取gamedata之后触发的初始化
		void OnLoadData();

        // 角色登录之前的一些数据初始化
        void OnHumanLoginBefore();

        // 角色登录之后的一些数据初始化
        void OnHumanLogin();

        // 角色登录之后的一些数据初始化
        void OnHumanLoginAfter();

        // 进入大厅的一些数据初始化
        void AfterEnterHallScene();

        // 每帧发生的GameModel驱动
        void Tick(float deltaTimeInSecond);
    }
}
