using MultiGas.Command;
using MultiGas.Command.Data;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace MultiGas.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void SendMethodsTellWhetherTheCommandWasSent()
        {
            // With no device, every send call returns false. ReadDeviceDict and ReadStoreData are
            // only checked on this side.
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

        [Fact]
        public void AckListsEveryIdOfTheReply()
        {
            // The reply has 0x21 at byte 2, the id count at byte 3, then two bytes per id, high
            // byte first. For i = 0 that gives 0x15, 0x7C, read as 0x157C.
            var reply = new byte[64];
            reply[2] = 0x21;
            reply[3] = 10;
            for (int i = 0; i < 10; i++)
            {
                reply[4 + 2 * i] = 0x15;
                reply[5 + 2 * i] = (byte)(0x7C + i);
            }
            Assert.Equal(new short[] { 0x157C, 0x157D, 0x157E, 0x157F, 0x1580, 0x1581, 0x1582, 0x1583, 0x1584, 0x1585 }, new AckData(reply).SuccessDictIds);
        }

        [Fact]
        public void EveryReplyQueuedFromManyThreadsIsHandedOn()
        {
            int count = 0;
            // Only acks that list 0x0102 are counted, so acks from other tests running on the
            // shared manager don't change the total.
            DeviceManager.OnReceiveAckDataHandler handler = data => { if (data.SuccessDictIds.Contains(0x0102)) Interlocked.Increment(ref count); };
            DeviceManager.Instance.OnReceiveAckData += handler;
            try
            {
                // The packet is 65 bytes with every field one byte later than in
                // AcksListEveryIdOfTheReply. This matches the report id 0 that HidDevice.Read puts
                // in front of a 64-byte reply.
                var packet = new byte[65];
                packet[3] = 0x21;
                packet[4] = 1;
                packet[5] = 0x01;
                packet[6] = 0x02;
                // All 20000 enqueues must be delivered exactly once within five seconds. On
                // failure the message shows how many arrived.
                Parallel.For(0, 20000, i => DataQueue.Instance.Enqueue(packet));
                Assert.True(SpinWait.SpinUntil(() => count == 20000, 5000), count.ToString());
            }
            finally
            {
                // The handler is removed because DeviceManager.Instance outlives this test.
                DeviceManager.Instance.OnReceiveAckData -= handler;
            }
        }
    }
}
