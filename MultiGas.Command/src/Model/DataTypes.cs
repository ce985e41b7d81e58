namespace MultiGas.Command.Model
{
    /// <summary>
    /// Value type codes for settings entries; the numbers are wire values and must not be
    /// renumbered.
    /// </summary>
    public enum DataTypes
    {
        //8位无符号整数
        UB08 = 0,
        //16位无符号整数
        US16 = 1,
        //32位无符号整数
        UL32 = 2,
        //32位浮点型
        FT32 = 3,
        //8位字符串
        UTF08 = 4,
        //4位无符号整数（时间戳）
        UL32TimeStamp=5,
        //BCD码
        BCD = 6
    }
}
