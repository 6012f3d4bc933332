/*
 * Runs a serial Modbus RTU link to one node. Callers enqueue request frames, and a single
 * background thread started by Connect sends them one at a time and raises the base class's events
 * with the decoded replies. That thread serves work in this order: the command queue, a pending
 * parameter read/write task, a parameter-configuration download, oscilloscope polling, then the
 * state queue. When it is idle for the configured period it sends a heartbeat instead. Every
 * exchange goes through SendRecv, which discards stale input, writes the frame and reads a reply
 * whose length it works out from the request. Four failed exchanges in a row end the thread, close
 * the port and report the loss; Close stops the thread the same way but without the error flag.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;
using static StepDriver.Comm.ModbusBase;

namespace StepDriver
{
    /// <summary>
    /// Modbus RTU采用CRC冗余循环校验码
    /// </summary>
    public class ModbusRtu : Comm.ModbusBase
    {
        /// <summary>
        /// Replaced by a new instance on every TryConnect or Connect call, so port name, baud and
        /// timeouts always come from those calls rather than from this initial object.
        /// </summary>
        private SerialPort serialPort = new SerialPort();
        // Callers queue requests while the comm thread takes them: each Enqueue, Peek, Dequeue and
        // Clear holds the queue's lock.
        private Queue<byte[]> cmdQueue = new Queue<byte[]>();
        /// <summary>
        /// Holds polling reads from StartReadState; those methods refuse new entries once more than
        /// 10 are waiting, and the comm thread serves this queue only when nothing of higher
        /// priority is pending, or once per 300 ms while the scope runs.
        /// </summary>
        private Queue<byte[]> stateQueue = new Queue<byte[]>();
        /// <summary>
        /// Decoded scope frames produced by HandlerScope on the comm thread and removed by
        /// GetScopeData; each frame is indexed [channel, sample].
        /// </summary>
        private Queue<double[,]> scopeQueue = new Queue<double[,]>();
        /// <summary>
        /// Created by Connect to run the parameterless SendRecv loop; it is a background thread, so
        /// it does not keep the process alive on its own.
        /// </summary>
        private Thread commThread;
        /// <summary>
        /// Loop flag of the comm thread: Connect sets it before starting the thread, Close clears
        /// it to ask the loop to finish, and the thread clears it again itself on exit.
        /// </summary>
        private bool isAlive;
        /// <summary>
        /// Address byte written first by the register packers; the slaveId overloads overwrite it
        /// per frame through PackSlave.
        /// </summary>
        private int nodeID = 1;
        /// <summary>
        /// Milliseconds the idle comm thread waits for new queued work before it sends a heartbeat.
        /// </summary>
        private int commPeriod;

        /// <summary>
        /// Counts heartbeat or view replies whose function code is not 0x04, used only in the log
        /// text; the comm thread decides disconnection with its own local counter.
        /// </summary>
        private int errCnt = 0;

        /// <summary>
        /// 尝试连接
        /// </summary>
        /// <param name="portName">串口名</param>
        /// <param name="baud"></param>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public bool TryConnect(string portName, int baud, int nodeID)
        {
            // Probes whether a node answers without starting the comm thread: it opens the port
            // with 100 ms timeouts, drains input, sends one heartbeat and then closes the port
            // whatever the outcome, so only the return value carries the result.
            var bConn = false;
            var opened = false;
            // Any failure to create or open the port, such as a bad name, a port in use or an
            // invalid baud, is swallowed and leaves opened false, so the method returns false.
            try
            {
                this.nodeID = nodeID;
                serialPort = new SerialPort(portName, baud);
                serialPort.ReadTimeout = 100;
                serialPort.WriteTimeout = 100;
                serialPort.Open();
                opened = true;
            }
            catch
            {
            }
            //
            if (opened)
            {
                // Drain loop: each round discards pending input and waits 200 ms, repeating while
                // bytes keep arriving; after the 11th wait (about 2.2 s) it gives up with cleared
                // false, so a line that never goes quiet is not probed.
                int maxDelay = 0;
                bool cleared = true;
                do
                {
                    serialPort.DiscardInBuffer();
                    Thread.Sleep(200);
                    maxDelay++;
                    if (maxDelay > 10)
                    {
                        cleared = false;
                        break;
                    }
                } while (serialPort.BytesToRead > 0);
                //
                if (cleared)
                {
                    // The heartbeat succeeds only if the node replies with function code 0x04
                    // before the 100 ms read timeout.
                    bConn = SendHeartbeat();
                }
            }

            // Close runs on every path, including when the port never opened; any exception it
            // raises is ignored.
            try
            {
                serialPort.Close();
            }
            catch
            {

            }
            return bConn;
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="baud"></param>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public override bool Connect(string portName, int baud, int nodeID)
        {
            // The address is stored before delegating so the heartbeat sent during the connect
            // already carries it; this overload uses 100 ms read/write timeouts and a 300 ms idle
            // period.
            this.nodeID = nodeID;
            return Connect(portName, baud, 100, 300);
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="baud"></param>
        /// <param name="timeout"></param>
        /// <param name="period"></param>
        /// <returns></returns>
        public bool Connect(string portName, int baud, int timeout, int period)
        {
            // Unlike TryConnect, an open failure returns false at once; on success the port stays
            // open and the comm thread owns it from then on, closing it when the thread exits.
            try
            {
                serialPort = new SerialPort(portName, baud);
                serialPort.ReadTimeout = timeout;
                serialPort.WriteTimeout = timeout;
                serialPort.Open();
            }
            catch
            {
                return false;
            }
            //
            int maxDelay = 0;
            // Same drain loop as TryConnect: up to 11 rounds of discard plus a 200 ms wait,
            // failing if the input never goes quiet.
            bool cleared = true;
            do
            {
                serialPort.DiscardInBuffer();
                Thread.Sleep(200);
                maxDelay++;
                if (maxDelay > 10)
                {
                    cleared = false;
                    break;
                }
            } while (serialPort.BytesToRead > 0);
            //
            if (cleared && SendHeartbeat())
            {
                // ConnectState and the event are published before the thread starts, so
                // connect-event handlers already see the link as up and may queue requests right
                // away.
                ConnectState = true;
                OnConnectStateChange(true, false);
                // Requests left over from an earlier session are dropped so the new thread does
                // not send them over the newly opened port.
                lock (cmdQueue) cmdQueue.Clear();
                lock (stateQueue) stateQueue.Clear();
                //
                commPeriod = period;
                // The thread is started last, after commPeriod and isAlive are set, because its
                // loop reads both from its first iteration.
                commThread = new Thread(SendRecv);
                commThread.IsBackground = true;
                isAlive = true;
                commThread.Start();

                return true;
            }

            // Reached when the input never went quiet or the heartbeat failed; the opened port is
            // closed so a later Connect can reopen it.
            try
            {
                serialPort.Close();
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void Close()
        {
            try
            {
                // Clearing isAlive ends the loop after its current step, and Join waits for that.
                // When Close returns, the port is closed and OnConnectStateChange(false, false)
                // has been raised. If the comm thread is not running, this does nothing.
                if (commThread != null && commThread.IsAlive)
                {
                    isAlive = false;
                    commThread.Join();
                }
            }
            catch { }
        }

        /// <summary>
        /// 通讯线程
        /// </summary>
        private void SendRecv()
        {
            // commErr records whether the loop ended from repeated failures rather than from
            // Close; errCnt is the number of consecutive failed exchanges and is reset by any
            // success.
            bool commErr = false;
            int errCnt = 0;
            // Start of the current 300 ms window in scope mode; at most one state request is
            // served per window.
            DateTime lastUpdateTime = DateTime.Now;
            //
            while (isAlive)
            {
                // Branches are tried in priority order with one unit of work per iteration: queued
                // commands, parameter task, parameter-configuration task, scope polling, state
                // reads, then the idle wait with heartbeat.
                if (cmdQueue.Count > 0)
                {
                    //
                    int err = HandlerCmd(cmdQueue);
                    // HandlerCmd only peeks, so after a transport failure (-1) the same command
                    // stays at the head and is retried on the next iteration; any other result,
                    // including a mismatched reply (-2), removes it.
                    if (err == -1)
                    {
                        errCnt++;
                    }
                    else
                    {
                        errCnt = 0;
                        lock (cmdQueue) cmdQueue.Dequeue();
                    }
                    //
                }
                else if (paraHandleTask.start)
                {
                    // Runs the whole parameter read or write list in one call; queued commands
                    // wait until it has finished.
                    HandlerPara();
                }
                else if (paraCfgHandleTask.start)
                {
                    // Downloads the whole configuration table in one call; the handler clears its
                    // start flag when done, whether it succeeded or not.
                    HandlerParaCfg();
                }
                else if (scopeTask.enable)
                {
                    // While the scope runs, state reads are limited to one per 300 ms so scope
                    // frames keep most of the bus time; in between, every iteration reads one
                    // scope frame.
                    if ((DateTime.Now - lastUpdateTime) > TimeSpan.FromMilliseconds(300))
                    {
                        //
                        lastUpdateTime = DateTime.Now;
                        //
                        if (stateQueue.Count > 0)
                        {
                            // In this branch a mismatched reply (-2) neither removes the request
                            // nor counts as an error, so the same request is sent again in the
                            // next window.
                            int err = HandlerCmd(stateQueue);
                            if (err == 0)
                            {
                                errCnt = 0;
                                lock (stateQueue) stateQueue.Dequeue();
                            }
                            else if (err == -1)
                            {
                                errCnt++;
                            }
                        }
                    }
                    else
                    {
                        // scopeTask.type 1 selects the 14-byte stack scope request and any other
                        // value selects the 18-byte scope request; a failed exchange counts toward
                        // the disconnect limit.
                        if (scopeTask.type == 1 ? HandlerStackScope() : HandlerScope())
                        {
                            errCnt = 0;
                        }
                        else
                        {
                            errCnt++;
                        }
                    }
                }
                else if (stateQueue.Count > 0)
                {
                    // Outside scope mode, state reads run back to back whenever nothing of higher
                    // priority is waiting; -2 again leaves the request queued without counting it.
                    int err = HandlerCmd(stateQueue);
                    if (err == 0)
                    {
                        errCnt = 0;
                        lock (stateQueue) stateQueue.Dequeue();
                    }
                    else if (err == -1)
                    {
                        errCnt++;
                    }
                }
                else
                {
                    // Idle wait: it polls every 1 ms so newly queued work is picked up almost at
                    // once, and it sends one heartbeat after commPeriod ms with nothing queued
                    // (300 ms through the short Connect overload).
                    DateTime startTime = DateTime.Now;
                    //
                    while (cmdQueue.Count == 0 && stateQueue.Count == 0)
                    {
                        Thread.Sleep(1);
                        if ((DateTime.Now - startTime) >= TimeSpan.FromMilliseconds(commPeriod))
                        {
                            if (SendHeartbeat())
                            {
                                errCnt = 0;
                            }
                            else
                            {
                                errCnt++;
                            }
                            break;
                        }
                    }
                }
                // Short pause each iteration so the loop always yields the CPU between exchanges.
                Thread.Sleep(1);
                // A fourth failure in a row, with errCnt reaching 4, ends the session; a
                // successful command, state read, scope read or heartbeat resets the count.
                if (errCnt > 3)
                {
                    commErr = true;
                    break;
                }
            }
            // Teardown shared by Close and the error exit: the port is closed here on the comm
            // thread, then ConnectState and the event report whether the exit came from errors.
            try
            {
                serialPort.Close();
            }
            catch
            {

            }
            isAlive = false;
            ConnectState = false;
            OnConnectStateChange(false, commErr);
        }

        /// <summary>
        /// 打印包数据
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        private string PrintBytes(byte[] arr)
        {
            // Formats each byte as two uppercase hex digits followed by a space; for example,
            // bytes 01 and 04 give "01 04 " with a trailing space.
            StringBuilder sb = new StringBuilder();
            foreach (var data in arr)
            {
                sb.Append(string.Format("{0:X2} ", data));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 处理命令队列
        /// </summary>
        /// <param name="queue"></param>
        /// <returns></returns>
        private int HandlerCmd(Queue<byte[]> queue)
        {
            // Returns 0 when the reply's function code matches the request, -2 when it differs (a
            // Modbus exception reply, for example, sets the high bit of the function code), and -1
            // when the exchange failed; the caller decides whether to dequeue.
            byte[] cmd;
            // Peeking under the lock leaves the frame queued, so it can be retried if the exchange
            // fails.
            lock (queue) cmd = queue.Peek();
            // A read of n registers expects 2n + 5 bytes, so this buffer fits replies for n up to
            // 125 (255 bytes).
            byte[] recvBuf = new byte[256];

            if (SendRecv(cmd, recvBuf))
            {
                if (recvBuf[1] == cmd[1])
                {
                    if (recvBuf[1] == 0x03 || recvBuf[1] == 0x04)
                    {
                        // A 0x03/0x04 reply carries no start address, so address and count are
                        // taken from request bytes 2-3 and 4-5, both big-endian.
                        int address = (cmd[2] << 8) | cmd[3];
                        int count = (cmd[4] << 8) | cmd[5];
                        //
                        ushort[] regs = new ushort[count];
                        for (int i = 0; i < count; i++)
                        {
                            // Register values start at reply offset 3, after the address, function
                            // and byte-count bytes; each is big-endian, so bytes 01 F4 give 500.
                            regs[i] = (ushort)((recvBuf[3 + i * 2] << 8) | recvBuf[4 + i * 2]);
                        }
                        // Reported with the replying node's address and function code so listeners
                        // can tell input-register reads from holding-register reads.
                        OnReadReg(recvBuf[0], recvBuf[1], address, regs);
                    }
                    else if (recvBuf[1] == 0x05 || recvBuf[1] == 0x06)
                    {
                        // Address and value come from request bytes 2-5; for a 0x05 coil write the
                        // value is therefore 0xFF00 or 0.
                        int address = (cmd[2] << 8) | cmd[3];
                        int val = (cmd[4] << 8) | cmd[5];
                        OnWriteReg(recvBuf[0], address, val);
                        //
                        if (address == 0x2779)
                        {
                            // After a write to 0x2779, the comm thread holds for 200 ms, so no
                            // further exchange of any kind starts sooner.
                            Thread.Sleep(200);
                        }
                    }
                }
                else
                {
                    return -2;
                }
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// 读/写参数
        /// </summary>
        private void HandlerPara()
        {
            // Cleared first so a run that stops early reports failure; OnProgressComplete at the
            // end receives the task in every case.
            paraHandleTask.result = false;
            //
            if (paraHandleTask.isWritePara)
            {
                int cnt = 0;
                // Writes stop at the first failure and leave the later entries' result flags
                // untouched; the progress count includes only successful writes.
                foreach (ParaObj para in paraHandleTask.paraList)
                {
                    if (WritePara(para.funcode, para.value))
                    {
                        para.result = true;
                        cnt++;
                        //
                        string progMsg = string.Format("P{0:D2}.{1:D2}", para.funcode / 100, para.funcode % 100);
                        OnProgressChange(progMsg, cnt);
                    }
                    else
                    {
                        para.result = false;
                        //
                        string progMsg = string.Format("P{0:D2}.{1:D2}", para.funcode / 100, para.funcode % 100);
                        // The failing entry is still reported, together with the count of
                        // successes so far, before the loop stops.
                        OnProgressChange(progMsg, cnt);
                        break;
                    }
                }
                //
                if (cnt == paraHandleTask.paraList.Count)
                {
                    if (WritePara(0x2779, 0x55))
                    {
                        paraHandleTask.result = true;
                    }
                }
            }
            else
            {
                int cnt = 0;
                // Reads go through ReadPara, which sends a function 0x04 read of para.len
                // registers starting at funcode.
                foreach (ParaObj para in paraHandleTask.paraList)
                {
                    int[] values;
                    //
                    if (ReadPara(para.funcode, para.len, out values))
                    {
                        para.values = values;
                        para.result = true;
                        cnt++;
                        //
                        string progMsg = string.Format("P{0:D2}", para.funcode / 100);
                        OnProgressChange(progMsg, cnt);
                    }
                    else
                    {
                        // A failed read stops the list without a progress event; entries after it
                        // keep their previous values and result flags.
                        para.result = false;
                        break;
                    }
                }
                //
                if (cnt == paraHandleTask.paraList.Count)
                {
                    paraHandleTask.result = true;
                }
            }
            //
            paraHandleTask.start = false;
            // start is cleared before the completion event, so a handler that sets up a new task
            // from that event is not undone afterwards.
            OnProgressComplete(paraHandleTask);
        }

        /// <summary>
        /// 读参数配置
        /// </summary>
        private void HandlerParaCfg()
        {
            // Downloads three tables in order: fault names, parameter descriptions, then enum
            // texts for each enum group, paging through each. Any failure returns early with
            // result false, and the finally block still clears start and raises
            // OnProgressComplete.
            paraCfgHandleTask.result = false;
            try
            {
                // New lists replace any earlier download, so an aborted run leaves only what this
                // run managed to read.
                paraCfgHandleTask.FaultCfg = new List<FaultModel>();
                paraCfgHandleTask.ParaCfg = new List<ParaModel>();
                paraCfgHandleTask.ParaEnumCfg = new List<ParaEnumModel>();
                // Paging state: j is the next item, len is the page size requested, and totalLen
                // starts at 100 only to enter the loop; every reply overwrites it with the count
                // the device reports.
                int j = 0;
                int len = 5;
                int totalLen = 100;
                while (j < totalLen)
                {
                    List<Comm.ModbusBase.FaultModel> FaultCfg = ReadFaultCfg(j, len, ref totalLen);
                    if (FaultCfg != null)
                    {
                        paraCfgHandleTask.FaultCfg.AddRange(FaultCfg);
                        j += FaultCfg.Count;
                        // An empty page before the reported total would never advance j, so the
                        // download aborts instead of looping forever.
                        if (FaultCfg.Count == 0 && j < totalLen)
                        {
                            return;
                        }
                        string progMsg = string.Format(ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.ReadFaultListFormat"), j);
                        // Percent done: j 15 of totalLen 60 gives 25, and a reported total of 0
                        // shows 100 instead of dividing by zero.
                        OnProgressChange(progMsg, totalLen > 0 ? j * 100 / totalLen : 100);
                    }
                    else
                    {
                        return;
                    }
                }
                //
                j = 0;
                len = 5;
                totalLen = 100;
                // The extended request is tried first. Its first failure switches to the older
                // request for the same j and all later pages, and a failure of the older request
                // ends the download.
                bool supportEx = true;
                while (j < totalLen)
                {
                    List<Comm.ModbusBase.ParaModel> paraCfg;
                    if (supportEx)
                    {
                        paraCfg = ReadParaCfgEx(j, len, ref totalLen);
                    }
                    else
                    {
                        paraCfg = ReadParaCfg(j, len, ref totalLen);
                    }
                    //
                    if (paraCfg != null)
                    {
                        paraCfgHandleTask.ParaCfg.AddRange(paraCfg);
                        j += paraCfg.Count;
                        // Same stall guard as in the fault phase: an empty page short of the total
                        // aborts.
                        if (paraCfg.Count == 0 && j < totalLen)
                        {
                            return;
                        }
                        string progMsg = string.Format(ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.ReadParamListFormat"), j);
                        OnProgressChange(progMsg, totalLen > 0 ? j * 100 / totalLen : 100);
                    }
                    else
                    {
                        if (supportEx)
                        {
                            supportEx = false;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                //
                int cIndex = 0;
                // The highest cIndex among the downloaded parameters sets how many enum groups to
                // fetch; if no parameter has a value above 0, the enum phase is skipped.
                foreach (Comm.ModbusBase.ParaModel para in paraCfgHandleTask.ParaCfg)
                {
                    if (para.cIndex > cIndex)
                    {
                        cIndex = para.cIndex;
                    }
                }
                //
                for (int i = 1; i <= cIndex; i++)
                {
                    j = 0;
                    // Enum pages ask for 15 entries, whose reply fits the 512-byte buffer (8 +
                    // 15*16 = 248 bytes).
                    len = 15;
                    totalLen = 100;

                    while (j < totalLen)
                    {
                        List<Comm.ModbusBase.ParaEnumModel> ParaEnumcfg = ReadParaEnumCfg(j, len, i, ref totalLen);
                        if (ParaEnumcfg != null)
                        {
                            paraCfgHandleTask.ParaEnumCfg.AddRange(ParaEnumcfg);
                            j += ParaEnumcfg.Count;
                            // Same stall guard: an empty page short of the reported total aborts
                            // the download.
                            if (ParaEnumcfg.Count == 0 && j < totalLen)
                            {
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    string progMsg = string.Format(ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.ReadParamEnumFormat"), i);
                    // Progress here is per group; group 2 of 4 gives 50.
                    OnProgressChange(progMsg, i * 100 / cIndex);
                }

                // Reached only when all three phases have finished.
                paraCfgHandleTask.result = true;
            }
            finally
            {
                // Runs on early returns and exceptions alike, so the comm thread never sees start
                // left set and the listener always gets a completion.
                paraCfgHandleTask.start = false;

                OnProgressComplete(paraCfgHandleTask);
            }
        }

        /// <summary>
        /// 发送心跳
        /// </summary>
        private bool SendHeartbeat()
        {
            // Reads one input register at 0x2B80; only a reply with function code 0x04 counts as
            // alive, and a transport failure or any other function code returns false.
            const int cHeartbeatAddr1 = 0x2B80;
            byte[] cmd = PackReadInputReg(cHeartbeatAddr1, 1);
            byte[] recvBuf = new byte[256];
            if (SendRecv(cmd, recvBuf))
            {
                if (recvBuf[1] == 0x04)
                {
                    int count = (cmd[4] << 8) | cmd[5];
                    //
                    ushort[] regs = new ushort[count];
                    for (int i = 0; i < count; i++)
                    {
                        regs[i] = (ushort)((recvBuf[3 + i * 2] << 8) | recvBuf[4 + i * 2]);
                    }
                    //
                    return true;
                }
                else
                {
                    // A reply with another function code increments the field counter shown in the
                    // log line; the comm thread's own count decides disconnection.
                    errCnt++;
                    OnPrintLog(string.Format("HandlerView errCnt:{0}", errCnt));
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 发送显示命令
        /// </summary>
        private bool HandlerView()
        {
            // Reads 106 input registers from 0x2B80 in one request, expecting a reply of 2*106 + 5
            // = 217 bytes, and publishes them through OnReadReg.
            const int cViewAddr = 0x2B80;
            byte[] cmd = PackReadInputReg(cViewAddr, 106);
            byte[] recvBuf = new byte[256];
            if (SendRecv(cmd, recvBuf))
            {
                if (recvBuf[1] == 0x04)
                {
                    int count = (cmd[4] << 8) | cmd[5];
                    //
                    ushort[] regs = new ushort[count];
                    for (int i = 0; i < count; i++)
                    {
                        regs[i] = (ushort)((recvBuf[3 + i * 2] << 8) | recvBuf[4 + i * 2]);
                    }
                    OnReadReg(recvBuf[0], recvBuf[1], cViewAddr, regs);
                }
                else
                {
                    errCnt++;
                    OnPrintLog(string.Format("HandlerView errCnt:{0}", errCnt));
                }
                // Returns true whenever the exchange completed, even without function 0x04, so
                // only transport failures count as errors for the caller.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 发送示波器数据
        /// </summary>
        private bool HandlerScope()
        {
            // Decodes one scope reply: bytes 2-3 give msgLen, a header of msgLen 16-bit words
            // follows, then channel count, interval and a 16-bit sample byte count, then the
            // samples.
            byte[] cmd = PackReadScope();
            // 32 KiB bounds the whole reply; the two length checks below return false rather than
            // index past it.
            byte[] recvBuf = new byte[2 * 1024 * 16];
            if (SendRecv(cmd, recvBuf))
            {
                int msgLen = (recvBuf[2] << 8) | recvBuf[3];
                // The sample rate sits at bytes 38-39 and is read only when the header is long
                // enough to contain it.
                if (msgLen >= 18)
                {
                    scopeTask.sampleRate = (recvBuf[38] << 8) | recvBuf[39];
                }
                //
                if (msgLen * 2 + 8 > recvBuf.Length)
                {
                    return false;
                }
                // With msgLen 18 this reads the channel count at byte 40, the interval at 41 and
                // the sample byte count at 42-43, the same offsets SendRecv used to size the read,
                // so samples start at byte 44.
                int channelNum = recvBuf[msgLen * 2 + 4];
                int interval = recvBuf[msgLen * 2 + 5];
                // After these fields are read, a frame whose interval differs from the current
                // scopeTask.interval is dropped but still returns true. Frames taken with older
                // settings therefore never reach scopeQueue and do not count as errors.
                int dataLen = (recvBuf[msgLen * 2 + 6] << 8) | recvBuf[msgLen * 2 + 7];
                //
                if (interval != scopeTask.interval) return true;
                //
                if (msgLen * 2 + 8 + dataLen > recvBuf.Length)
                {
                    return false;
                }
                if (channelNum > 0)
                {
                    // Samples are interleaved by channel. For example, 2 channels and dataLen 800
                    // give 200 columns, and with msgLen 18 channel i of column j sits at byte 44 +
                    // j*4 + i*2.
                    int colNum = dataLen / 2 / channelNum;
                    double[,] data = new double[channelNum, colNum];
                    for (int j = 0; j < colNum; j++)
                    {
                        int base_index = 4 + msgLen * 2 + 4 + j * channelNum * 2;
                        for (int i = 0; i < channelNum; i++)
                        {
                            // Each sample is a big-endian signed 16-bit value divided by 2048;
                            // 0x0800 gives 1.0 and 0xF800 gives -1.0.
                            data[i, j] = (short)((recvBuf[base_index + i * 2] << 8) | recvBuf[base_index + i * 2 + 1]) / 2048.0;
                        }
                    }
                    // Frames accumulate until GetScopeData removes them or ClearScopeData empties
                    // the queue.
                    lock (scopeQueue) scopeQueue.Enqueue(data);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取示波器数据
        /// </summary>
        /// <returns></returns>
        public override double[,] GetScopeData()
        {
            // Returns the oldest frame, or null when none is waiting, so callers poll this
            // repeatedly.
            if (scopeQueue.Count > 0)
            {
                lock (scopeQueue) return scopeQueue.Dequeue();
            }
            return null;
        }

        /// <summary>
        /// 清除示波器数据
        /// </summary>
        public override void ClearScopeData()
        {
            // Drops every frame not yet delivered.
            lock (scopeQueue) scopeQueue.Clear();
        }

        /// <summary>
        /// 发送堆栈示波器数据
        /// </summary>
        private bool HandlerStackScope()
        {
            // Stack scope replies carry the sample byte count at bytes 4-5 and the samples from
            // byte 6; the channel count comes from scopeTask, not from the reply.
            byte[] cmd = PackReadStackScope();
            // 4 KiB bounds the reply; a byte count that would run past it returns false.
            byte[] recvBuf = new byte[4 * 1024];
            if (SendRecv(cmd, recvBuf))
            {
                int dataLen = (recvBuf[4] << 8) | recvBuf[5];
                if (6 + dataLen > recvBuf.Length)
                {
                    return false;
                }
                if (scopeTask.channelNum > 0)
                {
                    // Columns per channel: 3 channels and dataLen 60 give 10 columns, and any
                    // leftover bytes that do not fill a whole column are ignored.
                    int colNum = dataLen / 2 / scopeTask.channelNum;
                    short[,] data = new short[scopeTask.channelNum, colNum];
                    for (int j = 0; j < colNum; j++)
                    {
                        // Unlike HandlerScope, samples here are little-endian shorts (bytes 00 08
                        // give 2048). They go unscaled straight to OnReadStackScope rather than
                        // through scopeQueue.
                        int base_index = 6 + j * scopeTask.channelNum * 2;
                        for (int i = 0; i < scopeTask.channelNum; i++)
                            data[i, j] = (short)(recvBuf[base_index + i * 2] | (recvBuf[base_index + i * 2 + 1] << 8));
                    }
                    OnReadStackScope(scopeTask.channelNum, colNum, data);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 数据收发
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="recvBuf"></param>
        /// <returns></returns>
        private bool SendRecv(byte[] cmd, byte[] recvBuf)
        {
            // Returns true once the expected reply bytes have arrived; a write or read timeout
            // (100 ms with the default Connect) or any other port error is logged and returns
            // false.
            try
            {
                // Discarding first drops late bytes from an earlier exchange, so they are not
                // taken as the start of this reply.
                serialPort.DiscardInBuffer();
                serialPort.Write(cmd, 0, cmd.Length);
                log.Debug(" send: " + byteToString(cmd, cmd.Length));

                //
                int expectRecvLen = 8;
                int recvLen = 0;
                // Reply length is derived from the request. A read of n registers expects address,
                // function, byte count, 2n data bytes and CRC, so n = 106 gives 217 bytes. Other
                // codes expect an 8-byte echo, and 0x42/0x43 replies have a variable length
                // handled below.
                if (cmd[1] == 0x03 || cmd[1] == 0x04)
                {
                    int regCount = (cmd[4] << 8) + cmd[5];
                    expectRecvLen = (regCount << 1) + 5;
                }
                else if (cmd[1] == 0x42 || cmd[1] == 0x43)
                {
                    expectRecvLen = 0;
                }
                else
                {
                    expectRecvLen = 8;
                }
                //
                if (expectRecvLen > 0)
                {
                    // Read returns whatever has already arrived, so it loops until the full count
                    // is in; Read throws TimeoutException when no byte comes within ReadTimeout,
                    // which ends the exchange through the catch.
                    while (recvLen < expectRecvLen)
                    {
                        recvLen += serialPort.Read(recvBuf, recvLen, expectRecvLen - recvLen);
                    }
                }
                else
                {
                    if (cmd[1] == 0x42)
                    {
                        // For scope replies the first 44 bytes are read first because bytes 42-43
                        // hold the length of the sample data that follows; a stack scope reply (to
                        // the 14-byte request) holds it in bytes 4-5.
                        int lenAt = cmd.Length == 14 ? 4 : 42;
                        expectRecvLen = lenAt + 2;
                        while (recvLen < expectRecvLen)
                        {
                            recvLen += serialPort.Read(recvBuf, recvLen, expectRecvLen - recvLen);
                        }
                        int dataLen = (recvBuf[lenAt] << 8) | recvBuf[lenAt + 1];
                        log.Info(string.Format("recv data len: {0}", dataLen));
                        // Total scope reply length is the header plus the announced data, e.g.
                        // 44 + 1024 = 1068 bytes.
                        expectRecvLen = lenAt + 2 + dataLen;
                        while (recvLen < expectRecvLen)
                        {
                            recvLen += serialPort.Read(recvBuf, recvLen, expectRecvLen - recvLen);
                        }
                    }
                    else
                    {
                        // 0x43 replies have no length known in advance, so after a fixed 50 ms
                        // wait the method takes only the bytes that have arrived by then.
                        Thread.Sleep(50);
                        recvLen = serialPort.Read(recvBuf, 0, serialPort.BytesToRead);
                    }
                    // For 18-byte scope requests, a reply whose size differs from its announced 44
                    // + dataLen is only logged and still counts as success.
                    if (recvBuf[1] == 0x42 && cmd.Length != 14)
                    {
                        int dataLen = (recvBuf[42] << 8) | recvBuf[43];
                        if (recvLen != (dataLen + 44))
                        {
                            log.WarnFormat("recv err, expectLen={0},recvLen={1}", dataLen + 44, recvLen);
                        }
                    }
                }

                log.Debug(" recv: " + byteToString(recvBuf, recvLen));

                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// 组包,读输入寄存器
        /// </summary>
        /// <param name="address"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public byte[] PackReadInputReg(int address, int count)
        {
            // Builds an 8-byte Modbus RTU frame: address, function 0x04, big-endian start and
            // count, then the CRC.
            byte[] cmd = new byte[8];
            cmd[0] = (byte)nodeID;
            cmd[1] = 0x04;
            //地址
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)(address & 0xFF);
            //数量
            cmd[4] = (byte)(count >> 8);
            cmd[5] = (byte)(count & 0xFF);
            //
            ushort crc = CRC16(cmd, 6);
            // The CRC covers bytes 0-5 and is stored low byte first, as RTU framing requires.
            cmd[6] = (byte)(crc & 0xFF);
            cmd[7] = (byte)(crc >> 8);
            return cmd;
        }

        /// <summary>
        /// 组包,读保持寄存器
        /// </summary>
        /// <param name="address"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public byte[] PackReadHoldReg(int address, int count)
        {
            // Same layout as PackReadInputReg but with function 0x03 (read holding registers).
            byte[] cmd = new byte[8];
            cmd[0] = (byte)nodeID;
            cmd[1] = 0x03;
            //地址
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)(address & 0xFF);
            //数量
            cmd[4] = (byte)(count >> 8);
            cmd[5] = (byte)(count & 0xFF);
            //
            ushort crc = CRC16(cmd, 6);
            cmd[6] = (byte)(crc & 0xFF);
            cmd[7] = (byte)(crc >> 8);
            return cmd;
        }

        /// <summary>
        /// 组包,写保持寄存器
        /// </summary>
        /// <param name="address"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public byte[] PackWriteHoldReg(int address, int val)
        {
            // Function 0x06 writes one register, and only the low 16 bits of val are sent; 70000
            // (0x11170) goes out as bytes 11 70.
            byte[] cmd = new byte[8];
            cmd[0] = (byte)nodeID;
            cmd[1] = 0x06;
            //地址
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)(address & 0xFF);
            //值
            cmd[4] = (byte)(val >> 8);
            cmd[5] = (byte)(val & 0xFF);
            //
            ushort crc = CRC16(cmd, 6);
            cmd[6] = (byte)(crc & 0xFF);
            cmd[7] = (byte)(crc >> 8);
            return cmd;
        }

        /// <summary>
        /// 组包,写位
        /// </summary>
        /// <param name="address"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public byte[] PackWriteBit(int address, bool val)
        {
            // Function 0x05 encodes on as FF 00 and off as 00 00, the two coil values Modbus
            // defines.
            byte[] cmd = new byte[8];
            cmd[0] = (byte)nodeID;
            cmd[1] = 0x05;
            //地址
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)(address & 0xFF);
            if (val)
            {
                cmd[4] = 0xFF;
            }
            else
            {
                cmd[4] = 0x00;
            }
            cmd[5] = 0x00;
            //
            ushort crc = CRC16(cmd, 6);
            cmd[6] = (byte)(crc & 0xFF);
            cmd[7] = (byte)(crc >> 8);
            return cmd;
        }

        /// <summary>
        /// 组包,读故障配置
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <returns></returns>
        private byte[] PackReadFaultCfg(int lang, int startItem, int itemLen)
        {
            // Builds a 9-byte 0x43 request: address byte 0x01, sub-code 3 in byte 2 (echoed in
            // replies and checked by ReadFaultCfg), lang, a 16-bit start item and an 8-bit item
            // count, with the CRC over the first 7 bytes.
            byte[] cmd = new byte[9];
            cmd[0] = 0x01;
            cmd[1] = 0x43;
            cmd[2] = 0x03;
            cmd[3] = (byte)lang;
            //地址
            cmd[4] = (byte)(startItem >> 8);
            cmd[5] = (byte)(startItem & 0xFF);
            //数量
            cmd[6] = (byte)itemLen;
            ushort crc = CRC16(cmd, 7);
            cmd[7] = (byte)(crc & 0xFF);
            cmd[8] = (byte)(crc >> 8);
            return cmd;
        }

        /// <summary>
        /// 组包,读参数配置
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <returns></returns>
        private byte[] PackReadParaCfg(int lang, int startItem, int itemLen)
        {
            // Same frame as the fault request but with sub-code 5, which ReadParaCfg checks in the
            // reply.
            byte[] cmd = new byte[9];
            cmd[0] = 0x01;
            cmd[1] = 0x43;
            cmd[2] = 0x05;
            cmd[3] = (byte)lang;
            //地址
            cmd[4] = (byte)(startItem >> 8);
            cmd[5] = (byte)(startItem & 0xFF);
            //数量
            cmd[6] = (byte)itemLen;
            ushort crc = CRC16(cmd, 7);
            cmd[7] = (byte)(crc & 0xFF);
            cmd[8] = (byte)(crc >> 8);
            return cmd;
        }

        /// <summary>
        /// 组包,读参数配置扩展
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <returns></returns>
        private byte[] PackReadParaCfgEx(int lang, int startItem, int itemLen)
        {
            // Same frame again with sub-code 0x0F, which ReadParaCfgEx checks in the reply.
            byte[] cmd = new byte[9];
            cmd[0] = 0x01;
            cmd[1] = 0x43;
            cmd[2] = 0x0F;
            cmd[3] = (byte)lang;
            //地址
            cmd[4] = (byte)(startItem >> 8);
            cmd[5] = (byte)(startItem & 0xFF);
            //数量
            cmd[6] = (byte)itemLen;
            ushort crc = CRC16(cmd, 7);
            cmd[7] = (byte)(crc & 0xFF);
            cmd[8] = (byte)(crc >> 8);
            return cmd;
        }

        /// <summary>
        /// 组包,读枚举配置
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <param name="cIndex"></param>
        /// <returns></returns>
        private byte[] PackReadParaEnumCfg(int lang, int startItem, int itemLen, int cIndex)
        {
            // One byte longer than the other 0x43 requests because byte 7 carries the enum group,
            // so the CRC covers 8 bytes and sits at bytes 8-9.
            byte[] cmd = new byte[10];
            cmd[0] = 0x01;
            cmd[1] = 0x43;
            cmd[2] = 0x06;
            cmd[3] = (byte)lang;
            //地址
            cmd[4] = (byte)(startItem >> 8);
            cmd[5] = (byte)(startItem & 0xFF);
            //数量
            cmd[6] = (byte)itemLen;
            cmd[7] = (byte)cIndex;
            ushort crc = CRC16(cmd, 8);
            cmd[8] = (byte)(crc & 0xFF);
            cmd[9] = (byte)(crc >> 8);
            return cmd;
        }

        /// <summary>
        /// 读示波器数据
        /// </summary>
        /// <returns></returns>
        public byte[] PackReadScope()
        {
            // 18-byte 0x42 request, which SendRecv tells apart from the stack request by its
            // length. Bytes 2-5 are fixed, then channel count, interval and eight channel
            // selectors, with the CRC at 16-17. channelDef must hold at least 8 entries.
            byte[] cmd = new byte[18];
            cmd[0] = (byte)nodeID;
            cmd[1] = 0x42;
            cmd[2] = 0x00;
            cmd[3] = 0x00;
            cmd[4] = 0x00;
            cmd[5] = 0x12;
            cmd[6] = (byte)scopeTask.channelNum;
            cmd[7] = (byte)scopeTask.interval;
            for (int i = 0; i < 8; i++)
            {
                cmd[8 + i] = (byte)scopeTask.channelDef[i];
            }
            ushort crc = CRC16(cmd, 16);
            cmd[16] = (byte)((crc & 0x00FF) >> 0);
            cmd[17] = (byte)((crc & 0xFF00) >> 8);
            return cmd;
        }

        /// <summary>
        /// 读示波器数据
        /// </summary>
        /// <returns></returns>
        public byte[] PackReadStackScope()
        {
            // 14-byte 0x42 request with channel count, interval and eight channel selectors from
            // byte 2; a length of 14 is what makes SendRecv look for the data length at reply
            // bytes 4-5.
            byte[] cmd = new byte[14];
            cmd[0] = 0x01;
            cmd[1] = 0x42;
            cmd[2] = (byte)scopeTask.channelNum;
            cmd[3] = (byte)scopeTask.interval;
            for (int i = 0; i < 8; i++)
            {
                cmd[4 + i] = (byte)scopeTask.channelDef[i];
            }
            ushort crc = CRC16(cmd, 12);
            cmd[12] = (byte)((crc & 0x00FF) >> 0);
            cmd[13] = (byte)((crc & 0xFF00) >> 8);
            return cmd;
        }

        /// <summary>
        /// CRC16
        /// </summary>
        private ushort CRC16(byte[] InputData, int nlen)
        {
            // Modbus CRC-16: start at 0xFFFF, XOR in each byte, then for each bit shift right and
            // XOR with the reflected polynomial 0xA001 (40961) whenever the bit shifted out was 1.
            ushort crc = 65535;
            ushort flag;
            ushort poly = 40961;
            //
            for (ushort i = 0; i < nlen; i++)
            {
                crc = (ushort)(crc ^ InputData[i]);
                for (ushort j = 0; j < 8; j++)
                {
                    flag = (ushort)(crc & 1);
                    crc = (ushort)(crc >> 1);
                    if (flag == 1)
                        crc = (ushort)(crc ^ poly);
                }
            }
            return crc;
        }

        /// <summary>
        /// 读状态
        /// </summary>
        /// <param name="address"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override bool StartReadState(ushort address, ushort count)
        {
            // Refuses when more than 10 reads are queued, so at most 11 can wait; false tells the
            // caller this poll was skipped, while the other Start methods always accept.
            if (stateQueue.Count > 10)
            {
                return false;
            }
            byte[] cmd = PackReadInputReg(address, count);
            lock (stateQueue) stateQueue.Enqueue(cmd);
            return true;
        }

        /// <summary>
        /// 读寄存器
        /// </summary>
        /// <param name="address"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override bool StartReadReg(ushort address, ushort count)
        {
            // Queued on cmdQueue, so it is served ahead of state reads and scope polling; the
            // registers arrive later through OnReadReg, not through the return value.
            byte[] cmd = PackReadInputReg(address, count);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        /// <summary>
        /// 读参数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override bool StartReadPara(ushort address, ushort count)
        {
            // Uses function 0x03 (holding registers), unlike StartReadReg, which uses 0x04.
            byte[] cmd = PackReadHoldReg(address, count);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        /// <summary>
        /// 写寄存器
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool StartWriteReg(ushort address, int value)
        {
            // The acknowledged write is reported through OnWriteReg once the comm thread has sent
            // it.
            byte[] cmd = PackWriteHoldReg(address, value);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        /// <summary>
        /// 写线圈
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool StartWriteBit(ushort address, bool value)
        {
            byte[] cmd = PackWriteBit(address, value);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        /// <summary>
        /// Same as StartReadState, with the same limit of queued reads, but addressed to slaveId
        /// instead of nodeID.
        /// </summary>
        public override bool StartReadState(int slaveId, ushort address, ushort count)
        {
            if (stateQueue.Count > 10)
            {
                return false;
            }
            lock (stateQueue) stateQueue.Enqueue(PackSlave(slaveId, PackReadInputReg(address, count)));
            return true;
        }

        /// <summary>
        /// Queued on cmdQueue like StartReadPara, but addressed to slaveId.
        /// </summary>
        public override bool StartReadPara(int slaveId, ushort address, ushort count)
        {
            lock (cmdQueue) cmdQueue.Enqueue(PackSlave(slaveId, PackReadHoldReg(address, count)));
            return true;
        }

        public override bool StartWriteReg(int slaveId, ushort address, int value)
        {
            lock (cmdQueue) cmdQueue.Enqueue(PackSlave(slaveId, PackWriteHoldReg(address, value)));
            return true;
        }

        public override bool StartWriteBit(int slaveId, ushort address, bool value)
        {
            lock (cmdQueue) cmdQueue.Enqueue(PackSlave(slaveId, PackWriteBit(address, value)));
            return true;
        }

        /// <summary>
        /// 组包,改从站地址 (the 8-byte frames above, sent to slaveId instead of the connected node)
        /// </summary>
        private byte[] PackSlave(int slaveId, byte[] cmd)
        {
            // Only fits the 8-byte frames from the register packers: it rewrites the address byte
            // and recomputes the CRC over bytes 0-5, changing and returning the same array.
            cmd[0] = (byte)slaveId;
            ushort crc = CRC16(cmd, 6);
            cmd[6] = (byte)(crc & 0xFF);
            cmd[7] = (byte)(crc >> 8);
            return cmd;
        }

        /// <summary>
        /// 读取参数
        /// </summary>
        /// <param name="address"></param>
        /// <param name="count"></param>
        /// <param name="regs"></param>
        /// <returns></returns>
        private bool ReadPara(int address, int count, out int[] regs)
        {
            // Synchronous read used by HandlerPara on the comm thread; regs is null on failure,
            // and on success holds count unsigned 16-bit values, so bytes 12 34 give 4660.
            byte[] cmd = PackReadInputReg(address, count);
            byte[] recvBuf = new byte[256];
            if (SendRecv(cmd, recvBuf))
            {
                if (recvBuf[1] == cmd[1])
                {
                    regs = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        regs[i] = (recvBuf[3 + 2 * i] << 8) | recvBuf[4 + 2 * i];
                    }
                    return true;
                }
                else
                {
                    regs = null;
                    return false;
                }
            }
            else
            {
                regs = null;
                return false;
            }
        }

        /// <summary>
        /// 写保存
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool WritePara(int address, int value)
        {
            // Success is judged by the reply's function code alone.
            byte[] cmd = PackWriteHoldReg(address, value);
            byte[] recvBuf = new byte[256];
            if (SendRecv(cmd, recvBuf))
            {
                if (recvBuf[1] == cmd[1])
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 读故障配置
        /// </summary>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <param name="totalLen"></param>
        /// <returns></returns>
        private List<FaultModel> ReadFaultCfg(int startItem, int itemLen, ref int totalLen)
        {
            // Each page is read twice, with language 0 then 1, and names from the second read are
            // copied into nameEn by position. totalLen ends up as the second reply reported it,
            // and a failure of either read returns null.
            List<FaultModel> list = ReadFaultCfg(0, startItem, itemLen, ref totalLen);
            List<FaultModel> list_en = ReadFaultCfg(1, startItem, itemLen, ref totalLen);
            if (list != null && list_en != null)
            {
                for (int i = 0; i < list.Count && i < list_en.Count; i++)
                {
                    list[i].nameEn = list_en[i].name;
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// 读故障配置
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <param name="totalLen"></param>
        /// <returns></returns>
        private List<FaultModel> ReadFaultCfg(int lang, int startItem, int itemLen, ref int totalLen)
        {
            byte[] cmd = PackReadFaultCfg(lang, startItem, itemLen);
            byte[] recvBuf = new byte[512];

            if (SendRecv(cmd, recvBuf))
            {
                // Byte 2 of a reply echoes the request sub-code; any other value rejects the
                // reply.
                if (recvBuf[2] == cmd[2])
                {
                    // Header: bytes 3-4 hold the total item count and byte 5 the items in this
                    // page, followed by 33-byte records from offset 7.
                    totalLen = (recvBuf[3] << 8) | recvBuf[4];
                    int curLen = recvBuf[5];
                    // Rejects a page that would run past the 512-byte buffer, which means more
                    // than 15 records (7 + 15*33 = 502).
                    if (7 + curLen * 33 > recvBuf.Length)
                    {
                        return null;
                    }
                    //
                    List<Comm.ModbusBase.FaultModel> lst = new List<Comm.ModbusBase.FaultModel>();
                    for (int i = 0; i < curLen; i++)
                    {
                        Comm.ModbusBase.FaultModel fault = new Comm.ModbusBase.FaultModel();
                        // Fault codes are positional item numbers counted from startItem, not
                        // values read from the reply.
                        fault.code = startItem + i;
                        // Names are decoded as GBK and stripped of NUL padding.
                        fault.name = Encoding.GetEncoding("GBK").GetString(recvBuf, 7 + i * 33, 33).Trim().Replace("\0", "");
                        lst.Add(fault);
                    }
                    return lst;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 读参数配置
        /// </summary>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <param name="totalLen"></param>
        /// <returns></returns>
        private List<ParaModel> ReadParaCfg(int startItem, int itemLen, ref int totalLen)
        {
            // Same two-language pairing as the fault wrapper, with totalLen taken from the second
            // reply.
            List<ParaModel> list = ReadParaCfg(0, startItem, itemLen, ref totalLen);
            List<ParaModel> list_en = ReadParaCfg(1, startItem, itemLen, ref totalLen);
            if (list != null && list_en != null)
            {
                for (int i = 0; i < list.Count && i < list_en.Count; i++)
                {
                    list[i].nameEn = list_en[i].name;
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// 读参数配置
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <param name="totalLen"></param>
        /// <returns></returns>
        private List<ParaModel> ReadParaCfg(int lang, int startItem, int itemLen, ref int totalLen)
        {
            byte[] cmd = PackReadParaCfg(lang, startItem, itemLen);
            byte[] recvBuf = new byte[512];

            if (SendRecv(cmd, recvBuf))
            {
                if (recvBuf[2] == cmd[2])
                {
                    // Header: bytes 3-4 hold the total, byte 5 the records in this page and byte 6
                    // the size of each record, with records starting at offset 7.
                    totalLen = (recvBuf[3] << 8) | recvBuf[4];
                    int curLen = recvBuf[5];
                    int readSize = recvBuf[6];
                    // A record must hold at least 28 bytes because the fields read below end at
                    // offset 27 (name is 16 bytes from offset 12); larger records are allowed and
                    // their extra bytes are skipped by stepping i * readSize.
                    if (curLen > 0 && (readSize < 28 || 7 + curLen * readSize > recvBuf.Length))
                    {
                        return null;
                    }
                    //
                    List<ParaModel> lst = new List<ParaModel>();
                    for (int i = 0; i < curLen; i++)
                    {
                        ParaModel para = new ParaModel();
                        byte[] dataBuf = new byte[readSize];
                        //
                        Array.Copy(recvBuf, 7 + i * readSize, dataBuf, 0, readSize);
                        // Record layout: bytes 0-1 address, 2-3 min, 4-5 max, 6 dot, 7 rank flags,
                        // 8 cIndex, 9-11 unit and 12-27 name. The address also gives funCode, so
                        // 1203 gives P12.03.
                        para.address = (dataBuf[0] << 8) | (dataBuf[1]);
                        para.funCode = string.Format("P{0:D2}.{1:D2}", (para.address / 100), (para.address % 100));
                        para.min |= (dataBuf[2] << 8);
                        para.min |= dataBuf[3];
                        para.max |= (dataBuf[4] << 8);
                        para.max |= dataBuf[5];
                        para.dot = dataBuf[6];
                        // A dot value of 6 is stored as 2; every other value is kept as read.
                        if (para.dot == 6)
                        {
                            para.dot = 2;
                        }
                        para.rank = dataBuf[7];
                        // Bit 0x8 of rank marks signed limits, and the 16-bit values are
                        // reinterpreted as short, so a min of 0xFFF6 becomes -10.
                        if ((para.rank & 0x8) != 0)
                        {
                            para.min = (short)para.min;
                            para.def = (short)para.def;
                            para.max = (short)para.max;
                        }
                        // cIndex links the parameter to an enum group; HandlerParaCfg fetches
                        // groups 1 through the highest value seen here.
                        para.cIndex = dataBuf[8];
                        para.unit = Encoding.GetEncoding("GBK").GetString(dataBuf, 9, 3).Trim().Replace("\0", "");
                        para.name = Encoding.GetEncoding("GBK").GetString(dataBuf, 12, 16).Trim().Replace("\0", "");
                        lst.Add(para);
                    }
                    return lst;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 读参数配置扩展
        /// </summary>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <param name="totalLen"></param>
        /// <returns></returns>
        private List<ParaModel> ReadParaCfgEx(int startItem, int itemLen, ref int totalLen)
        {
            List<ParaModel> list = ReadParaCfgEx(0, startItem, itemLen, ref totalLen);
            List<ParaModel> list_en = ReadParaCfgEx(1, startItem, itemLen, ref totalLen);
            if (list != null && list_en != null)
            {
                for (int i = 0; i < list.Count && i < list_en.Count; i++)
                {
                    list[i].nameEn = list_en[i].name;
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// 读参数配置扩展
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <param name="totalLen"></param>
        /// <returns></returns>
        private List<ParaModel> ReadParaCfgEx(int lang, int startItem, int itemLen, ref int totalLen)
        {
            byte[] cmd = PackReadParaCfgEx(lang, startItem, itemLen);
            byte[] recvBuf = new byte[512];

            if (SendRecv(cmd, recvBuf))
            {
                if (recvBuf[2] == cmd[2])
                {
                    totalLen = (recvBuf[3] << 8) | recvBuf[4];
                    int curLen = recvBuf[5];
                    int readSize = recvBuf[6];
                    // The extended record must hold at least 30 bytes because the name field runs
                    // from offset 14 to 29; an empty page (curLen 0) skips this check whatever
                    // readSize says.
                    if (curLen > 0 && (readSize < 30 || 7 + curLen * readSize > recvBuf.Length))
                    {
                        return null;
                    }
                    //
                    List<ParaModel> lst = new List<ParaModel>();
                    for (int i = 0; i < curLen; i++)
                    {
                        ParaModel para = new ParaModel();
                        byte[] dataBuf = new byte[readSize];
                        //
                        Array.Copy(recvBuf, 7 + i * readSize, dataBuf, 0, readSize);
                        // The extended layout inserts def at bytes 4-5, which shifts max to 6-7,
                        // dot to 8, rank to 9, cIndex to 10, unit to 11-13 and name to 14-29.
                        para.address = (dataBuf[0] << 8) | (dataBuf[1]);
                        para.funCode = string.Format("P{0:D2}.{1:D2}", (para.address / 100), (para.address % 100));
                        para.min |= (dataBuf[2] << 8);
                        para.min |= dataBuf[3];
                        para.def |= (dataBuf[4] << 8);
                        para.def |= dataBuf[5];
                        para.max |= (dataBuf[6] << 8);
                        para.max |= dataBuf[7];
                        para.dot = dataBuf[8];
                        if (para.dot == 6)
                        {
                            para.dot = 2;
                        }
                        para.rank = dataBuf[9];
                        if ((para.rank & 0x8) != 0)
                        {
                            para.min = (short)para.min;
                            para.def = (short)para.def;
                            para.max = (short)para.max;
                        }
                        para.cIndex = dataBuf[10];
                        para.unit = Encoding.GetEncoding("GBK").GetString(dataBuf, 11, 3).Trim().Replace("\0", "");
                        para.name = Encoding.GetEncoding("GBK").GetString(dataBuf, 14, 16).Trim().Replace("\0", "");
                        lst.Add(para);
                    }
                    return lst;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 读枚举配置
        /// </summary>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <param name="totalLen"></param>
        /// <returns></returns>
        private List<ParaEnumModel> ReadParaEnumCfg(int startItem, int itemLen, int cIndex, ref int totalLen)
        {
            // Same two-language pairing, done separately for each enum group cIndex.
            List<ParaEnumModel> list = ReadParaEnumCfg(0, startItem, itemLen, cIndex, ref totalLen);
            List<ParaEnumModel> list_en = ReadParaEnumCfg(1, startItem, itemLen, cIndex, ref totalLen);
            if (list != null && list_en != null)
            {
                for (int i = 0; i < list.Count && i < list_en.Count; i++)
                {
                    list[i].nameEn = list_en[i].name;
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// 读枚举配置
        /// </summary>
        /// <param name="lang"></param>
        /// <param name="startItem"></param>
        /// <param name="itemLen"></param>
        /// <param name="totalLen"></param>
        /// <returns></returns>
        private List<ParaEnumModel> ReadParaEnumCfg(int lang, int startItem, int itemLen, int cIndex, ref int totalLen)
        {
            byte[] cmd = PackReadParaEnumCfg(lang, startItem, itemLen, cIndex);
            byte[] recvBuf = new byte[512];

            if (SendRecv(cmd, recvBuf))
            {
                if (recvBuf[2] == cmd[2])
                {
                    // Records are 16 bytes starting at offset 8; the check below allows at most 31
                    // per page (8 + 31*16 = 504).
                    totalLen = (recvBuf[3] << 8) | recvBuf[4];
                    int curLen = recvBuf[5];
                    if (8 + curLen * 16 > recvBuf.Length)
                    {
                        return null;
                    }
                    //
                    List<Comm.ModbusBase.ParaEnumModel> lst = new List<Comm.ModbusBase.ParaEnumModel>();
                    for (int i = 0; i < curLen; i++)
                    {
                        ParaEnumModel pEnumPara = new ParaEnumModel();
                        pEnumPara.cIndex = cIndex;
                        // Enum values are positional (startItem + i) within group cIndex.
                        pEnumPara.value = startItem + i;
                        //去除多余的空字符
                        string s = Encoding.GetEncoding("GBK").GetString(recvBuf, 8 + i * 16, 16).Replace("\0", "").Replace("\t", "").Replace(" ", "");
                        // The name joins value and text, so value 2 with text Stop gives "2:Stop";
                        // the removal above also strips spaces inside the text.
                        pEnumPara.name = string.Format("{0}:{1}", pEnumPara.value, s);
                        lst.Add(pEnumPara);
                    }
                    return lst;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }
}
