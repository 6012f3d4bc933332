// Stand-in for NationalInstruments.Common's AnalogWaveform<T> and WaveformTiming: samples with a
// regular sample interval.
using System;

namespace NationalInstruments
{
    public class WaveformTiming
    {
        /// <summary>
        /// Only the interval is kept here. The real timing also carries a start time.
        /// </summary>
        public TimeSpan SampleInterval { get; private set; }

        public static WaveformTiming CreateWithRegularInterval(TimeSpan interval)
        {
            return new WaveformTiming { SampleInterval = interval };
        }
    }

    public class AnalogWaveform<T>
    {
        internal T[] Samples = new T[0];
        public WaveformTiming Timing { get; set; } = new WaveformTiming();

        public static AnalogWaveform<T> FromArray1D(T[] data)
        {
            return new AnalogWaveform<T> { Samples = (T[])data.Clone() };
        }
    }
}
