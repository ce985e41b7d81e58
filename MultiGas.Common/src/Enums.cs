/*
 * Defines channel states, numbered 1 through 7 in declared order.
 */
namespace MultiGas.Common
{
    /// <summary>
    /// 通道状态
    /// </summary>
    public enum ChannelState
    {
        正常 = 1,
        低报,
        高报,
        离线,
        禁用,
        延时,
        就绪
    }

    

    internal class Enums
    {
    }
}
