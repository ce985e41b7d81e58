/*
 * Defines the raw byte payload that UsbHidDevice.SendMessage writes to the device.
 */
namespace UsbHid
{
	public interface IMesage
	{
		byte[] MessageData { get; }
	}
}
