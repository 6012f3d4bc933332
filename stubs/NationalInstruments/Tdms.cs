// Stand-in for NationalInstruments.Tdms: a file of channel groups and channels with properties and
// waveform data, kept in a simple binary format of this stand-in's own (not real TDMS).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace NationalInstruments.Tdms
{
    public enum TdmsFileFormat { Version20 }
    public enum TdmsFileAccess { ReadWrite, Read }
    public enum TdmsDataType { Double }
    public enum TdmsPropertyDataType { Int32 }

    public class TdmsFileOptions
    {
        public TdmsFileOptions() { }
        public TdmsFileOptions(TdmsFileFormat format, TdmsFileAccess access) { }
    }

    public class TdmsProperty
    {
        internal object Value;

        public T GetValue<T>()
        {
            return (T)Convert.ChangeType(Value, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Named object with properties: a channel group or a channel.</summary>
    public abstract class TdmsObject
    {
        internal string Name;
        private readonly Dictionary<string, TdmsProperty> props = new Dictionary<string, TdmsProperty>();

        public void AddProperty(string name, TdmsPropertyDataType dataType, object value)
        {
            props[name] = new TdmsProperty { Value = value };
        }

        public TdmsProperty GetProperty(string name)
        {
            return props[name];
        }

        internal void Write(BinaryWriter w)
        {
            w.Write(Name);
            w.Write(props.Count);
            foreach (var p in props)
            {
                w.Write(p.Key);
                w.Write(Convert.ToString(p.Value.Value, CultureInfo.InvariantCulture));
            }
        }

        internal void Read(BinaryReader r)
        {
            Name = r.ReadString();
            for (int n = r.ReadInt32(); n > 0; n--)
                props[r.ReadString()] = new TdmsProperty { Value = r.ReadString() };
        }
    }

    public class TdmsChannel : TdmsObject
    {
        internal List<double> Data = new List<double>();
        internal TimeSpan Interval;

        public TdmsChannel(string name, TdmsDataType dataType)
        {
            Name = name;
        }
    }

    public class TdmsChannelCollection : List<TdmsChannel> { }

    public class TdmsChannelGroup : TdmsObject
    {
        internal TdmsChannelCollection Channels = new TdmsChannelCollection();

        public TdmsChannelGroup(string name)
        {
            Name = name;
        }

        public void AddChannel(TdmsChannel channel)
        {
            Channels.Add(channel);
        }

        public TdmsChannelCollection GetChannels()
        {
            return Channels;
        }

        public void AppendAnalogWaveforms<T>(TdmsChannel[] channels, AnalogWaveform<T>[] waveforms)
        {
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i].Interval = waveforms[i].Timing.SampleInterval;
                foreach (T v in waveforms[i].Samples)
                    channels[i].Data.Add(Convert.ToDouble(v));
            }
        }

        public AnalogWaveform<T>[] GetAnalogWaveforms<T>()
        {
            var result = new AnalogWaveform<T>[Channels.Count];
            for (int i = 0; i < Channels.Count; i++)
            {
                result[i] = AnalogWaveform<T>.FromArray1D(Channels[i].Data.ConvertAll(v => (T)Convert.ChangeType(v, typeof(T))).ToArray());
                result[i].Timing = WaveformTiming.CreateWithRegularInterval(Channels[i].Interval);
            }
            return result;
        }
    }

    /// <summary>Read whole when opened (if the file exists), written whole by Save: no file stays
    /// open, so Dispose has nothing to release.</summary>
    public class TdmsFile : IDisposable
    {
        private const string Magic = "TDMS stand-in 1";
        private readonly string path;
        private readonly List<TdmsChannelGroup> groups = new List<TdmsChannelGroup>();

        public TdmsFile(string path, TdmsFileOptions options)
        {
            this.path = path;
            if (!File.Exists(path)) return;
            using (var r = new BinaryReader(File.OpenRead(path)))
            {
                if (r.ReadString() != Magic) throw new InvalidDataException("Not a TDMS stand-in file: " + path);
                for (int g = r.ReadInt32(); g > 0; g--)
                {
                    var group = new TdmsChannelGroup(null);
                    group.Read(r);
                    for (int c = r.ReadInt32(); c > 0; c--)
                    {
                        var ch = new TdmsChannel(null, TdmsDataType.Double);
                        ch.Read(r);
                        ch.Interval = new TimeSpan(r.ReadInt64());
                        for (int n = r.ReadInt32(); n > 0; n--) ch.Data.Add(r.ReadDouble());
                        group.AddChannel(ch);
                    }
                    groups.Add(group);
                }
            }
        }

        public void AddChannelGroup(TdmsChannelGroup group)
        {
            groups.Add(group);
        }

        public TdmsChannelGroup GetChannelGroup(string name)
        {
            return groups.Find(g => g.Name == name);
        }

        public void Dispose()
        {
        }

        public void Save()
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Magic);
                w.Write(groups.Count);
                foreach (var group in groups)
                {
                    group.Write(w);
                    w.Write(group.Channels.Count);
                    foreach (var ch in group.Channels)
                    {
                        ch.Write(w);
                        w.Write(ch.Interval.Ticks);
                        w.Write(ch.Data.Count);
                        foreach (double v in ch.Data) w.Write(v);
                    }
                }
            }
        }
    }
}
