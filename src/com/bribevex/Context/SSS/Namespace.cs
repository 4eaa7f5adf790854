// 仅为保留的 using 指令声明的空命名空间，其中没有类型。
namespace com.bribevex.Context.SSS
{
}
