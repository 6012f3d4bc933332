// Stand-in for the drive that StepDriver talks to: one device with two Modbus slaves (1: the drive,
// 2: the IO board), served over Modbus TCP as ModbusClient frames it and over Modbus RTU (CRC) on a
// serial port or pty as ModbusRtu frames it. Registers live in memory, the 0x43 configuration pages
// come from the small tables below and the 0x42 scope samples are computed per channel and time.
// Usage: mono DriveSim.exe [--tcp 127.0.0.1:502] [--serial /tmp/ttySIM] [--old]
//   without --tcp and --serial it serves TCP on 127.0.0.1:502; --old answers no 0x0F pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DriveSim
{
    class Para
    {
        public int Address, Min, Def, Max, Dot, Rank, CIndex;
        public string Unit, Name;

        public Para(int address, int min, int def, int max, int dot, int rank, int cIndex, string unit, string name)
        {
            Address = address; Min = min; Def = def; Max = max; Dot = dot; Rank = rank; CIndex = cIndex; Unit = unit; Name = name;
        }
    }

    class Drive
    {
        static readonly Encoding Gbk = Encoding.GetEncoding("GBK");

        // Names are "language 0|language 1" (Chinese|English); the fault code is the position.
        static readonly string[] Faults = { "无故障|No fault", "过流|Over current", "过压|Over voltage", "欠压|Under voltage",
            "过热|Over temperature", "编码器故障|Encoder fault", "位置超差|Position error", "电机缺相|Motor phase loss" };

        // The wizard page's function codes (DockWizard, INPRIME); the address is the register that
        // holds the value. Rank 8 marks a signed value; cIndex 0 means no enum table.
        static readonly Para[] Paras =
        {
            new Para(1000, 0, 0, 2, 0, 0, 1, "", "控制模式|Control mode"),
            new Para(1002, 0, 0, 1, 0, 0, 2, "", "指令来源|Command source"),
            new Para(1003, 0, 0, 1, 0, 0, 3, "", "旋转方向|Direction"),
            new Para(1102, 0, 0, 1, 0, 0, 6, "", "停机方式|Stop mode"),
            new Para(1105, 0, 1, 1, 0, 0, 5, "", "抱闸输出|Brake output"),
            new Para(1106, 0, 100, 1000, 0, 0, 0, "ms", "释放延时|Release delay"),
            new Para(1200, 0, 4, 15, 0, 0, 4, "", "每转脉冲数|Pulses per rev"),
            new Para(2000, 0, 1, 99, 0, 0, 0, "", "电机型号|Motor model"),
            new Para(2001, 1, 30, 80, 1, 0, 0, "A", "额定电流|Rated current"),
            new Para(2002, 1, 120, 9999, 2, 0, 0, "Ohm", "相电阻|Phase resistance"),
            new Para(2003, 1, 250, 9999, 2, 0, 0, "mH", "相电感|Phase inductance"),
            new Para(2004, 1, 50, 100, 0, 0, 0, "", "极对数|Pole pairs"),
            new Para(2005, 1, 1000, 3000, 0, 0, 0, "rpm", "额定转速|Rated speed"),
            new Para(2006, 0, 50, 100, 0, 0, 0, "%", "保持电流|Holding current"),
            new Para(2007, 0, 1000, 65535, 0, 0, 0, "", "编码器线数|Encoder lines"),
            new Para(2201, 1, 100, 3000, 0, 0, 0, "", "位置环增益|Position gain"),
            new Para(2202, 1, 80, 3000, 0, 0, 0, "", "速度环增益|Speed gain"),
            new Para(3000, 0, 1, 1, 0, 0, 5, "", "闭环使能|Closed loop"),
            new Para(3001, 1, 4000, 30000, 0, 0, 0, "p", "跟随误差|Following error"),
            new Para(3100, 0, 90, 100, 0, 0, 0, "%", "报警电流|Alarm current"),
            new Para(3101, 1, 100, 5000, 0, 0, 0, "ms", "加速时间|Accel time"),
            new Para(4002, 1, 1, 247, 0, 0, 0, "", "通讯地址|Comm address"),
            new Para(4003, 0, 1, 4, 0, 0, 7, "", "波特率|Baud rate"),
            new Para(4010, -1000, 0, 1000, 0, 8, 0, "p", "零点偏移|Zero offset"),
            new Para(4011, -30000, 30000, 30000, 0, 8, 0, "p", "正向软限位|Soft limit +"),
            new Para(4012, -30000, -30000, 30000, 0, 8, 0, "p", "反向软限位|Soft limit -"),
            new Para(4013, 1, 60, 1000, 0, 0, 0, "rpm", "回零速度|Homing speed"),
            new Para(6303, 1, 200, 3000, 0, 0, 0, "", "电流环增益|Current gain"),
            new Para(7000, 40, 80, 120, 0, 0, 0, "C", "温度报警|Temp alarm"),
            new Para(7131, 0, 0, 1, 0, 0, 5, "", "风扇控制|Fan control"),
            new Para(7145, 0, 200, 1000, 0, 0, 0, "ms", "抱闸延时|Brake delay"),
        };

        // Enum tables by cIndex (table 0 is empty); the value of an item is its position.
        static readonly string[][] Enums =
        {
            new string[0],
            new[] { "位置|Position", "速度|Speed", "转矩|Torque" },
            new[] { "脉冲|Pulse", "通讯|Modbus" },
            new[] { "正转|Forward", "反转|Reverse" },
            new[] { 200, 400, 800, 1000, 1600, 2000, 3200, 4000, 5000, 6400, 8000, 10000, 12800, 20000, 25000, 51200 }
                .Select(n => n + "步/转|" + n + "/rev").ToArray(),
            new[] { "关闭|Off", "开启|On" },
            new[] { "减速停机|Decelerate", "自由停机|Coast" },
            new[] { "9600|9600", "19200|19200", "38400|38400", "57600|57600", "115200|115200" },
        };

        // IO board (slave 2): factory values of its parameters (register: raw value), as in the EP6_Pos
        // driver database; writing 170 to 0x2779 restores them.
        static readonly Dictionary<int, int> IoFactory = new Dictionary<int, int>
            { { 500, 1 }, { 501, 2 }, { 502, 20 }, { 503, 20 }, { 600, 1 }, { 601, 0 }, { 1000, 0 }, { 1001, 100 }, { 1002, 0 } };

        readonly Dictionary<int, int>[] regs = { null, new Dictionary<int, int>(), new Dictionary<int, int>() };
        long tick;
        public bool Old;

        public Drive()
        {
            foreach (Para p in Paras)
            {
                regs[1][p.Address] = p.Def & 0xFFFF;
            }
            regs[2][1411] = 10000;  // IO board: scale of the position panel's bar
            FactoryReset();
        }

        void FactoryReset()
        {
            foreach (var p in IoFactory)
            {
                regs[2][p.Key] = p.Value;
            }
        }

        /// <summary>
        /// Answers one request (slave, function, data; a CRC at the end is not read) with the reply
        /// without CRC or TCP header, or null for no answer (a slave that is not here).
        /// </summary>
        public byte[] Handle(byte[] f, bool tcp)
        {
            int slave = f[0], fn = f[1], address = f[2] << 8 | f[3], value = f[4] << 8 | f[5];
            if (slave < 1 || slave > 2)
            {
                return null;
            }
            List<byte> r = new List<byte> { f[0], f[1] };
            lock (regs)
            {
                switch (fn)
                {
                    case 3:
                    case 4:
                        if (value < 1 || value > 125)   // a read asks for 1 to 125 registers
                        {
                            return new byte[] { f[0], (byte)(fn | 0x80), 3 };
                        }
                        r.Add((byte)(value * 2));
                        for (int i = 0; i < value; i++)
                        {
                            int v;
                            Word(r, regs[slave].TryGetValue(address + i, out v) ? v : 0);
                        }
                        break;
                    case 5:     // coil a is bit a % 16 of register 10000 + a / 16
                        int bits, mask = 1 << address % 16;
                        regs[slave].TryGetValue(10000 + address / 16, out bits);
                        regs[slave][10000 + address / 16] = value == 0xFF00 ? bits | mask : bits & ~mask;
                        r.AddRange(f.Skip(2).Take(4));
                        break;
                    case 6:
                        regs[slave][address] = value;
                        if (slave == 2 && address == 0x2779 && value == 170)
                        {
                            FactoryReset();
                        }
                        r.AddRange(f.Skip(2).Take(4));
                        break;
                    case 0x42:
                        Scope(f, r, tcp);
                        break;
                    case 0x43:
                        if (!Config(f, r))
                        {
                            goto default;
                        }
                        break;
                    default:
                        return new byte[] { f[0], (byte)(fn | 0x80), 1 };
                }
            }
            return r.ToArray();
        }

        // 0x43 pages: sub-function, language, start item, item count (and cIndex for enums).
        bool Config(byte[] f, List<byte> r)
        {
            int sub = f[2], lang = f[3], start = f[4] << 8 | f[5];
            string[] names;
            if (sub == 3)
            {
                names = Faults;
            }
            else if (sub == 5 || (sub == 0x0F && !Old))
            {
                names = Paras.Select(p => p.Name).ToArray();
            }
            else if (sub == 6)
            {
                names = f[7] < Enums.Length ? Enums[f[7]] : new string[0];
            }
            else
            {
                return false;
            }
            int count = Math.Max(0, Math.Min(f[6], names.Length - start));
            r.Add((byte)sub);
            Word(r, names.Length);
            r.Add((byte)count);
            r.Add((byte)(sub == 3 ? 33 : sub == 5 ? 28 : sub == 0x0F ? 30 : 16));
            if (sub == 6)
            {
                r.Add(f[7]);
            }
            for (int i = start; i < start + count; i++)
            {
                if (sub == 5 || sub == 0x0F)
                {
                    Para p = Paras[i];
                    Word(r, p.Address);
                    Word(r, p.Min);
                    if (sub == 0x0F)
                    {
                        Word(r, p.Def);
                    }
                    Word(r, p.Max);
                    r.AddRange(new[] { (byte)p.Dot, (byte)p.Rank, (byte)p.CIndex });
                    Text(r, p.Unit, 3);
                }
                Text(r, names[i].Split('|')[lang], sub == 3 ? 33 : 16);
            }
            return true;
        }

        // 0x42: a 14-byte request is the stack scope (channels, interval, 8 channel codes), an
        // 18-byte one the scope (the same from byte 6). Each reply carries 50 samples per channel of
        // a 20 ms sine (interval: 0.1 ms a sample) whose phase follows the channel code and whose
        // amplitude grows with the channel.
        void Scope(byte[] f, List<byte> r, bool tcp)
        {
            bool stack = f.Length < 18;
            int at = stack ? 2 : 6, channels = Math.Min((int)f[at], 8), interval = f[at + 1];
            List<byte> data = new List<byte>();
            for (int t = 0; t < 50; t++, tick++)
            {
                for (int j = 0; j < channels; j++)
                {
                    int code = f[at + 2 + j];
                    short v = (short)(code == 0 ? 0 : (j + 1) * (stack ? 1000 : 2048) * Math.Sin(Math.PI * tick * interval / 100.0 + code));
                    data.AddRange(stack ? new[] { (byte)v, (byte)(v >> 8) } : new[] { (byte)(v >> 8), (byte)v });
                }
            }
            if (stack)
            {
                r.AddRange(new[] { (byte)channels, (byte)interval });
            }
            else if (tcp)
            {
                r.AddRange(new byte[4]);
            }
            else
            {
                // RTU: 18 message words (word 17: sample rate in Hz), channels, interval.
                Word(r, 18);
                r.AddRange(new byte[34]);
                Word(r, 10000 / Math.Max(interval, 1));
                r.AddRange(new[] { (byte)channels, (byte)interval });
            }
            Word(r, data.Count);
            r.AddRange(data);
        }

        static void Word(List<byte> r, int v)
        {
            r.Add((byte)(v >> 8));
            r.Add((byte)v);
        }

        static void Text(List<byte> r, string s, int size)
        {
            byte[] b = new byte[size];
            byte[] t = Gbk.GetBytes(s);
            Array.Copy(t, b, Math.Min(t.Length, size));
            r.AddRange(b);
        }

        public static ushort Crc(IList<byte> b, int len)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
                }
            }
            return (ushort)crc;
        }

        // Modbus TCP: a 6-byte header (frame id, 0, length) and the request; the reply echoes the id.
        public void ServeTcp(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() =>
                {
                    try
                    {
                        using (client)
                        {
                            NetworkStream s = client.GetStream();
                            byte[] head = new byte[6];
                            while (ReadAll(s, head))
                            {
                                byte[] f = new byte[head[4] << 8 | head[5]];
                                if (!ReadAll(s, f))
                                {
                                    break;
                                }
                                byte[] reply = Handle(f, true);
                                if (reply != null)
                                {
                                    head[4] = (byte)(reply.Length >> 8);
                                    head[5] = (byte)reply.Length;
                                    s.Write(head.Concat(reply).ToArray(), 0, 6 + reply.Length);
                                }
                            }
                        }
                    }
                    catch (IOException)
                    {
                    }
                }) { IsBackground = true }.Start();
            }
        }

        static bool ReadAll(Stream s, byte[] b)
        {
            for (int n = 0, k; n < b.Length; n += k)
            {
                if ((k = s.Read(b, n, b.Length - n)) <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        // Modbus RTU: frames are cut by their function's length and checked by CRC (a bad one
        // drops a byte to get back in step); replies end in the CRC, low byte first, and take the
        // time a 115200-baud line needs for them (10 bits a byte), which a pty does not.
        public void ServeSerial(FileStream port)
        {
            List<byte> buf = new List<byte>();
            byte[] chunk = new byte[256];
            int n, len;
            while ((n = ReadSome(port, chunk)) > 0)
            {
                buf.AddRange(chunk.Take(n));
                while ((len = FrameLength(buf)) > 0 && buf.Count >= len)
                {
                    byte[] f = buf.Take(len).ToArray();
                    if (Crc(f, len - 2) != (f[len - 2] | f[len - 1] << 8))
                    {
                        buf.RemoveAt(0);
                        continue;
                    }
                    buf.RemoveRange(0, len);
                    List<byte> reply = (Handle(f, false) ?? new byte[0]).ToList();
                    if (reply.Count > 0)
                    {
                        ushort crc = Crc(reply, reply.Count);
                        reply.AddRange(new[] { (byte)crc, (byte)(crc >> 8) });
                        Thread.Sleep(reply.Count * 10 * 1000 / 115200);
                        port.Write(reply.ToArray(), 0, reply.Count);
                        port.Flush();
                    }
                }
            }
        }

        // The pty pair gone (socat stopped) ends the serial side.
        static int ReadSome(Stream port, byte[] chunk)
        {
            try
            {
                return port.Read(chunk, 0, chunk.Length);
            }
            catch (IOException)
            {
                return 0;
            }
        }

        // Length of the request at the head of buf, 0 while not known yet.
        static int FrameLength(List<byte> buf)
        {
            if (buf.Count < 3)
            {
                return 0;
            }
            if (buf[1] == 0x43)
            {
                return buf[2] == 6 ? 10 : 9;
            }
            if (buf[1] == 0x42)
            {
                return buf.Count < 14 ? 0 : Crc(buf, 12) == (buf[12] | buf[13] << 8) ? 14 : 18;
            }
            return 8;
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            Drive drive = new Drive();
            string tcp = null, serial = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--tcp") tcp = args[++i];
                else if (args[i] == "--serial") serial = args[++i];
                else if (args[i] == "--old") drive.Old = true;
            }
            if (tcp == null && serial == null)
            {
                tcp = "127.0.0.1:502";
            }
            if (tcp != null)
            {
                string[] ep = tcp.Split(':');
                TcpListener listener = new TcpListener(IPAddress.Parse(ep[0]), int.Parse(ep[1]));
                listener.Start();
                new Thread(() => drive.ServeTcp(listener)).Start();
                Console.WriteLine("DriveSim: Modbus TCP on " + tcp);
            }
            if (serial != null)
            {
                FileStream port = new FileStream(serial, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                new Thread(() => drive.ServeSerial(port)).Start();
                Console.WriteLine("DriveSim: Modbus RTU on " + serial);
            }
            Console.WriteLine("DriveSim: ready (slave 1: drive, slave 2: IO board)");
        }
    }
}
