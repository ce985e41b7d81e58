/*
 * Holds one configuration entry: a node id and analog type, a factor name and unit, and an
 * optional reference node, reference analog type and script. ToByteList writes the entry as a
 * 4-byte body length followed by the body. From reads that length, copies the body and moves the
 * caller's index past it. The reference fields and script are read only when the body still has
 * bytes after the unit. A body that ends after the unit therefore still parses, leaving
 * ReferNodeId at -1 and Script empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MultiGas.Command.Data
{
    class ConfigItem
    {
        public int NodeId { get; set; }

        public byte AnalogType { get; set; }


        /// <summary>
        /// NodeId 3 with AnalogType 2 gives "3_2"; IsEquals compares this string instead of the two
        /// fields separately.
        /// </summary>
        public string Id =>$"{NodeId}_{AnalogType}";

        public string FactorName { get; set; }

        public string FactorUnit { get; set; }

        /// <summary>
        /// Stays -1 when From reads a body without the reference section.
        /// </summary>
        public int ReferNodeId { get; set; } = -1;

        public byte ReferAnalogType { get; set; }

        public string Script { get; set; } = "";

        /// <summary>
        /// Compares every serialized field; obj must not be null, since obj.Id is read first.
        /// </summary>
        public bool IsEquals(ConfigItem obj)
        {
            return obj.Id == Id && obj.FactorName == FactorName && obj.FactorUnit == FactorUnit
                && obj.ReferNodeId == ReferNodeId && obj.ReferAnalogType == ReferAnalogType && obj.Script == Script;
        }

        public ConfigItem Clone()
        {
            return new ConfigItem()
            {
                NodeId = this.NodeId,
                AnalogType = this.AnalogType,
                FactorName = this.FactorName,
                FactorUnit = this.FactorUnit,
                ReferNodeId = this.ReferNodeId,
                ReferAnalogType = this.ReferAnalogType,
                Script = this.Script
            };
        }

        /// <summary>
        /// Body layout: NodeId (4 bytes), AnalogType (1), name length (4), name, unit length (4),
        /// unit, ReferNodeId (4), ReferAnalogType (1), script length (4), script. For name "CO",
        /// unit "ppm" and an empty script, the body is 4+1+4+2+4+3+4+1+4+0 = 27 bytes, and 31 with
        /// the prefix.
        /// </summary>
        public List<byte> ToByteList()
        {
            byte[] nodeIdByte = BitConverter.GetBytes(NodeId);
            byte[] FactorNameByte = Encoding.UTF8.GetBytes(FactorName);
            byte[] FactorNameLenBytes = BitConverter.GetBytes(FactorNameByte.Length);
            byte[] FactorUnitByte = Encoding.UTF8.GetBytes(FactorUnit);
            byte[] FactorUnitLenBytes = BitConverter.GetBytes(FactorUnitByte.Length);
            List<byte> itemBytes = new List<byte>();
            itemBytes.AddRange(nodeIdByte);
            itemBytes.Add(AnalogType);
            itemBytes.AddRange(FactorNameLenBytes);
            itemBytes.AddRange(FactorNameByte);
            itemBytes.AddRange(FactorUnitLenBytes);
            itemBytes.AddRange(FactorUnitByte);
            byte[] ScriptByte = Encoding.UTF8.GetBytes(Script);
            itemBytes.AddRange(BitConverter.GetBytes(ReferNodeId));
            itemBytes.Add(ReferAnalogType);
            itemBytes.AddRange(BitConverter.GetBytes(ScriptByte.Length));
            itemBytes.AddRange(ScriptByte);
            // The prefix counts only the body, not its own 4 bytes; From depends on this to find
            // the next item.
            byte[] configItemLen = BitConverter.GetBytes(itemBytes.Count);
            List<byte> result = new List<byte>();
            result.AddRange(configItemLen);
            result.AddRange(itemBytes);
            return result;
        }

        /// <summary>
        /// Returns null for a body too short for the analog type or the factor name, but idx has
        /// already moved past the whole item, so the caller can still continue with the next item.
        /// </summary>
        public static ConfigItem From(byte[] data,ref int idx)
        {
            int configItemLen = BitConverter.ToInt32(data, idx);
            byte[] configItemData = new byte[configItemLen];
            idx = idx + 4;
            // Copying the body bounds the later reads to this item, so a bad inner length cannot
            // read into the next item.
            Array.Copy(data, idx, configItemData, 0, configItemLen);
            idx = idx + configItemLen;
            int ii = 0;

            int nodeId = BitConverter.ToInt32(configItemData, ii);
            ii += 4;

            if (configItemData.Length < ii + 1)
                return null;

            byte analogType = configItemData[ii];
            ii += 1;

            int fLen = BitConverter.ToInt32(configItemData, ii);
            ii += 4;

            // Only the factor name length is checked here; the unit and script lengths are used as
            // read.
            if (configItemData.Length < ii + fLen)
                return null;
            string FactorName = Encoding.UTF8.GetString(configItemData, ii, fLen);
            ii += fLen;

            int uLen = BitConverter.ToInt32(configItemData, ii);
            ii += 4;
            string FactorUnit = Encoding.UTF8.GetString(configItemData, ii, uLen);
            ii += uLen;
            var item= new ConfigItem() { NodeId = nodeId, AnalogType = analogType, FactorName = FactorName, FactorUnit = FactorUnit };
            // Bytes left after the unit mean the reference section is present.
            if (ii < configItemLen)
            {
                int referNodeId= BitConverter.ToInt32(configItemData, ii);
                ii += 4;
                byte referAnalogType = configItemData[ii];
                ii += 1;
                int rLen = BitConverter.ToInt32(configItemData, ii);
                ii += 4;
                string script = Encoding.UTF8.GetString(configItemData, ii, rLen);
                item.ReferNodeId = referNodeId;
                item.ReferAnalogType = referAnalogType;
                item.Script = script;
            }
            return item;
        }
    }
}
