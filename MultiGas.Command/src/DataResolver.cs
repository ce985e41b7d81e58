/*
 * Turns one raw packet into a typed result: the first byte is dropped, the next 64 bytes are
 * copied, and byte 2 of that copy selects the type, with 0x20 and 0x22 both giving DictData.
 */
using System;

namespace MultiGas.Command
{
    /// <summary>
    /// 数据解释
    /// </summary>
    public class DataResolver
    {
        public static IData Resolver(byte[] data)
        {
            // The input must hold at least 65 bytes, or Array.Copy throws.
            byte[] rData = new byte[64];
            //截取报文 
            Array.Copy(data, 1, rData, 0, rData.Length);

            //指令功能类型
            byte funcType = rData[2];

            //报文解释
            switch (funcType)
            {
                case 0x20:
                    return new Data.DictData(rData);
                case 0x21:
                    return new Data.AckData(rData);
                case 0x22:
                    return new Data.DictData(rData);                    
                case 0x24:
                    return new Data.StoreData(rData);  
                default:
                    return null;
            }
        }
    }
}
