/*
 * Drives a serial keypad-and-display panel at 9600 baud from one background thread. The thread
 * reads ETX-terminated lines and decodes a screen text, an LED field and a hex light digit from
 * each STX line. It then raises OnDisplay and writes one key packet: the next queued key, or key
 * "0" when the queue is empty. SendKey only queues keys. While SetParaReq.start is set, each frame
 * first runs SetPara, which reads the screen and queues presses that walk to the requested
 * parameter and edit its value, then raises OnParaModify.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace StepDriver.Comm
{
    class TT
    {
        SerialPort port;
        Thread commThread;
        bool isAlive;

        /// <summary>
        /// This queue is filled by callers and by SetPara and drained by the comm thread; each
        /// Enqueue and Dequeue holds its lock.
        /// </summary>
        Queue<string> cmdQueue = new Queue<string>();

        /// <summary>
        /// The caller fills paraCode and paraVal, leaves finish false and sets start. A finish left
        /// true ends the request at the next check.
        /// </summary>
        public SetParaModel SetParaReq = new SetParaModel();
        public static string KEY_NONE  = "0";
        public static string KEY_UP = "2";
        public static string KEY_DOWN = "5";

        public static string KEY_LEFT = "1";
        public static string KEY_RIGHT = "3";

        public static string KEY_RUN = "7";
        public static string KEY_STOP = "8";
        public static string KEY_ESC = "4";
        public static string KEY_ENTER = "6";
        public static string KEY_LORE = "9";

        public class SetParaModel
        {
            public bool start;
            public bool finish;
            public int paraCode;
            public int paraVal;
        }

        public bool Open(string portName)
        {
            try
            {
                port = new SerialPort(portName, 9600);
                port.NewLine = "\x03";
                // A frame missing for 500 ms makes ReadLine throw TimeoutException; the loop
                // catches it and writes no key on that pass.
                port.ReadTimeout = 500;
                // ISO-8859-1 maps every byte to one char and back, which lets TTHandler recover
                // the raw bytes with GetBytes.
                port.Encoding = Encoding.GetEncoding("iso8859-1");
                port.Open();

                commThread = new Thread(TTHandler);
                commThread.IsBackground = true;

                isAlive = true;
                commThread.Start();
            }
            catch
            {
                return false;
            }

            return true;
        }

        // 计算和校验
        private string CalcSum(String content)
        {
            int sum = 0;
            for (int i = 0; i < content.Length; i++)
            {
                sum += content[i];
            }

            return string.Format("{0:X2}" , sum & 0xFF);
        }

        /// <summary>
        /// For key "0" this gives STX, "FFK0", the checksum "07", then ETX.
        /// </summary>
        private string PackKey(string key)
        {
            string buf = "FFK" + key;
            return '\x02' + buf + CalcSum(buf) + '\x03';
        }

        // 发送一次按键
        public void SendKey(string key)
        {
            lock (cmdQueue) cmdQueue.Enqueue(key);
        }

        /// <summary>
        /// n of 0 or less queues nothing. Each press takes the lock separately, so keys from
        /// another thread can fall between them.
        /// </summary>
        public void SendKey(string key,int n)
        {
            for(int i = 0; i < n; i++)
            {
                lock (cmdQueue) cmdQueue.Enqueue(key);
            }
        }

        int state = 0;
        private void SetPara(String lcd, int paraCode, int paraVal)
        {
            if (lcd.Contains("监视状态"))
            {
                state = 1;
            }
            else if (lcd.Contains("\r\nP"))
            {
                state = 2;
            }
            else
            {
                state = 0;
            }
            // Plans are made only once the queue is empty, so the previous plan's keys are all
            // sent, one per frame, before the screen is judged again.
            if(cmdQueue.Count == 0)
            {
                switch (state)
                {
                    case 0:
                        // On an unknown screen, this queues five ESC and two NONE presses; the
                        // screen is checked again after they drain.
                        SendKey(KEY_ESC,5);
                        SendKey(KEY_NONE,2);
                        break;
                    case 1:
                        SendKey(KEY_ENTER,2);
                        SendKey(KEY_NONE,2);
                        break;
                    case 2:
                        int pos = lcd.IndexOf("\r\nP");
                        // Dots are removed before parsing, so a code "01.02" becomes 102 and a
                        // value "0012.5" becomes 125. A line that is too short throws, and the
                        // comm loop catches it.
                        int code = int.Parse(lcd.Substring(pos + 3, 5).Replace(".", ""));
                        int value = int.Parse(lcd.Substring(pos + 9, 6).Replace(".", ""));
                        Console.WriteLine(string.Format("{0}={1}" , code,value));
                        // finish was set when the edit keys were queued. Once they have drained,
                        // the request ends and OnParaModify gets the requested values, not values
                        // reread from the screen.
                        if (SetParaReq.finish)
                        {
                            SetParaReq.start = false;
                            if (OnParaModify != null)
                                OnParaModify(paraCode, paraVal);
                        }
                        else if (code / 100 != paraCode / 100)
                        {
                            // For code 102 and target 305, groups 1 and 3 differ by 2, so RIGHT is
                            // pressed. A gap over 50 uses the opposite key, and the choice is
                            // mirrored when the shown group is higher.
                            int code1 = code / 100;
                            int code2 = paraCode / 100;
                            if (code1 < code2)
                            {
                                if ((code2 - code1) > 50)
                                    SendKey(KEY_LEFT);
                                else
                                    SendKey(KEY_RIGHT);
                            }
                            else
                            {
                                if (code1 - code2 > 50)
                                    SendKey(KEY_RIGHT);
                                else
                                    SendKey(KEY_LEFT);
                            }
                            SendKey(KEY_NONE);
                        }
                        else if (code % 100 != paraCode % 100)
                        {
                            int code1 = code % 100;
                            int code2 = paraCode % 100;
                            if (code1 < code2)
                                SendKey(KEY_UP);
                            else
                                SendKey(KEY_DOWN);
                            SendKey(KEY_NONE);
                        }
                        else
                        {
                            // 初始化进入编辑状态
                            SendKey(KEY_ENTER, 1);
                            // Compares five digits from the lowest up, each followed by LEFT.
                            // Going from 125 to 130 gives DOWN 5, LEFT, UP 1, then four LEFTs.
                            // Digits above the fifth are not compared.
                            for (int i = 0; i < 5; i++)
                            {
                                int code1 = (int)((value / Math.Pow(10, i)) % 10);
                                int code2 = (int)((paraVal / Math.Pow(10, i)) % 10);

                                if (code2 > code1)
                                    SendKey(KEY_UP, code2 - code1);
                                else if(code2 < code1)
                                    SendKey(KEY_DOWN, code1 - code2);
                                SendKey(KEY_LEFT, 1);
                            }
                            SendKey(KEY_ENTER, 1);
                            SetParaReq.finish = true;
                        }
                        break;
                }
            }
        }


        // 数据服务线程
        private void TTHandler()
        {
            while (isAlive)
            {
                try {
                    string buf = port.ReadLine();
                    if (buf.StartsWith("\x02"))
                    {
                        // Characters 3 to 72 are decoded as GBK, 75 to 79 form the LED field, and
                        // 80 is the hex light value, so lines under 81 characters throw.
                        string LCD = System.Text.Encoding.GetEncoding("GBK").GetString(System.Text.Encoding.GetEncoding("iso8859-1").GetBytes(buf.Substring(3, 70)));
                        LCD = LCD.Replace('\x7F', '█');
                        string LED = buf.Substring(75, 5);
                        int light = Convert.ToInt32(buf.Substring(80, 1), 16);

                        // 参数设置进来就执行
                        if (SetParaReq.start)
                        {
                            SetPara(LCD,SetParaReq.paraCode,SetParaReq.paraVal);
                        }
                        if(OnDisplay != null)
                            OnDisplay(LCD,LED, light);
                    }
                    


                    if (cmdQueue.Count > 0)
                    {
                        string cmd;
                        lock (cmdQueue) cmd = PackKey(cmdQueue.Dequeue());
                        port.Write(cmd);
                    }
                    else
                    {
                        port.Write(PackKey("0"));
                    }
                }catch(Exception e)
                {
                    Console.WriteLine( e.Message );
                }

                
            }
        }
        public delegate void OnDisplayHandler(string lcd,string led,int light);
        public event OnDisplayHandler OnDisplay;
        public delegate void OnParaModifyHandler(int paraCode , int paraVal);
        public event OnParaModifyHandler OnParaModify;
        /// <summary>
        /// The thread stops after its current ReadLine returns or times out, and Join waits for
        /// that before the port closes. A close error is swallowed, including the one from a null
        /// port when Open never ran.
        /// </summary>
        public void Close(){
            isAlive = false;
            if (commThread != null && commThread.IsAlive)
                commThread.Join();
            try
            {
                port.Close();
            }
            catch { }
        }
    }
}
