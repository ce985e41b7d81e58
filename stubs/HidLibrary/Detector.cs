/*
 * Stand-in for the detector itself (a device, not rebuilt here). Its state comes from the text
 * file named by the MULTIGAS_DEVICE environment variable; with no variable or no file there is no
 * device. Lines of the file:
 *   dict <id, hex> <value bytes, hex, high byte first>
 *   record <16 bytes, hex: the stored record layout StoreDataItem decodes>
 * It answers the command frames (report id 0, frame start, length, function, payload) from that
 * state and keeps changes in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace HidLibrary
{
    internal class Detector
    {
        public const string PathVariable = "MULTIGAS_DEVICE";
        public const int VendorId = 0x0483;
        public const int ProductId = 0x0005;
        public const string DevicePath = @"\\?\hid#vid_0483&pid_0005#sim#{4d1e55b2-f16f-11cf-88cb-001111000030}";
        //已存储条目数、存储清零
        const short StoredCount = 0x1585;
        const short ClearStore = 0x1588;

        static readonly Dictionary<string, Detector> detectors = new Dictionary<string, Detector>();

        readonly Dictionary<short, byte[]> values = new Dictionary<short, byte[]>();
        readonly List<byte[]> records = new List<byte[]>();
        volatile bool offline;

        /// <summary>
        /// Counts restarts: a handle opened before one is no longer connected.
        /// </summary>
        public int Generation { get; private set; }

        /// <summary>
        /// The detector of the file the variable names, while it is present.
        /// </summary>
        public static Detector Find()
        {
            string file = Environment.GetEnvironmentVariable(PathVariable);
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return null;
            lock (detectors)
            {
                Detector detector;
                if (!detectors.TryGetValue(file, out detector))
                    detectors.Add(file, detector = Load(file));
                return detector.offline ? null : detector;
            }
        }

        static Detector Load(string file)
        {
            var detector = new Detector();
            foreach (var line in File.ReadAllLines(file))
            {
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 3 && parts[0] == "dict")
                    detector.values[Convert.ToInt16(parts[1], 16)] = Hex(parts[2]);
                else if (parts.Length == 2 && parts[0] == "record")
                    detector.records.Add(Hex(parts[1]));
            }
            return detector;
        }

        static byte[] Hex(string text)
        {
            return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(2 * i, 2), 16)).ToArray();
        }

        /// <summary>
        /// The replies (64 bytes each) to one output report.
        /// </summary>
        public List<byte[]> Answer(byte[] frame)
        {
            lock (this)
            {
                var replies = new List<byte[]>();
                byte head = frame[1];
                byte function = frame[3];
                byte[] payload = frame.Skip(4).Take(frame[2] - 1).ToArray();
                switch (function)
                {
                    case 0x20:
                        var entries = new List<byte[]>();
                        for (int i = 0; i < payload[0]; i++)
                        {
                            short id = (short)(payload[1 + 2 * i] << 8 | payload[2 + 2 * i]);
                            byte[] value = Value(id);
                            if (value != null)
                                entries.Add(new[] { (byte)(id >> 8), (byte)id, (byte)value.Length }.Concat(value).ToArray());
                        }
                        // 每个回复最多60字节的字典
                        while (entries.Count > 0)
                        {
                            var part = new List<byte[]>();
                            while (entries.Count > 0 && part.Sum(e => e.Length) + entries[0].Length <= 60)
                            {
                                part.Add(entries[0]);
                                entries.RemoveAt(0);
                            }
                            replies.Add(Reply(head, 0x20, new[] { (byte)part.Count }.Concat(part.SelectMany(e => e))));
                        }
                        break;
                    case 0x21:
                        for (int i = 0, index = 1; i < payload[0]; i++)
                        {
                            short id = (short)(payload[index] << 8 | payload[index + 1]);
                            values[id] = payload.Skip(index + 3).Take(payload[index + 2]).ToArray();
                            if (id == ClearStore)
                                records.Clear();
                            replies.Add(Reply(head, 0x21, new byte[] { 1, payload[index], payload[index + 1] }));
                            index += 3 + payload[index + 2];
                        }
                        break;
                    case 0x22:
                        Restart();
                        break;
                    case 0x23:
                        for (int i = 0; i < records.Count; i += 3)
                            replies.Add(Reply(head, 0x24, records.Skip(i).Take(3).SelectMany(r => r)));
                        break;
                }
                return replies;
            }
        }

        byte[] Value(short id)
        {
            if (id == StoredCount)
                return BitConverter.GetBytes(records.Count).Reverse().ToArray();
            byte[] value;
            return values.TryGetValue(id, out value) ? value : null;
        }

        static byte[] Reply(byte head, byte function, IEnumerable<byte> body)
        {
            var reply = new byte[64];
            var data = body.ToArray();
            reply[0] = head;
            reply[1] = (byte)(data.Length + 1);
            reply[2] = function;
            Array.Copy(data, 0, reply, 3, data.Length);
            return reply;
        }

        /// <summary>
        /// Drops off for half a second, then comes back with its state.
        /// </summary>
        void Restart()
        {
            Generation++;
            offline = true;
            new Thread(() =>
            {
                Thread.Sleep(500);
                offline = false;
            }) { IsBackground = true }.Start();
        }
    }
}
