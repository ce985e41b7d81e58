/*
 * Wraps a command byte list in a fixed-size output report, as an extension on List<byte>.
 */
using System.Collections.Generic;

namespace MultiGas.Command
{
    /// <summary>
    /// 指令报文
    /// </summary>
    public static class CommandMessage
    {
        //报文起始字节
        public const byte FrameHead = 0xAA;

        /// <summary>
        /// 把指令（功能码在前）组成65字节的HID输出报告：报告ID 0、起始字节、指令长度（含功能码）、指令，其余补0
        /// </summary>
        public static byte[] CreateCommandMessage(this List<byte> command)
        {
            byte[] message = new byte[65];
            message[1] = FrameHead;
            message[2] = (byte)command.Count;
            // Command bytes start at index 3, so at most 62 fit; a longer list makes CopyTo throw.
            command.CopyTo(message, 3);
            return message;
        }
    }
}
