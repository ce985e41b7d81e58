using MultiGas.Command;
using Xunit;

namespace MultiGas.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void SendMethodsTellWhetherTheCommandWasSent()
        {
            Detector.None();
            Assert.False(DeviceManager.Instance.CheckDevice());
            Assert.False(DeviceManager.Instance.ReadDeviceDict(0x157C));
            Assert.False(DeviceManager.Instance.ReadStoreData());
            Assert.False(DeviceManager.Instance.Timming());
            Assert.False(DeviceManager.Instance.ClearStoreData());
            Assert.False(DeviceManager.Instance.Restart());
            Detector.Use();
            Assert.True(DeviceManager.Instance.CheckDevice());
            Assert.True(DeviceManager.Instance.Timming());
            Assert.True(DeviceManager.Instance.ClearStoreData());
            Assert.True(DeviceManager.Instance.Restart());
        }
    }
}
