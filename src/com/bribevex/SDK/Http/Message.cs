namespace com.bribevex.SDK.Http
{
    /// <summary>
    /// 服务器回包：Type 为请求的 action，Payload 为回包正文（JSON 字节）。
    /// </summary>
    public class Message
    {
        public string Type;
        public byte[] Payload;
    }
}
