/*
 * Talks Modbus TCP to a drive on port 502. Public Start methods pack request PDUs into a command
 * queue or a state queue, and one background thread started by Connect drains those queues in
 * priority order. The same thread runs bulk parameter and description-table tasks, samples scope
 * data, and sends a heartbeat when idle. Every exchange goes through SendRecv one request at a
 * time, wrapping each PDU in a 6-byte header with a rolling transaction id. Results reach
 * listeners through base-class events and the scope queue. Close only stops the loop; the thread
 * closes the socket and reports the disconnect itself.
 */
using StepDriver.Comm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StepDriver
{
    /// <summary>
    /// Once Connect has started the comm thread, socket traffic runs on that thread, while the
    /// public Start methods just enqueue packed requests and GetScopeData takes finished scope
    /// blocks.
    /// </summary>
    public class ModbusClient : ModbusBase
    {
        /// <summary>
        /// Connect replaces this instance with a new client before every connection attempt; the
        /// comm thread closes whichever instance is current when it exits.
        /// </summary>
        TcpClient tcpClient = new TcpClient();

        /// <summary>
        /// Runs TcpSendRecv in the background and uses the socket from Connect until its own exit.
        /// </summary>
        Thread commThread;
        // Callers queue requests while the comm thread takes them: each Enqueue, Peek, Dequeue and
        // Clear holds the queue's lock.
        Queue<byte[]> cmdQueue = new Queue<byte[]>();
        /// <summary>
        /// Low-priority state reads, served only when the command queue is empty and no parameter
        /// task is pending; StartReadState stops adding once it holds more than 10 entries.
        /// </summary>
        Queue<byte[]> stateQueue = new Queue<byte[]>();
        /// <summary>
        /// Decoded scope blocks filled by HandlerScope and drained by GetScopeData; each block is
        /// indexed [channel, sample].
        /// </summary>
        Queue<double[,]> scopeQueue = new Queue<double[,]>();
        /// <summary>
        /// Loop flag for the comm thread: Close clears it to ask the thread to stop, and the thread
        /// clears it itself when it exits after an error.
        /// </summary>
        bool isAlive;

        /// <summary>
        /// Transaction id written into every request header; SendRecv advances it after each
        /// exchange, whatever the outcome, and wraps it modulo 65536, so starting at 65530 the
        /// sixth exchange uses 65535 and the seventh uses 0.
        /// </summary>
        int frameID = UInt16.MaxValue - 5;    //ushort支持65536， 少一个可以避免判断
        /// <summary>
        /// Running count of heartbeat or view replies whose function code was not 4; it is only
        /// written to the log.
        /// </summary>
        int errCnt = 0;
        int commPeriod;

        /// <summary>
        /// Uses a 5000 ms send and receive timeout and a period of 200.
        /// </summary>
        public override bool Connect(string ipAddress)
        {
            return Connect(ipAddress, 5000, 200);
        }

        /// <summary>
        /// Connects, proves the device answers one heartbeat, clears both request queues and starts
        /// the comm thread; any failed step returns false with no thread started. The connect wait
        /// is fixed at 2000 ms, while timeout sets the socket send and receive timeouts used by
        /// every later exchange.
        /// </summary>
        public bool Connect(string ipAddress, int timeout, int period)
        {
            try
            {
                tcpClient = new TcpClient();
                tcpClient.ReceiveTimeout = timeout;
                tcpClient.SendTimeout = timeout;
                // BeginConnect plus a bounded wait gives the connect step a time limit, which a
                // plain synchronous TcpClient.Connect call does not offer.
                IAsyncResult asyncResult = tcpClient.BeginConnect(ipAddress, 502, null, null);
                bool success = asyncResult.AsyncWaitHandle.WaitOne(2000);
                if (!success)
                {
                    tcpClient.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            // The heartbeat runs on the calling thread here because the comm thread does not exist
            // yet; a socket that connects but gets no framed reply is closed and reported as a
            // failure.
            if (!SendHeartbeat())
            {
                tcpClient.Close();
                return false;
            }

            // The connected state is raised before the thread starts, so listeners see the
            // connection before any register event can arrive.
            ConnectState = true;
            OnConnectStateChange(true, false);
            // Drops requests left from an earlier session so the new session does not replay them.
            lock (cmdQueue) cmdQueue.Clear();
            lock (stateQueue) stateQueue.Clear();
            commPeriod = period;
            commThread = new Thread(TcpSendRecv);
            commThread.IsBackground = true;
            // isAlive must be true before Start, otherwise the new thread could test it while
            // still false and leave the loop at once.
            isAlive = true;
            commThread.Start();
            return true;
        }

        /// <summary>
        /// Asks the comm thread to stop and waits for it; the thread closes the socket and raises
        /// the disconnected state on its way out. If the thread already ended after an error,
        /// nothing more is done because that exit already closed the socket. Join can last as long
        /// as the exchange in progress, up to the receive timeout, or an idle wait of up to 300 ms
        /// plus a heartbeat.
        /// </summary>
        public override void Close()
        {
            try
            {
                if (commThread != null && commThread.IsAlive)
                {
                    isAlive = false;
                    commThread.Join();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Each pass serves one kind of work in strict priority: a queued command, then a pending
        /// parameter task, then a description-table task, then scope sampling, then a queued state
        /// read. With nothing to do it idles and sends a heartbeat every 300 ms. A queued request
        /// or scope read that returns -1 or fails, or a failed heartbeat, ends the loop. The shared
        /// tail then closes the socket and reports the disconnect with isError set.
        /// </summary>
        private void TcpSendRecv()
        {
            bool isError = false;
            int cnt = 0;
            while (isAlive)
            {
                if (cmdQueue.Count > 0)
                {
                    // HandlerCmd only peeks, so on -1 the request is still at the head of the
                    // queue when the loop ends; 0 or -2 (mismatched or exception reply) removes
                    // it, and it is not resent.
                    int ret = HandlerCmd(cmdQueue);
                    if (ret == -1) //异常
                    {
                        isError = true;
                        break;
                    }
                    else
                    {
                        lock (cmdQueue) cmdQueue.Dequeue();
                    }
                }
                else if (paraHandleTask.start) //读参数
                {
                    // The whole parameter list runs inside this one call, so commands queued
                    // meanwhile wait until it returns; HandlerPara clears the start flag itself.
                    HandlerPara();
                }
                else if (paraCfgHandleTask.start)   //读参数配置
                {
                    HandlerParaCfg();
                }
                else if (scopeTask.enable)  //读示波器数据
                {
                    // cnt advances once per scope pass, so passes 1, 2 and 4 of every four read
                    // scope data and pass 3 serves one queued state read, if there is one.
                    cnt++;
                    if ((cnt % 4) < 3)  //4次读一次状态
                    {
                        DateTime t1 = DateTime.Now;
                        // Type 1 selects the stack-scope request, whose samples go out through
                        // OnReadStackScope; any other type uses HandlerScope, which queues decoded
                        // blocks for GetScopeData.
                        if (scopeTask.type == 1 ? HandlerStackScope() : HandlerScope())
                        {
                            // After a good read the loop waits up to 100 ms before sampling again,
                            // but leaves early as soon as a command is queued so commands are not
                            // held back by the sample rate.
                            while ((DateTime.Now - t1) < TimeSpan.FromMilliseconds(100))
                            {
                                Thread.Sleep(1);
                                if (cmdQueue.Count > 0)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            isError = true;
                            break;
                        }
                    }
                    else
                    {
                        // With the state queue empty, this pass does nothing beyond the 1 ms sleep
                        // at the bottom.
                        if (stateQueue.Count > 0)
                        {
                            int ret = HandlerCmd(stateQueue);
                            if (ret != -1)  //应答（含异常应答）后出队，不再重发
                            {
                                lock (stateQueue) stateQueue.Dequeue();
                            }
                            else if (ret == -1) //异常
                            {
                                isError = true;
                                break;
                            }
                        }
                    }
                }
                else if (stateQueue.Count > 0)  //读状态
                {
                    int ret = HandlerCmd(stateQueue);
                    if (ret != -1)  //应答（含异常应答）后出队，不再重发
                    {
                        lock (stateQueue) stateQueue.Dequeue();
                    }
                    else if (ret == -1) //异常
                    {
                        isError = true;
                        break;
                    }
                }
                else
                {
                    // Idle wait in 1 ms steps until either queue has work; this inner wait watches
                    // only the two queues, so a Close or a newly started task is noticed after a
                    // request arrives or the 300 ms heartbeat runs.
                    DateTime t1 = DateTime.Now;
                    while (cmdQueue.Count == 0 && stateQueue.Count == 0)
                    {
                        Thread.Sleep(1);
                        if ((DateTime.Now - t1) >= TimeSpan.FromMilliseconds(300))
                        {
                            // A heartbeat that gets any framed reply ends the wait and the outer
                            // loop runs again; a failed one jumps straight to the shutdown tail.
                            if (SendHeartbeat())
                            {
                                break;
                            }
                            isError = true;
                            goto END;
                        }
                    }
                }
                // Short sleep between passes so a busy loop does not spin the CPU.
                Thread.Sleep(1);
            }

            // Every exit reaches this tail, whether Close cleared isAlive, a break, or the
            // heartbeat goto; isError stays false only on the Close path.
            END:
            try
            {
                // Errors while closing are caught so the state update and event below still run.
                tcpClient.Close();
            }
            catch (Exception ex)
            {

            }
            isAlive = false;
            // ConnectState and the event are updated from the comm thread, so handlers run on that
            // thread rather than on the caller's.
            ConnectState = false;
            OnConnectStateChange(false, isError);
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits followed by a space; for example 0x01,
        /// 0xAB gives "01 AB ".
        /// </summary>
        private string PrintBytes(byte[] arr)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte val in arr)
            {
                sb.Append(string.Format("{0:X2} ", val));
            }
            return sb.ToString();
        }

        //返回结果：0，成功；-1，超时/写数据出错；-2：读写address不匹配；
        private int HandlerCmd(Queue<byte[]> queue)
        {
            // Peeks rather than dequeues so the caller decides, from the result code, whether the
            // request leaves the queue.
            byte[] cmd;
            lock (queue) cmd = queue.Peek();
            // SendRecv rejects any reply longer than this 256-byte buffer, failing the exchange
            // rather than writing past its end.
            byte[] recvBuf = new byte[256];
            if (SendRecv(cmd, recvBuf) > 0)
            {
                // After SendRecv the buffer starts at the unit id, so byte 1 is the reply function
                // code; a Modbus exception reply carries the function code with its high bit set
                // and therefore ends in -2.
                if (recvBuf[1] == cmd[1])
                {
                    if (recvBuf[1] == 3 || recvBuf[1] == 4) //读状态/寄存器
                    {
                        // Address and count are taken from the request, not the reply: request 01
                        // 04 00 10 00 02 gives address 16 and count 2, decoded from reply bytes
                        // 3-4 and 5-6 as big-endian words.
                        int address = cmd[2] << 8 | cmd[3];
                        int count = cmd[4] << 8 | cmd[5];
                        ushort[] regs = new ushort[count];
                        for (int i = 0; i < count; i++)
                        {
                            regs[i] = (ushort)(recvBuf[3 + i * 2] << 8 | recvBuf[4 + i * 2]);
                        }
                        OnReadReg(recvBuf[0], recvBuf[1], address, regs);
                    }
                    else if (recvBuf[1] == 5 || recvBuf[1] == 6)  //写寄存器/bit
                    {
                        // For a write, request bytes 4-5 hold the written value for function 6, or
                        // 0xFF00 or 0x0000 for function 5, and OnWriteReg receives that word as
                        // its third argument.
                        int address = cmd[2] << 8 | cmd[3];
                        int count = cmd[4] << 8 | cmd[5];
                        OnWriteReg(recvBuf[0], address, count);
                        // Only a write to this one address pauses the comm thread, holding every
                        // later request back by 200 ms.
                        if (address == 10105)
                        {
                            Thread.Sleep(200);  //保存参数需要比较长的时间，保证单片机EEPROM有足够的数据写时间
                        }
                    }
                }
                else
                {
                    return -2;
                }

                return 0;
            }
            else
            {
                //超时类型错误直接降低到轮询频率可能导致程序跑飞
                return -1;
            }
        }

        /// <summary>
        /// Runs a parameter task synchronously on the comm thread. In write mode each ParaObj value
        /// is written in order; in read mode each block is read into cfg.values. The first failure
        /// stops the list and leaves later entries untouched. result ends true only when every
        /// entry succeeded and, for a non-empty write list, the closing write to 10105 succeeded
        /// too; an empty list counts as success in either mode without any traffic.
        /// </summary>
        private void HandlerPara()
        {
            paraHandleTask.result = false;
            if (paraHandleTask.isWritePara)
            {
                int cnt = 0;
                foreach (ParaObj cfg in paraHandleTask.paraList)
                {
                    // Sends function 6 to cfg.slaveId; a reply with any other function code, such
                    // as an exception reply, counts as a failure.
                    if (WritePara(cfg.slaveId, cfg.funcode, cfg.value))
                    {
                        cfg.result = true;
                        cnt++;
                        // Progress text splits the function code into group and index, so 1203
                        // gives "P12.03"; cnt is the number of entries written so far.
                        string desc = string.Format("P{0:D2}.{1:D2}", cfg.funcode / 100, cfg.funcode % 100);
                        OnProgressChange(desc, cnt);
                    }
                    else
                    {
                        cfg.result = false;
                        // The failing entry is still reported, with cnt unchanged, before the loop
                        // stops.
                        string desc = string.Format("P{0:D2}.{1:D2}", cfg.funcode / 100, cfg.funcode % 100);
                        OnProgressChange(desc, cnt);
                        break;
                    }
                }

                if (paraHandleTask.paraList.Count == 0) //兼容老接口
                {
                    paraHandleTask.result = true;
                }
                else if (cnt == paraHandleTask.paraList.Count)
                {
                    // Writes 85 to register 10105 on the first entry's slave once every entry is
                    // written; if this write fails the task fails, even though the values
                    // themselves were sent.
                    if (WritePara(paraHandleTask.paraList[0].slaveId, 10105, 85))
                    {
                        paraHandleTask.result = true;
                    }
                }
            }
            else
            {
                int cnt = 0;
                foreach (ParaObj cfg in paraHandleTask.paraList)
                {
                    int[] vals;
                    // This overload reads input registers on slave 1 and holding registers on any
                    // other slave; cfg.len words come back as unsigned values from 0 to 65535.
                    if (ReadPara(cfg.slaveId, cfg.funcode, cfg.len, out vals))
                    {
                        cfg.values = vals;
                        cfg.result = true;
                        cnt++;
                        // Read progress names only the group, so function code 1203 gives "P12".
                        string desc = string.Format("P{0:D2}", cfg.funcode / 100);
                        OnProgressChange(desc, cnt);
                    }
                    else
                    {
                        // Unlike write mode, a failed read raises no progress event before
                        // stopping.
                        cfg.result = false;
                        break;
                    }
                }

                if (cnt == paraHandleTask.paraList.Count)
                {
                    paraHandleTask.result = true;
                }
            }

            // start is cleared before the completion event, so the comm loop does not run the task
            // again and a handler may start a new task from inside the event.
            paraHandleTask.start = false;
            OnProgressComplete(paraHandleTask);
        }

        /// <summary>
        /// Downloads the device's description tables in three phases: fault texts, parameter
        /// descriptions, then the enum texts for each cIndex used by the parameters. Each phase
        /// pages through items in small batches until the total reported by the device is reached.
        /// Any failed batch ends the task with result false, keeping whatever was collected before
        /// it.
        /// </summary>
        private void HandlerParaCfg()
        {
            paraCfgHandleTask.result = false;
            // Fresh lists on each run, so a failed run leaves only the partial data of that run.
            paraCfgHandleTask.FaultCfg = new List<FaultModel>();
            paraCfgHandleTask.ParaCfg = new List<ParaModel>();
            paraCfgHandleTask.ParaEnumCfg = new List<ParaEnumModel>();
            int startItem = 0;
            int itemLen = 5;
            // 100 is only a starting bound; the first reply overwrites totalLen with the device's
            // own item count.
            int totalLen = 100;
            while (startItem < totalLen)
            {
                List<FaultModel> faultItems = ReadFaultCfg(startItem, itemLen, ref totalLen);
                if (faultItems != null)
                {
                    paraCfgHandleTask.FaultCfg.AddRange(faultItems);
                    // Advances by the number of items actually returned, not by itemLen.
                    startItem += faultItems.Count;
                    string desc = string.Format(ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.ReadFaultListFormat"), startItem);
                    // The percentage uses the latest total: 10 items of 40 gives 25.
                    OnProgressChange(desc, (startItem * 100) / totalLen);
                }
                else
                {
                    goto END;
                }
            }
            startItem = 0;
            itemLen = 5;
            totalLen = 100;
            // The extended layout is tried first; the first failed batch, at any point, switches
            // to the basic layout and retries the same startItem, and a second failure ends the
            // task.
            bool isExCfg = true;
            while (startItem < totalLen)
            {
                List<ParaModel> paraItems;
                if (isExCfg)
                {
                    paraItems = ReadParaCfgEx(startItem, itemLen, ref totalLen);
                }
                else
                {
                    paraItems = ReadParaCfg(startItem, itemLen, ref totalLen);
                }
                if (paraItems != null)
                {
                    paraCfgHandleTask.ParaCfg.AddRange(paraItems);
                    startItem += paraItems.Count;
                    string desc = string.Format(ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.ReadParamListFormat"), startItem);
                    OnProgressChange(desc, (startItem * 100) / totalLen);
                }
                else
                {
                    if (isExCfg)
                    {
                        isExCfg = false;
                    }
                    else
                    {
                        goto END;
                    }
                }
            }
            // The highest cIndex decides how many enum tables are fetched: tables 1 up to that
            // number are read, and with no cIndex above 0 the enum phase is skipped entirely.
            int maxCIndex = 0;
            foreach (ParaModel item in paraCfgHandleTask.ParaCfg)
            {
                if (item.cIndex > maxCIndex)
                {
                    maxCIndex = item.cIndex;
                }
            }
            for (int i = 1; i <= maxCIndex; i++)
            {
                startItem = 0;
                // 15 names of 16 bytes from reply byte 8 need 8 + 240 = 248 bytes, well inside the
                // 512-byte reply buffer.
                itemLen = 15;   //命令长度有限制
                totalLen = 100;
                while (startItem < totalLen)
                {
                    List<ParaEnumModel> cfgs = ReadParaEnumCfg(startItem, itemLen, i, ref totalLen);
                    if (cfgs != null)
                    {
                        paraCfgHandleTask.ParaEnumCfg.AddRange(cfgs);
                        startItem += cfgs.Count;
                    }
                    else
                    {
                        goto END;
                    }
                }
                string desc = string.Format(ResourceManagerWrapper.Instance.Get(GlobalStatics.LanguageCode, "WindowsMessage.ReadParamEnumFormat"), i);
                // Enum progress counts tables rather than items: table 2 of 4 gives 50.
                OnProgressChange(desc, (i * 100) / maxCIndex);
            }
            // Set only when all three phases finish; every goto END skips it.
            paraCfgHandleTask.result = true;
            END:
            paraCfgHandleTask.start = false;
            OnProgressComplete(paraCfgHandleTask);
        }

        /// <summary>
        /// Reads one input register at 0x2B80 on unit 1 to check the link. Any framed reply counts
        /// as alive, even one with an unexpected function code, which only increments errCnt and
        /// logs; false means SendRecv itself failed.
        /// </summary>
        private bool SendHeartbeat()
        {
            byte[] sendBuf = PackReadInputReg(0x2B80, 1);   //驱动器状态寄存器
            byte[] recvBuf = new byte[256];
            if (SendRecv(sendBuf, recvBuf) > 0)
            {
                if (recvBuf[1] == 0x04) //读寄存器
                {
                    int count = sendBuf[4] << 8 | sendBuf[5];
                    ushort[] regs = new ushort[count];
                    for (int i = 0; i < count; i++)
                    {
                        regs[i] = (ushort)(recvBuf[3 + i * 2] << 8 | recvBuf[4 + i * 2]);
                    }
                }
                else
                {
                    ++errCnt;
                    OnPrintLog(string.Format("HandlerView errCnt:{0}", errCnt));
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads 0x6A (106) input registers from 0x2B80 on unit 1 and publishes them through
        /// OnReadReg with that base address. The reply is 3 + 212 = 215 bytes, inside the 256-byte
        /// buffer; an unexpected function code is logged and still returns true.
        /// </summary>
        private bool HandlerView()
        {
            byte[] sendBuf = PackReadInputReg(0x2B80, 0x6A);   //状态寄存器
            byte[] recvBuf = new byte[256];
            if (SendRecv(sendBuf, recvBuf) > 0)
            {
                if (recvBuf[1] == 0x04) //读寄存器
                {
                    int count = sendBuf[4] << 8 | sendBuf[5];
                    ushort[] regs = new ushort[count];
                    for (int i = 0; i < count; i++)
                    {
                        regs[i] = (ushort)(recvBuf[3 + i * 2] << 8 | recvBuf[4 + i * 2]);
                    }
                    OnReadReg(recvBuf[0], recvBuf[1], 0x2B80, regs);
                }
                else
                {
                    ++errCnt;
                    OnPrintLog(string.Format("HandlerView errCnt:{0}", errCnt));
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        //data是short格式，而非ushort格式
        //数据结构为 time0_ch1 ... time0_ch5 time1_ch1 ... time1_ch5 ...
        private bool HandlerScope()
        {
            // Sends the 0x42 scope request built from scopeTask and decodes the reply into a
            // [channel, sample] array queued for GetScopeData. The sample byte count is a
            // big-endian word at reply bytes 6-7, and samples start at byte 8 with the channels
            // interleaved per sample time.
            byte[] sendBuf = PackReadScope();
            byte[] recvBuf = new byte[4096];
            if (SendRecv(sendBuf, recvBuf) > 0)
            {
                // Clipping keeps the loops inside the 4096-byte buffer: a declared count of 5000
                // becomes 4088.
                int byteNum = Math.Min(recvBuf[6] << 8 | recvBuf[7], recvBuf.Length - 8);
                if (scopeTask.channelNum > 0)
                {
                    // Only whole samples are kept: 200 bytes over 5 channels gives 20 samples, and
                    // leftover bytes are ignored.
                    int dataNum = byteNum / 2 / scopeTask.channelNum;
                    double[,] data = new double[scopeTask.channelNum, dataNum];
                    for (int i = 0; i < dataNum; i++)
                    {
                        int addr = 8 + i * scopeTask.channelNum * 2;    //实际数据从recvBuf[8]开始
                        for (int j = 0; j < scopeTask.channelNum; j++)
                        {
                            // Each value is a signed big-endian 16-bit word, so the bytes 0xFF
                            // 0x00 read as -256.
                            short tmpVal = (short)(recvBuf[addr + j * 2] << 8 | recvBuf[addr + j * 2 + 1]);
                            if (scopeTask.channelDef[j] > 120)  //模拟量不需要除
                            {
                                data[j, i] = tmpVal;
                            }
                            else
                            {
                                // Channels whose definition is 120 or less are scaled by 1/2048,
                                // so raw 1024 becomes 0.5.
                                data[j, i] = (double)tmpVal / 2048;
                            }
                        }
                    }
                    lock (scopeQueue) scopeQueue.Enqueue(data);
                }
                // A reply with channelNum 0 queues nothing but still returns true, so the comm
                // loop keeps running.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the oldest queued block, or null when none is waiting; each call removes the
        /// block it returns.
        /// </summary>
        public override double[,] GetScopeData()
        {
            if (scopeQueue.Count > 0)
            {
                lock (scopeQueue) return scopeQueue.Dequeue();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Drops every queued block that GetScopeData has not yet returned.
        /// </summary>
        public override void ClearScopeData()
        {
            lock (scopeQueue) scopeQueue.Clear();
        }

        /// <summary>
        /// Stack-scope variant: the byte count sits at reply bytes 4-5 and samples start at byte 6,
        /// and the decoded array goes straight to OnReadStackScope instead of the scope queue.
        /// </summary>
        private bool HandlerStackScope()
        {
            byte[] sendBuf = PackReadStackScope();
            byte[] recvBuf = new byte[4096];
            if (SendRecv(sendBuf, recvBuf) > 0)
            {
                int byteNum = Math.Min(recvBuf[4] << 8 | recvBuf[5], recvBuf.Length - 6);
                if (scopeTask.channelNum > 0)
                {
                    int dataNum = byteNum / 2 / scopeTask.channelNum;
                    // Values stay raw 16-bit integers here, with none of the 1/2048 scaling
                    // HandlerScope applies.
                    short[,] data = new short[scopeTask.channelNum, dataNum];
                    for (int i = 0; i < dataNum; i++)
                    {
                        int addr = 6 + i * scopeTask.channelNum * 2;    //实际数据从recvBuf[6]开始
                        // Unlike HandlerScope, each value is little-endian: the bytes 0x00 0xFF
                        // read as -256.
                        for (int j = 0; j < scopeTask.channelNum; j++)
                            data[j, i] = (short)(recvBuf[addr + j * 2] | recvBuf[addr + j * 2 + 1] << 8);
                    }
                    OnReadStackScope(scopeTask.channelNum, dataNum, data);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        //失败返回0
        private int SendRecv(byte[] cmd, byte[] recvBuf)
        {
            // Performs one request and reply in Modbus TCP framing. Waiting bytes are drained, the
            // PDU is wrapped in a 6-byte header, then exactly 6 header bytes and the body length
            // they announce are read. On success it returns that body length, and the buffer holds
            // the reply from the unit id onward with the header overwritten. A transaction id
            // mismatch, timeout or socket error yields 0.
            try
            {
                NetworkStream ns = tcpClient.GetStream();
                // Reads away any bytes already waiting so they cannot be taken as this reply's
                // header; recvBuf is used as scratch and is overwritten below.
                while (ns.DataAvailable)
                {
                    ns.Read(recvBuf, 0, 1);
                }

                // Header is the transaction id, protocol id 0, then the length of the whole PDU
                // including the unit id byte, so a 6-byte read request goes out behind a header
                // ending 00 00 00 06.
                byte[] sendBuf = new byte[6 + cmd.Length];
                sendBuf[0] = (byte)(frameID >> 8);
                sendBuf[1] = (byte)(frameID & 0xFF);
                sendBuf[2] = 0;
                sendBuf[3] = 0;
                sendBuf[4] = (byte)(cmd.Length >> 8);
                sendBuf[5] = (byte)(cmd.Length & 0xFF);
                cmd.CopyTo(sendBuf, 6);
                ns.Write(sendBuf, 0, sendBuf.Length);
                // Reads with function 3 or 4 log at debug level; every other function logs at info
                // level.
                if (cmd[1] == 3 || cmd[1] == 4)
                {
                    log.Debug(" send: " + byteToString(cmd, cmd.Length));
                }
                else
                {
                    log.Info(" send: " + byteToString(cmd, cmd.Length));
                }

                int recvLen = 6;
                int recvCnt = 0;
                // Read may return fewer bytes than requested, so this loops until all 6 header
                // bytes arrive; a result of 0 means the peer closed the connection.
                while (recvCnt < recvLen)
                {
                    int readCnt = ns.Read(recvBuf, recvCnt, recvLen - recvCnt);
                    if (readCnt <= 0)
                    {
                        throw new IOException("connection closed");
                    }
                    recvCnt += readCnt;
                }
                int recvFrameID = recvBuf[0] << 8 | recvBuf[1];
                // A reply with another transaction id fails the exchange without reading its body;
                // the drain at the start of the next call discards those bytes.
                if (recvFrameID == frameID)
                {
                    // The body is read over the header from offset 0, so afterwards recvBuf[0] is
                    // the unit id and recvBuf[1] the function code.
                    recvLen = recvBuf[4] << 8 | recvBuf[5];
                    // A frame longer than the caller's buffer fails the exchange instead of being
                    // written past the end.
                    if (recvLen > recvBuf.Length)
                    {
                        throw new IOException("frame length exceeds buffer");
                    }
                    recvCnt = 0;
                    while (recvCnt < recvLen)
                    {
                        int readCnt = ns.Read(recvBuf, recvCnt, recvLen - recvCnt);
                        if (readCnt <= 0)
                        {
                            throw new IOException("connection closed");
                        }
                        recvCnt += readCnt;
                    }
                    if (cmd[1] == 3 || cmd[1] == 4)
                    {
                        log.Debug(" recv: " + byteToString(recvBuf, recvLen));
                    }
                    else
                    {
                        log.Info(" recv: " + byteToString(recvBuf, recvLen));
                    }
                }
                else
                {
                    // The id advances on every outcome, so the next request does not reuse the one
                    // just sent.
                    frameID += 1;
                    frameID %= UInt16.MaxValue + 1;
                    return 0;
                }
                frameID += 1;
                frameID %= UInt16.MaxValue + 1;
                return recvLen;
            }
            catch (Exception ex)
            {
                frameID += 1;
                frameID %= UInt16.MaxValue + 1;
                return 0;
            }
        }

        /// <summary>
        /// Builds a function 4 (read input registers) PDU for unit 1 with big-endian start address
        /// and count: address 0x0010, count 2 gives 01 04 00 10 00 02.
        /// </summary>
        private byte[] PackReadInputReg(int address, int count)
        {
            byte[] cmd = new byte[6];
            cmd[0] = 0x01;
            cmd[1] = 4;
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)(address & 0xFF);
            cmd[4] = (byte)(count >> 8);
            cmd[5] = (byte)(count & 0xFF);
            return cmd;
        }

        /// <summary>
        /// Same layout with the given unit id, truncated to one byte.
        /// </summary>
        private byte[] PackReadInputReg(int slaveId, int address, int count)
        {
            byte[] cmd = new byte[6];
            cmd[0] = (byte)slaveId;
            cmd[1] = 4;
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)(address & 0xFF);
            cmd[4] = (byte)(count >> 8);
            cmd[5] = (byte)(count & 0xFF);
            return cmd;
        }

        /// <summary>
        /// Function 3 (read holding registers) PDU for unit 1, same byte layout as the
        /// input-register request.
        /// </summary>
        private byte[] PackReadHoldReg(int address, int count)
        {
            byte[] cmd = new byte[6];
            cmd[0] = 0x01;
            cmd[1] = 0x3; //Read Holding Registers
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)(address & 0xFF);
            cmd[4] = (byte)(count >> 8);
            cmd[5] = (byte)(count & 0xFF);
            return cmd;
        }

        /// <summary>
        /// Function 3 PDU for the given unit id.
        /// </summary>
        private byte[] PackReadHoldReg(int slaveId, int address, int count)
        {
            byte[] cmd = new byte[6];
            cmd[0] = (byte)slaveId;
            cmd[1] = 3;
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)(address & 0xFF);
            cmd[4] = (byte)(count >> 8);
            cmd[5] = (byte)(count & 0xFF);
            return cmd;
        }

        /// <summary>
        /// For function 6 the last two bytes carry the value, so only its low 16 bits are sent:
        /// 70000 goes out as 0x1170.
        /// </summary>
        private byte[] PackWriteHoldReg(int address, int val)
        {
            byte[] cmd = new byte[6];
            cmd[0] = 0x01;
            cmd[1] = 6; //Perset single register
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)(address & 0xFF);
            cmd[4] = (byte)(val >> 8);
            cmd[5] = (byte)(val & 0xFF);
            return cmd;
        }

        private byte[] PackWriteHoldReg(int slaveId, int address, int val)
        {
            byte[] cmd = new byte[6];
            cmd[0] = (byte)slaveId;
            cmd[1] = 6; //Perset single register
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)(address & 0xFF);
            cmd[4] = (byte)(val >> 8);
            cmd[5] = (byte)(val & 0xFF);
            return cmd;
        }

        /// <summary>
        /// Coil write in the standard Modbus encoding: 0xFF00 switches the coil on and 0x0000
        /// switches it off.
        /// </summary>
        private byte[] PackWriteBit(int address, bool val)
        {
            byte[] cmd = new byte[6];
            cmd[0] = 0x01;
            cmd[1] = 5; //force single coil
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
            return cmd;
        }

        private byte[] PackWriteBit(int slaveId, int address, bool val)
        {
            byte[] cmd = new byte[6];
            cmd[0] = (byte)slaveId;
            cmd[1] = 5; //force single coil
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
            return cmd;
        }

        /// <summary>
        /// 18-byte request: unit 1, function 0x42, four zero bytes, channel count, sample interval,
        /// eight channel definitions, then the CRC of the first 16 bytes, low byte first.
        /// channelDef must hold at least 8 entries even when fewer channels are sampled.
        /// </summary>
        private byte[] PackReadScope()
        {
            byte[] cmd = new byte[18];
            cmd[0] = 0x01;      //automation assigned address
            cmd[1] = 0x42;      //stack function code
            cmd[2] = 0x00;
            cmd[3] = 0x00;
            cmd[4] = 0x00;
            cmd[5] = 0x00;
            cmd[6] = (byte)scopeTask.channelNum;    //channel number
            cmd[7] = (byte)scopeTask.interval;      //sample interval in 1/10ms
            for (int i = 0; i < 8; i++)             //channel def
            {
                cmd[8 + i] = (byte)scopeTask.channelDef[i];
            }
            ushort crc;
            crc = CRC16(cmd, 16);
            cmd[16] = (byte)(crc & 0xFF);	//first CRC then MSB
            cmd[17] = (byte)(crc >> 8);
            return cmd;
        }
        /// <summary>
        /// Fault-text page request: unit 1, function 0x43, table selector, language, big-endian
        /// start item and item count; counts above 255 are cut to one byte.
        /// </summary>
        private byte[] PackReadFaultCfg(int lang, int startItem, int itemLen)
        {
            byte[] cmd = new byte[7];
            cmd[0] = 0x01;      //automation assigned address
            cmd[1] = 0x43;      //stack function code
            cmd[2] = 0x03;      //0x03 错误描述配置;
            cmd[3] = (byte)lang;	//系统当前语言，0：中文，1：英文
            cmd[4] = (byte)(startItem >> 8); //起始项
            cmd[5] = (byte)(startItem & 0xFF);
            cmd[6] = (byte)itemLen;  //读取项数
            return cmd;
        }

        /// <summary>
        /// Page request for the basic parameter table; only the selector byte differs from the
        /// fault request.
        /// </summary>
        private byte[] PackReadParaCfg(int lang, int startItem, int itemLen)
        {
            byte[] cmd = new byte[7];
            cmd[0] = 0x01;      //automation assigned address
            cmd[1] = 0x43;      //stack function code
            cmd[2] = 0x05;      //0x05 参数描述配置;
            cmd[3] = (byte)lang;	//系统当前语言，0：中文，1：英文
            cmd[4] = (byte)(startItem >> 8); //起始项
            cmd[5] = (byte)(startItem & 0xFF);
            cmd[6] = (byte)itemLen;  //读取项数
            return cmd;
        }

        /// <summary>
        /// Page request for the extended parameter table, identical to the basic request apart from
        /// its selector byte.
        /// </summary>
        private byte[] PackReadParaCfgEx(int lang, int startItem, int itemLen)
        {
            byte[] cmd = new byte[7];
            cmd[0] = 0x01;      //automation assigned address
            cmd[1] = 0x43;      //stack function code
            cmd[2] = 0x0F;      //0x0F 参数描述增强配置;
            cmd[3] = (byte)lang;	//系统当前语言，0：中文，1：英文
            cmd[4] = (byte)(startItem >> 8); //起始项
            cmd[5] = (byte)(startItem & 0xFF);
            cmd[6] = (byte)itemLen;  //读取项数
            return cmd;
        }

        /// <summary>
        /// Enum page request with one extra byte naming the cIndex table; the caller loops cIndex
        /// from 1 upward.
        /// </summary>
        private byte[] PackReadParaEnumCfg(int lang, int startItem, int itemLen, int cIndex)
        {
            byte[] cmd = new byte[8];
            cmd[0] = 0x01;      //automation assigned address
            cmd[1] = 0x43;      //stack function code
            cmd[2] = 0x06;      //0x06 参数相关枚举配置;
            cmd[3] = (byte)lang;	//系统当前语言，0：中文，1：英文
            cmd[4] = (byte)(startItem >> 8); //起始项
            cmd[5] = (byte)(startItem & 0xFF);
            cmd[6] = (byte)itemLen;  //读取项数
            cmd[7] = (byte)cIndex;   //读取cIndex中的枚举
            return cmd;
        }

        //1 0x42 channelNum(1) interval(1) channelList(8) crc(2) (1+1+1+1+8+2=14)
        private byte[] PackReadStackScope()
        {
            // Stack-scope request without the four zero bytes of PackReadScope, so the CRC covers
            // 12 bytes and sits at bytes 12-13.
            byte[] cmd = new byte[14];
            cmd[0] = 0x01;      //automation assigned address
            cmd[1] = 0x42;      //stack function code
            cmd[2] = (byte)scopeTask.channelNum;    //channel number
            cmd[3] = (byte)scopeTask.interval;      //sample interval in 1/10ms
            for (int i = 0; i < 8; i++)             //channel def
            {
                cmd[4 + i] = (byte)scopeTask.channelDef[i];
            }
            ushort crc;
            crc = CRC16(cmd, 12);
            cmd[12] = (byte)(crc & 0xFF);	//first CRC then MSB
            cmd[13] = (byte)(crc >> 8);
            return cmd;
        }

        /// <summary>
        /// Bitwise CRC-16 with the reflected polynomial 0xA001 and initial value 0xFFFF, the Modbus
        /// RTU checksum, over the first nlen bytes; callers store it low byte first.
        /// </summary>
        private ushort CRC16(byte[] InputData, int nlen)
        {
            ushort CRCreg = 0xffff;
            ushort temp;
            ushort poly = 0xA001;

            for (ushort i = 0; i < nlen; i++)
            {
                CRCreg = (ushort)(CRCreg ^ InputData[i]);
                for (ushort j = 0; j < 8; j++)
                {
                    temp = (ushort)(CRCreg & 1);
                    CRCreg = (ushort)(CRCreg >> 1);
                    if (temp == 1)
                        CRCreg ^= poly;
                }
            }
            return CRCreg;
        }


        #region 创建队列

        /// <summary>
        /// Refuses when more than 10 requests wait, so the queue holds at most 11 and the caller
        /// sees false instead; the request uses unit 1 and function 4.
        /// </summary>
        public override bool StartReadState(ushort address, ushort count)
        {
            if (stateQueue.Count > 10)
            {
                return false;
            }
            byte[] cmd = PackReadInputReg(address, count);
            lock (stateQueue) stateQueue.Enqueue(cmd);
            return true;
        }

        /// <summary>
        /// Same capped state read for the given unit id.
        /// </summary>
        public override bool StartReadState(int slaveId, ushort address, ushort count)
        {
            if (stateQueue.Count > 10)
            {
                return false;
            }
            byte[] cmd = PackReadInputReg(slaveId, address, count);
            lock (stateQueue) stateQueue.Enqueue(cmd);
            return true;
        }

        /// <summary>
        /// Command-queue requests are accepted without a cap and are served ahead of state reads,
        /// tasks and scope sampling; the reply reaches OnReadReg.
        /// </summary>
        public override bool StartReadReg(ushort address, ushort count)
        {
            byte[] cmd = PackReadInputReg(address, count);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        public override bool StartReadReg(int slaveId, ushort address, ushort count)
        {
            byte[] cmd = PackReadInputReg(slaveId, address, count);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        /// <summary>
        /// Holding-register read (function 3) through the command queue; the reply reaches
        /// OnReadReg with the request's address.
        /// </summary>
        public override bool StartReadPara(ushort address, ushort count)
        {
            byte[] cmd = PackReadHoldReg(address, count);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        public override bool StartReadPara(int slaveId, ushort address, ushort count)
        {
            byte[] cmd = PackReadHoldReg(slaveId, address, count);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        /// <summary>
        /// Single-register write through the command queue; the reply reaches OnWriteReg.
        /// </summary>
        public override bool StartWriteReg(ushort address, int value)
        {
            byte[] cmd = PackWriteHoldReg(address, value);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        public override bool StartWriteReg(int slaveId, ushort address, int value)
        {
            byte[] cmd = PackWriteHoldReg(slaveId, address, value);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        /// <summary>
        /// Coil write through the command queue; the reply reaches OnWriteReg with 0xFF00 or 0 as
        /// its third argument.
        /// </summary>
        public override bool StartWriteBit(ushort address, bool value)
        {
            byte[] cmd = PackWriteBit(address, value);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        public override bool StartWriteBit(int slaveId, ushort address, bool value)
        {
            byte[] cmd = PackWriteBit(slaveId, address, value);
            lock (cmdQueue) cmdQueue.Enqueue(cmd);
            return true;
        }

        #endregion

        #region 轮询系统

        //读multi输入寄存器，fn=4
        private bool ReadPara(int address, int count, out int[] regs)
        {
            // Direct exchange used by the task handlers: it bypasses both queues and raises no
            // OnReadReg event; registers are unsigned big-endian words from reply byte 3.
            byte[] cmd = PackReadInputReg(address, count);

            byte[] recvBuf = new byte[256];
            if (SendRecv(cmd, recvBuf) > 0)
            {
                if (recvBuf[1] == cmd[1])
                {
                    regs = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        regs[i] = recvBuf[3 + 2 * i] << 8 | recvBuf[4 + 2 * i];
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

        //读multi寄存器，fn=3
        private bool ReadPara(int slaveId, int address, int count, out int[] regs)
        {
            // Slave 1 is read with function 4 (input registers) and any other slave with function
            // 3; a reply whose function code differs, such as an exception reply, fails.
            byte[] cmd;
            if (slaveId == 1)   //公共部分需要读输入寄存器
            {
                cmd = PackReadInputReg(slaveId, address, count);
            }
            else
            {
                cmd = PackReadHoldReg(slaveId, address, count);
            }

            byte[] recvBuf = new byte[256];
            if (SendRecv(cmd, recvBuf) > 0)
            {
                if (recvBuf[1] == cmd[1])
                {
                    regs = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        regs[i] = recvBuf[3 + 2 * i] << 8 | recvBuf[4 + 2 * i];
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
        /// Success is judged by the reply's function code alone.
        /// </summary>
        private bool WritePara(int address, int value)
        {
            byte[] cmd = PackWriteHoldReg(address, value);
            byte[] recvBuf = new byte[256];

            if (SendRecv(cmd, recvBuf) > 0)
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
        /// Same check as the unit-1 overload, against the given slave id.
        /// </summary>
        private bool WritePara(int slaveId, int address, int value)
        {
            byte[] cmd = PackWriteHoldReg(slaveId, address, value);
            byte[] recvBuf = new byte[256];
            int ret = SendRecv(cmd, recvBuf);
            if (ret > 0)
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

        #endregion

        #region 读参数

        //cn, en合并为一个
        private List<FaultModel> ReadFaultCfg(int startItem, int itemLen, ref int totalLen)
        {
            // Reads the same page twice, language 0 then language 1, and copies each language-1
            // name into nameEn of the language-0 item with the same index; totalLen ends as
            // reported by the second reply, and either read failing returns null for the page.
            List<FaultModel> faultItemCn = ReadFaultCfg(0, startItem, itemLen, ref totalLen);
            List<FaultModel> faultItemEn = ReadFaultCfg(1, startItem, itemLen, ref totalLen);
            if (faultItemCn != null && faultItemEn != null)
            {
                for (int i = 0; i < faultItemCn.Count && i < faultItemEn.Count; i++)
                {
                    faultItemCn[i].nameEn = faultItemEn[i].name;
                }
                return faultItemCn;
            }
            return null;
        }

        /// <summary>
        /// Parses a fault-text page: reply bytes 3-4 give the total item count, byte 5 the items
        /// returned, and each name is a 33-byte GBK field from byte 7. Codes count up from
        /// startItem, so the third item of a page starting at 10 gets code 12.
        /// </summary>
        private List<FaultModel> ReadFaultCfg(int lang, int startItem, int itemLen, ref int totalLen)
        {
            byte[] cmd = PackReadFaultCfg(lang, startItem, itemLen);

            byte[] recvBuf = new byte[512];

            //发送接收数据
            if (SendRecv(cmd, recvBuf) > 0)
            {
                // After SendRecv, byte 2 holds the echoed table selector, which must match the
                // request.
                if (recvBuf[2] == cmd[2])
                {
                    totalLen = recvBuf[3] << 8 | recvBuf[4];
                    int readLen = recvBuf[5];
                    // Rejects pages that would run past the 512-byte buffer: at most 15 items fit,
                    // since 7 + 15 * 33 = 502 while 16 would need 535.
                    if (7 + readLen * 33 > recvBuf.Length)
                    {
                        return null;
                    }
                    List<FaultModel> faultItems = new List<FaultModel>();
                    for (int i = 0; i < readLen; i++)
                    {
                        FaultModel item = new FaultModel();
                        item.code = startItem + i;
                        item.name = Encoding.GetEncoding("GBK").GetString(recvBuf, 7 + i * 33, 33).Trim().Replace("\0", "");
                        faultItems.Add(item);
                    }
                    return faultItems;
                }
                else
                {
                    return null;
                }
            }
            else  //通讯故障
            {
                return null;
            }
        }

        /// <summary>
        /// Basic-layout page in both languages, merged by index the same way as the fault texts.
        /// </summary>
        private List<ParaModel> ReadParaCfg(int startItem, int itemLen, ref int totalLen)
        {
            List<ParaModel> paraItemCn = ReadParaCfg(0, startItem, itemLen, ref totalLen);
            List<ParaModel> paraItemEn = ReadParaCfg(1, startItem, itemLen, ref totalLen);
            if (paraItemCn != null && paraItemEn != null)
            {
                for (int i = 0; i < paraItemCn.Count && i < paraItemEn.Count; i++)
                {
                    paraItemCn[i].nameEn = paraItemEn[i].name;
                }
                return paraItemCn;
            }
            return null;
        }

        /// <summary>
        /// Basic record layout, readSize bytes per record from reply byte 7: address 0-1, min 2-3,
        /// max 4-5, dot 6, rank 7, cIndex 8, unit 9-11, name 12-27, so 28 bytes is the smallest
        /// usable record; this layout carries no default value.
        /// </summary>
        private List<ParaModel> ReadParaCfg(int lang, int startItem, int itemLen, ref int totalLen)
        {
            byte[] cmd = PackReadParaCfg(lang, startItem, itemLen);

            byte[] recvBuf = new byte[512];

            //发送接收数据
            if (SendRecv(cmd, recvBuf) > 0)
            {
                if (recvBuf[2] == cmd[2])
                {
                    totalLen = recvBuf[3] << 8 | recvBuf[4];
                    ushort readLen = recvBuf[5];
                    ushort readSize = recvBuf[6];
                    // Records shorter than 28 bytes, or pages running past the 512-byte buffer,
                    // are rejected; 5 records of 28 bytes need 7 + 140 = 147 bytes.
                    if ((readLen > 0 && readSize < 28) || 7 + readLen * readSize > recvBuf.Length)
                    {
                        return null;
                    }
                    List<ParaModel> paraItems = new List<ParaModel>();
                    for (int i = 0; i < readLen; i++)
                    {
                        ParaModel item = new ParaModel();
                        byte[] data = new byte[readSize];
                        Array.Copy(recvBuf, (7 + i * readSize), data, 0, readSize);
                        item.address = data[0] << 8 | data[1];
                        // The address is split into group and index, so 1203 becomes "P12.03".
                        item.funCode = string.Format("P{0:D2}.{1:D2}", item.address / 100, item.address % 100);
                        item.min |= data[2] << 8 | data[3];
                        item.max |= data[4] << 8 | data[5];
                        item.dot = data[6];
                        if (item.dot == 6)  //IP地址，修改后由上位机进行处理
                        {
                            item.dot = 2;
                        }
                        item.rank = data[7];
                        // Rank bit 3 (value 8) marks a signed parameter, and the limits are then
                        // taken as 16-bit signed values, so 0xFFF6 becomes -10.
                        if ((item.rank & 8) != 0)
                        {
                            item.min = (short)item.min;
                            item.def = (short)item.def;
                            item.max = (short)item.max;
                        }
                        item.cIndex = data[8];
                        item.unit = Encoding.GetEncoding("GBK").GetString(data, 9, 3).Trim().Replace("\0", "");
                        item.name = Encoding.GetEncoding("GBK").GetString(data, 12, 16).Trim().Replace("\0", "");
                        paraItems.Add(item);
                    }
                    return paraItems;
                }
                else
                {
                    return null;
                }
            }
            else  //通讯故障
            {
                return null;
            }
        }

        /// <summary>
        /// Extended-layout page in both languages, merged by index; either read failing returns
        /// null, which makes HandlerParaCfg fall back to the basic layout.
        /// </summary>
        private List<ParaModel> ReadParaCfgEx(int startItem, int itemLen, ref int totalLen)
        {
            List<ParaModel> paraItemCn = ReadParaCfgEx(0, startItem, itemLen, ref totalLen);
            List<ParaModel> paraItemEn = ReadParaCfgEx(1, startItem, itemLen, ref totalLen);
            if (paraItemCn != null && paraItemEn != null)
            {
                for (int i = 0; i < paraItemCn.Count && i < paraItemEn.Count; i++)
                {
                    paraItemCn[i].nameEn = paraItemEn[i].name;
                }
                return paraItemCn;
            }
            return null;
        }

        /// <summary>
        /// Extended layout adds a default value, making records at least 30 bytes: address 0-1, min
        /// 2-3, def 4-5, max 6-7, dot 8, rank 9, cIndex 10, unit 11-13, name 14-29.
        /// </summary>
        private List<ParaModel> ReadParaCfgEx(int lang, int startItem, int itemLen, ref int totalLen)
        {
            byte[] cmd = PackReadParaCfgEx(lang, startItem, itemLen);

            byte[] recvBuf = new byte[512];

            //发送接收数据
            if (SendRecv(cmd, recvBuf) > 0)
            {
                if (recvBuf[2] == cmd[2])
                {
                    totalLen = recvBuf[3] << 8 | recvBuf[4];
                    ushort readLen = recvBuf[5];
                    ushort readSize = recvBuf[6];
                    // With 30-byte records at most 16 fit the buffer: 7 + 16 * 30 = 487, while 17
                    // would need 517.
                    if ((readLen > 0 && readSize < 30) || 7 + readLen * readSize > recvBuf.Length)
                    {
                        return null;
                    }
                    List<ParaModel> paraItems = new List<ParaModel>();
                    for (int i = 0; i < readLen; i++)
                    {
                        ParaModel item = new ParaModel();
                        byte[] data = new byte[readSize];
                        Array.Copy(recvBuf, (7 + i * readSize), data, 0, readSize);
                        item.address = data[0] << 8 | data[1];
                        item.funCode = string.Format("P{0:D2}.{1:D2}", item.address / 100, item.address % 100);
                        item.min = data[2] << 8 | data[3];
                        item.def = data[4] << 8 | data[5];
                        item.max = data[6] << 8 | data[7];
                        item.dot = data[8];
                        if (item.dot == 6)  //IP地址，修改后由上位机进行处理
                        {
                            item.dot = 2;
                        }
                        item.rank = data[9];
                        if ((item.rank & 8) != 0)
                        {
                            item.min = (short)item.min;
                            item.def = (short)item.def;
                            item.max = (short)item.max;
                        }
                        item.cIndex = data[10];
                        item.unit = Encoding.GetEncoding("GBK").GetString(data, 11, 3).Trim().Replace("\0", "");
                        item.name = Encoding.GetEncoding("GBK").GetString(data, 14, 16).Trim().Replace("\0", "");
                        paraItems.Add(item);
                    }
                    return paraItems;
                }
                else
                {
                    return null;
                }
            }
            else  //通讯故障
            {
                return null;
            }
        }

        /// <summary>
        /// Both languages for one cIndex table, merged by index; nameEn keeps the value prefix as
        /// well, since each name is already formatted as value:text.
        /// </summary>
        private List<ParaEnumModel> ReadParaEnumCfg(int startItem, int itemLen, int cIndex, ref int totalLen)
        {
            List<ParaEnumModel> paraItemCn = ReadParaEnumCfg(0, startItem, itemLen, cIndex, ref totalLen);
            List<ParaEnumModel> paraItemEn = ReadParaEnumCfg(1, startItem, itemLen, cIndex, ref totalLen);
            if (paraItemCn != null && paraItemEn != null)
            {
                for (int i = 0; i < paraItemCn.Count && i < paraItemEn.Count; i++)
                {
                    paraItemCn[i].nameEn = paraItemEn[i].name;
                }
                return paraItemCn;
            }
            return null;
        }

        /// <summary>
        /// Enum page for one cIndex table: names are 16-byte GBK fields from reply byte 8, and item
        /// values count up from startItem.
        /// </summary>
        private List<ParaEnumModel> ReadParaEnumCfg(int lang, int startItem, int itemLen, int cIndex, ref int totalLen)
        {
            byte[] cmd = PackReadParaEnumCfg(lang, startItem, itemLen, cIndex);

            byte[] recvBuf = new byte[512];

            //发送接收数据
            if (SendRecv(cmd, recvBuf) > 0)
            {
                if (recvBuf[2] == cmd[2])
                {
                    totalLen = recvBuf[3] << 8 | recvBuf[4];
                    ushort readLen = recvBuf[5];
                    // At most 31 names fit the 512-byte buffer: 8 + 31 * 16 = 504, while 32 would
                    // need 520.
                    if (8 + readLen * 16 > recvBuf.Length)
                    {
                        return null;
                    }
                    List<ParaEnumModel> enumItems = new List<ParaEnumModel>();
                    for (int i = 0; i < readLen; i++)
                    {
                        ParaEnumModel item = new ParaEnumModel();
                        item.cIndex = cIndex;
                        item.value = startItem + i;
                        // Nulls, tabs and every space, inner ones included, are stripped before
                        // the value prefix is added: value 17 with text "A B" becomes "17:AB".
                        string name = Encoding.GetEncoding("GBK").GetString(recvBuf, 8 + i * 16, 16).Replace("\0", "").Replace("\t", "").Replace(" ", "");
                        item.name = string.Format("{0}:{1}", item.value, name);
                        enumItems.Add(item);
                    }
                    return enumItems;
                }
                else
                {
                    return null;
                }
            }
            else  //通讯故障
            {
                return null;
            }
        }

        #endregion
    }
}
