/*
 * Lists the register data format choices, ending with a remote register read, and the eight wind
 * directions.
 */
namespace MultiGas.Command.Model
{
    public enum DataTypesExt
    {
        US16Big,
        US16Small,
        S16Big,
        S16Small,
        UL32Big,
        UL32Small,
        UL32LwHb,
        L32Big,
        L32Small,
        L32LwHb,
        FT32Big,
        FT32Small,
        FTLwHb,
        Switching,
        RemoteReg,//	读远程寄存器
    }

    public enum RemoteRegDataTypeEnum
    {
        /// <summary>
        /// Ordinals run 0 to 7 clockwise from north in 45-degree steps, so east is 2 and south is
        /// 4.
        /// </summary>
        北风,
        东北分,
        东风,
        东南方,
        南风,
        西南风,
        西风,
        西北风,
    }
}
