// A stand-in of a wireless sensor in the air (an IMx-1 V1 mesh sensor or relay, or an NB-IoT sensor),
// written for this project: it advertises its state, virtual ID and battery level, answers the
// device information reads, takes a configuration (V1: one frame on the configuration characteristic;
// NB: the packet protocol with its chained CRC), tells on the com data stream whether it was taken,
// and follows the mode commands (mesh, flight, factory reset, NB finish). Configurations are read with
// 001's message classes and checked with its CRC (NGCRC32), as a sensor checks them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Google.Protobuf;
using NextGenerationDataService.Utils;
using Phase1;

namespace Platform.Ble
{
    public class SensorDevice : AirDevice
    {
        public static readonly Guid GenericAccess = Uuid16(0x1800);
        public static readonly Guid DeviceInformation = Uuid16(0x180A);
        public static readonly Guid SensorService = new Guid("454b5310-7856-3412-efcd-ab9078563412");
        static readonly Guid DeviceName = Uuid16(0x2A00), ModelNumber = Uuid16(0x2A24), FirmwareRevision = Uuid16(0x2A26),
            HardwareRevision = Uuid16(0x2A27), SoftwareRevision = Uuid16(0x2A28);
        static readonly Guid Command = Sensor(0x5311), Configuration2 = Sensor(0x5312), ComDataStream = Sensor(0x5316), CommissioningData = Sensor(0x5318);

        /// <summary>The control byte before a configuration's length on the configuration characteristic.</summary>
        const byte ConfigurationControl = 0x0A;
        /// <summary>The com data stream's answers: Default, BluetoothCommunicationFailed, ... Configuration2UpdateOK.</summary>
        const byte NothingReceived = 0, CommunicationFailed = 1, CrcFailed = 2, ConfigurationTaken = 4;
        const byte FactoryReset = 0x51;
        const byte CommissioningPacket = 3;
        const int PacketHeaderSize = 10;

        /// <summary>"V1" (mesh sensor or relay) or "NB" (NB-IoT).</summary>
        public string Variant { get; set; } = "V1";
        /// <summary>Hardware version, major and minor in the two nibbles (0x11 = 1.1).</summary>
        public int Hardware { get; set; } = 0x11;
        /// <summary>Firmware version "major.minor".</summary>
        public string Firmware { get; set; } = "3.1";
        /// <summary>The module state the sensor advertises (V1: 2 BLE on; NB: 3 BLE on).</summary>
        public int State { get; set; } = 2;
        /// <summary>The virtual ID of the configuration it holds; 0 while not commissioned.</summary>
        public int VirtualId { get; set; }
        /// <summary>Battery level in percent.</summary>
        public int Battery { get; set; } = 100;
        /// <summary>Set, the sensor answers every configuration as failed.</summary>
        public bool FailConfiguration { get; set; }
        /// <summary>The bytes the configuration characteristic holds at the start, in hex (a configuration written by other means).</summary>
        public string Configuration { set => _configuration = Convert.FromHexString(value); }

        readonly object _sync = new object();
        /// <summary>What a read of the configuration characteristic gives: the configuration held, framed; empty when none.</summary>
        byte[] _configuration;
        byte _result = NothingReceived;
        byte _lastCommand;
        MemoryStream _packets;
        uint _packetCrc;
        int _lastPart = -1;

        bool NB => Variant == "NB";

        Version FirmwareVersion => Version.Parse(Firmware);

        public override IEnumerable<Guid> Services => new[] { GenericAccess, DeviceInformation, SensorService };

        static Guid Uuid16(int id) => new Guid($"0000{id:x4}-0000-1000-8000-00805f9b34fb");

        static Guid Sensor(int id) => new Guid($"454b{id:x4}-7856-3412-efcd-ab9078563412");

        /// <summary>V1: [type][sub type][MAC][hw][fw][state][trigger][self diagnostic x2][virtual ID x4][battery][reserved x4]; NB: up to the device UUID.</summary>
        public override byte[] Advert()
        {
            var advert = new byte[24];
            advert[0] = 1;
            advert[1] = (byte)(NB ? 1 : 0);
            MacBytes.CopyTo(advert, 2);
            advert[8] = (byte)Hardware;
            Put(advert, 9, 2, FirmwareVersion.Major << 4 | FirmwareVersion.Minor);
            advert[11] = (byte)State;
            if (!NB)
            {
                Put(advert, 15, 4, VirtualId);
                advert[19] = (byte)Battery;
            }
            return advert;
        }

