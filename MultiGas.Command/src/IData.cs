namespace MultiGas.Command
{
    /// <summary>
    /// 设备回复的数据，由DataResolver按功能码解释
    /// </summary>
    public interface IData
    {
    }
}
