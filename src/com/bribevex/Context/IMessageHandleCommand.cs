/*
 * Command that carries its message payload as an untyped object, which handlers must cast.
 */
namespace com.bribevex.Context
{
    public interface IMessageHandleCommand
    {
        object MessageContent { get; set; }
    }
}