        public override byte[] Read(Guid characteristic)
        {
            lock (_sync)
            {
                if (characteristic == DeviceName) return Encoding.ASCII.GetBytes(Name);
                if (characteristic == ModelNumber) return Encoding.ASCII.GetBytes(NB ? "IMx-1 NB-IoT" : "IMx-1");
                if (characteristic == HardwareRevision) return Encoding.ASCII.GetBytes($"{Hardware >> 4}.{Hardware & 0xF}");
                if (characteristic == FirmwareRevision) return Encoding.ASCII.GetBytes(Firmware);
                if (characteristic == SoftwareRevision) return new[] { (byte)(FirmwareVersion.Major << 4 | FirmwareVersion.Minor) };
                if (characteristic == Command) return new[] { (byte)State, _lastCommand };
                if (characteristic == Configuration2) return _configuration ?? new byte[0];
                if (characteristic == ComDataStream) return new[] { _result };
                if (characteristic == CommissioningData) return BitConverter.GetBytes((ushort)_lastPart);
                return null;
            }
        }

        public override void Write(Guid characteristic, byte[] data)
        {
            lock (_sync)
            {
                if (characteristic == Command && data.Length > 0) Commanded(data[0]);
                else if (characteristic == Configuration2 && !NB) TakeV1(data);
                else if (characteristic == CommissioningData && NB) TakePacket(data);
            }
        }

        /// <summary>Mesh (0x53), flight (0x52) and NB finish (0x61) are remembered; a factory reset (0x51) drops the configuration.</summary>
        void Commanded(byte command)
        {
            _lastCommand = command;
            if (command != FactoryReset) return;
            _configuration = null;
            VirtualId = 0;
        }

        /// <summary>A V1 configuration: [0x0A][length](0x01 when the length is over 127) and a Configuration2V1, whose CRC must hold.</summary>
        void TakeV1(byte[] frame)
        {
            Configuration2V1 configuration;
            try
            {
                int start = frame[0] == ConfigurationControl ? (frame[1] > 0x7F ? 3 : 2) : throw new InvalidDataException();
                configuration = Configuration2V1.Parser.ParseFrom(frame, start, frame[1]);
            }
            catch (Exception e) when (e is InvalidDataException || e is InvalidProtocolBufferException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                _result = CommunicationFailed;
                return;
            }
            if (Taken(NGCRC32.calcCrc_Configuration2V1(configuration, uint.MaxValue) == configuration.CONFIGURATION2CRC))
            {
                _configuration = frame;
                VirtualId = (int)configuration.VIRTUALID;
            }
        }

        /// <summary>
        /// One packet of the NB packet protocol: [part u16][total u16][CRC u32][type][size] little-endian, then the data. The
        /// CRC chains: each packet's is NGCRC32 of its data seeded with the previous packet's (the first with 0xFFFFFFFF). A
        /// packet out of turn or with a wrong CRC is not taken; the last part taken is what a read gives back.
        /// </summary>
        void TakePacket(byte[] packet)
        {
            if (packet.Length < PacketHeaderSize || packet[8] != CommissioningPacket) return;
            int part = BitConverter.ToUInt16(packet, 0), total = BitConverter.ToUInt16(packet, 2);
            uint crc = BitConverter.ToUInt32(packet, 4);
            var data = packet.Skip(PacketHeaderSize).Take(packet[9]).ToArray();
            if (part == 0)
            {
                _packets = new MemoryStream();
                _packetCrc = uint.MaxValue;
                _lastPart = -1;
            }
            if (_packets == null || part != _lastPart + 1 || crc != NGCRC32.calculateByteBuffer(_packetCrc, data, data.Length)) return;
            _packets.Write(data);
            _packetCrc = crc;
            _lastPart = part;
            if (part + 1 < total) return;
            var configuration = Configuration2NBV1.Parser.ParseFrom(_packets.ToArray());
            _packets = null;
            if (Taken(NGCRC32.calcCrc_ConfigurationNB2V1(configuration, uint.MaxValue) == configuration.CONFIGURATION2CRC))
            {
                // What the sensor gives back leaves out its keys, certificates and endpoint (so its CRC no longer holds).
                var held = new Configuration2NBV1 { LOCATIONSTRING = configuration.LOCATIONSTRING, USERID = configuration.USERID, TIMESTAMP = configuration.TIMESTAMP, DEVICEUUID = configuration.DEVICEUUID, CONFIGURATION2CRC = configuration.CONFIGURATION2CRC }.ToByteArray();
                _configuration = new byte[] { ConfigurationControl, (byte)held.Length }.Concat(held.Length > 0x7F ? new byte[] { 1 } : new byte[0]).Concat(held).ToArray();
            }
        }

        /// <summary>Sets the com data stream's answer: taken when the CRC holds, unless the sensor fails every configuration.</summary>
        bool Taken(bool crcHolds)
        {
            _result = FailConfiguration ? CommunicationFailed : crcHolds ? ConfigurationTaken : CrcFailed;
            return _result == ConfigurationTaken;
        }
    }
}
