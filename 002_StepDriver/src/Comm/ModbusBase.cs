/*
 * Base for device communication classes. Connection, register, parameter and scope methods are
 * virtual and return fixed defaults: false for Connect, true for the Start calls and null for
 * scope data, so a subclass overrides the ones its transport supports. Each event is raised
 * through a protected On method that posts the handler call to the SynchronizationContext captured
 * in the constructor, so handlers run through that context rather than on the calling thread.
 * Three public task objects hold shared state for scope sampling, parameter reads or writes and
 * parameter-configuration loading, and the nested classes define their data.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

namespace StepDriver.Comm
{
    public class ModbusBase
    {
        public ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Captured once in the constructor and used by every On method, so the object must be
        /// created on the thread whose context should receive the events.
        /// </summary>
        private System.Threading.SynchronizationContext context;
        /// <summary>
        /// These three task objects are public and mutable, so any holder of the instance can read
        /// or change them.
        /// </summary>
        public ScopeTask scopeTask = new ScopeTask();
        public ParaHandleTask paraHandleTask = new ParaHandleTask();
        public ParaCfgHandleTask paraCfgHandleTask = new ParaCfgHandleTask();
        public ModbusBase()
        {
            context = System.Threading.SynchronizationContext.Current;
        }

        /// <summary>
        /// online and commErr are passed separately, so a handler sees both the connection flag and
        /// a communication-error flag in one call.
        /// </summary>
        public delegate void ConnectStateChangeHandler(object sender, bool online,bool commErr);
        public event ConnectStateChangeHandler ConnectStateChange;

        public delegate void ReadRegHandler(int slave, int code , int address , ushort[] regs);
        public event ReadRegHandler ReadReg;

        public delegate void WriteRegHandler(int slave, int address, int value);
        public event WriteRegHandler WriteReg;

        public delegate void ReadScopeHandler(int channelNum, int sampleNum, double[,] data);
        public event ReadScopeHandler ReadScope;

        public delegate void ReadStackScopeHandler(int channelNum, int sampleNum, short[,] data);
        public event ReadStackScopeHandler ReadStackScope;

        public event ProgressChangeHandler ProgressChange;
        public delegate void ProgressChangeHandler(string state, int progress);

        public event ProgressCompleteHandler ProgressComplete;
        public delegate void ProgressCompleteHandler(Object task);

        public delegate void PrintLogHandler(string msg);
        public event PrintLogHandler PrintLog;

        /// <summary>
        /// Plain auto-property: nothing here sets it, and OnConnectStateChange does not update it.
        /// </summary>
        public bool ConnectState { get; set; }

        /// <summary>
        /// The base version connects nothing and reports failure; the IP overload below does the
        /// same.
        /// </summary>
        public virtual bool Connect(String portName,int baud,int nodeId)
        {
            return false;
        }

        public virtual bool Connect(String ipAddress)
        {
            return false;
        }

        public virtual void Close()
        {

        }

        /// <summary>
        /// The null check skips posting when no one listens. The ?. inside the posted call checks
        /// again because handlers can be removed before the post runs.
        /// </summary>
        protected void OnConnectStateChange(bool online , bool commErr)
        {
            if (ConnectStateChange != null)
            {
               context.Post(o => ConnectStateChange?.Invoke(this, online , commErr), null);
            }
        }

        /// <summary>
        /// regs is captured by reference, so a change made to the array after this call and before
        /// the posted handler runs is what the handler sees.
        /// </summary>
        protected void OnReadReg(int slave, int code, int address, ushort[] regs)
        {
            if (ReadReg != null)
            {
                context.Post(o => ReadReg?.Invoke(slave, code, address, regs), null);
            }
        }

        protected void OnWriteReg(int slave, int address, int value)
        {
            if (WriteReg != null)
            {
                context.Post(o => WriteReg?.Invoke(slave, address, value), null);
            }
        }

        /// <summary>
        /// data is captured by reference as regs is in OnReadReg, so later writes to the array
        /// before the handler runs reach the handler.
        /// </summary>
        protected void OnReadScope(int channelNum, int sampleNum, double[,] data)
        {
            if (ReadScope != null)
            {
                context.Post(o => ReadScope?.Invoke(channelNum, sampleNum, data), null);
            }
        }

        protected void OnReadStackScope(int channelNum, int sampleNum, short[,] data)
        {
            if (ReadStackScope != null)
            {
                context.Post(o => ReadStackScope?.Invoke(channelNum, sampleNum, data), null);
            }
        }

        protected void OnProgressChange(String state, int progress)
        {
            // The subscriber check happens inside the posted delegate. A handler removed before
            // the post runs is therefore not called.
            context.Post(o => {
                if (ProgressChange != null)
                {
                    ProgressChange(state, progress);
                }
            }, null);
        }

        protected void OnProgressComplete(Object task)
        {
            if (ProgressComplete != null)
            {
                context.Post(o => ProgressComplete?.Invoke(task), null);
            }
        }

        protected void OnPrintLog(String msg)
        {
            if (PrintLog != null)
            {
                // PrintLog is read again when the posted delegate runs; if the last handler
                // unsubscribed in between, nothing is called.
                context.Post(o => PrintLog?.Invoke(msg), null);
            }
        }


        /// <summary>
        /// The default returns true without sending anything, so a subclass that doesn't override
        /// it appears to accept every request; the same holds for the other Start methods.
        /// </summary>
        public virtual bool StartReadState(ushort address, ushort count)
        {
            return true;
        }

        public virtual bool StartReadState(int slaveId,ushort address, ushort count)
        {
            return true;
        }

      
        public virtual bool StartReadReg(ushort address, ushort count)
        {
            return true;
        }

        public virtual bool StartReadReg(int slaveId,ushort address, ushort count)
        {
            return true;
        }

        public virtual bool StartReadPara(ushort address, ushort count)
        {
            return true;
        }

        public virtual bool StartReadPara(int slaveId,ushort address, ushort count)
        {
            return true;
        }

        public virtual bool StartWriteReg(ushort address, int value)
        {
            return true;
        }

        public virtual bool StartWriteReg(int slaveId,ushort address,int value)
        {
            return true;
        }

        public virtual bool StartWriteBit(ushort address, bool value)
        {
            return true;
        }

        public virtual bool StartWriteBit(int slaveId,ushort address, bool value)
        {
            return true;
        }

        /// <summary>
        /// Returns null unless overridden, so callers must handle a missing buffer.
        /// </summary>
        public virtual double[,] GetScopeData()
        {
            return null;
        }

        public virtual void ClearScopeData()
        {

        }
        /// <summary>
        /// Writes the first len bytes as two uppercase hex digits plus a space each: {0x01, 0xA3}
        /// with len 2 gives "01 A3 ". len 0 gives an empty string, and a len past the buffer's end
        /// throws IndexOutOfRangeException.
        /// </summary>
        protected string byteToString(byte[] buf , int len)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < len; i++)
            {
                sb.Append(String.Format("{0:X2} ", buf[i]));
            }
            return sb.ToString();
        }
        public class ScopeTask
        {
            public bool enable;
            public int interval;
            public int channelNum;
            public int type;
            public int sampleRate;
            /// <summary>
            /// Always allocated with eight entries, independent of channelNum.
            /// </summary>
            public int[] channelDef = new int[8];
        }

        public class ParaObj
        {
            /// <summary>
            /// Defaults to 1 when the creator does not set a slave.
            /// </summary>
            public int slaveId = 1;
            public int funcode;
            public int len;
            public int value;
            public int[] values;
            public bool result;
        }

        public class ParaHandleTask
        {
            public bool start;
            public bool isWritePara;
            public int paraType;
            /// <summary>
            /// Null until assigned; nothing here creates the list.
            /// </summary>
            public List<ParaObj> paraList;
            
            public int progress;
            public bool result;
        }

        public class ParaModel
        {
            public string funCode;
            public int address;
            public int min;
            public int def;
            public int max;
            public int dot;
            public int rank;
            public int cIndex;
            public string unit;
            public string name;
            public string nameEn;
        }

        public class FaultModel
        {
            public int code;
            public string name;
            public string nameEn;
        }

        public class ParaEnumModel
        {
            public int cIndex;
            public int value;
            public string name;
            public string nameEn;
        }

        public class ParaCfgHandleTask
        {
            public bool start;
            /// <summary>
            /// All three lists start null, and nothing in this class fills them.
            /// </summary>
            public List<FaultModel> FaultCfg;
            public List < ParaModel > ParaCfg;
            public List<ParaEnumModel> ParaEnumCfg;
            public int progress;
            public bool result;
        }
    }
}
