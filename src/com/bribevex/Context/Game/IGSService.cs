namespace com.bribevex.Context.Game
{
    /// <summary>
    /// 网络服务
    /// </summary>
    public interface IGSService
    {
    }
}
