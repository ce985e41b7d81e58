/*
 * Pulls the forwarded bytes out of a device reply, copying from index 3 onward.
 */
namespace MultiGas.Command.Data
{
    public class TransData : IData
    {
        public byte[] DataArray;

        /// <param name="data">用于转发的数据</param>
        public TransData(byte[] data)
        {
            // Byte 1 counts one byte more than the payload, so a value of 5 copies four bytes,
            // from indexes 3 to 6.
            DataArray = new byte[data[1] - 1];
            System.Array.Copy(data, 3, DataArray, 0, DataArray.Length);
        }
    }
}
