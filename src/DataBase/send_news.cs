/*
 * Sends the numeric serial of a saved message as plain text over TCP. Client paths write to port
 * 5656, either after saving a row through savenews_send or for a serial already in hand; when no
 * address is given, the server address is looked up through function.getserver_ip. Server paths
 * write to port 5657 for each address in a comma-separated list and log their progress through
 * function.WriteLog. Every connection is opened, written once and closed, and no reply is read.
 */
using System;
using System.Net.Sockets;
using System.IO;
namespace database
{
    public class send_news
    {
        private string _xxpt_con = "";
        private string _web_con = "";
        public send_news()
        {
        }
        public string xxpt_con { get { return _xxpt_con; } set { _xxpt_con = value; } }
        public string web_con { get { return _web_con; } set { _web_con = value; } }

        #region 记录日志
        private void writelog(string msg)
        {
            function fc = new function();
            fc.WriteLog(msg);
        }
        #endregion

        /// <summary>
        /// Returns 0 only after the serial is written. It returns 1 when i is zero or negative, or
        /// when the lookup, the connect or the write throws.
        /// </summary>
        public int send(long i)
        {
            try
            {
                if (i > 0)//数据保存成功
                {
                    function fc = new function();
                    fc.xxpt_con = xxpt_con;
                    fc.web_con = web_con;
                    string ip = fc.getserver_ip();
                    string xh = i.ToString();
                    // The serial goes out as decimal text with no terminator; 42 is sent as the
                    // two characters "42". The end of the message is marked only by the connection
                    // closing.
                    TcpClient tcpcli = new TcpClient(ip, 5656);
                    NetworkStream networkstrem = tcpcli.GetStream();
                    StreamWriter sw = new StreamWriter(networkstrem);
                    sw.Write(xh);
                    sw.Flush();
                    networkstrem.Close();
                    tcpcli.Close();
                    return 0;
                }
            }
            catch (Exception)
            {
            }
            return 1;
        }
        #region 消息切换方法－先保存再发送
        /// <summary>
        /// Saves first and sends only when the save yields a positive serial. A failed save and a
        /// failed send both return 1, so the result does not say which step failed.
        /// </summary>
        public int ClientSend(System.Data.DataRow ParRow)
        {
            try
            {
                savenews_send send = new savenews_send();
                send.xxpt_con = xxpt_con;
                send.web_con = web_con;
                long i = send.JCXX_MsgSave(ParRow);
                if (i > 0)//数据保存成功
                {
                    function fc = new function();
                    fc.xxpt_con = xxpt_con;
                    fc.web_con = web_con;
                    string ip = fc.getserver_ip();
                    string xh = i.ToString();
                    TcpClient tcpcli = new TcpClient(ip, 5656);
                    NetworkStream networkstrem = tcpcli.GetStream();
                    StreamWriter sw = new StreamWriter(networkstrem);
                    sw.Write(xh);
                    sw.Flush();
                    networkstrem.Close();
                    tcpcli.Close();
                    return 0;
                }
            }
            catch (Exception)
            {
            }
            return 1;
        }
        #endregion
        /// <summary>
        /// Same as send(long), but the caller supplies the address, so no server lookup is made.
        /// </summary>
        public int send(string ip, long i)
        {
            try
            {
                if (i > 0)//数据保存成功
                {
                    string xh = i.ToString();
                    TcpClient tcpcli = new TcpClient(ip, 5656);
                    NetworkStream networkstrem = tcpcli.GetStream();
                    StreamWriter sw = new StreamWriter(networkstrem);
                    sw.Write(xh);
                    sw.Flush();
                    networkstrem.Close();
                    tcpcli.Close();
                    return 0;
                }
            }
            catch (Exception)
            {
            }
            return 1;
        }
        /// <summary>
        /// Targets port 5657. A connect or write failure is only written to the log and is not
        /// reported to the caller.
        /// </summary>
        public void ServerSend(string ip, long xh)
        {
            try
            {
                TcpClient tcpcli = new TcpClient(ip, 5657);
                NetworkStream networkstrem = tcpcli.GetStream();
                StreamWriter sw = new StreamWriter(networkstrem);
                sw.Write(xh.ToString());
                sw.Flush();
                networkstrem.Close();
                tcpcli.Close();
            }
            catch (Exception)
            {
                writelog( "产生一个错误,目标计算不在线");
            }
        }
        public void ServerSendWinMsg(string revip, string xh)
        {
            char[] cc = { ',' };
            // Split keeps empty and blank entries: "a, ,b," yields "a", " ", "b" and "". Only "a"
            // and "b" pass the blank check below.
            string[] revipsty = revip.Split(cc);
            string msg = "";
            foreach (string sip in revipsty)
            {
                if (sip.Trim() != "")
                {
                    msg = "系统：正在向" + sip + "发送编号为" + long.Parse(xh).ToString() + "的消息";
                    writelog(msg);
                    // ServerSend catches its own errors, so the completion line below is logged
                    // even when the connection failed.
                    ServerSend(sip.TrimEnd().TrimStart(), long.Parse(xh));
                    msg = "系统：向" + sip + "发送编号为" + long.Parse(xh).ToString() + "的消息完毕";
                    writelog(msg);
                }
            }
            // This runs even when no address was sent to. Here long.Parse throws for non-numeric
            // xh, and nothing in this method catches it; a numeric xh such as "007" is logged as
            // 7.
            msg = "系统：编号为" + long.Parse(xh).ToString() + "的消息处理完毕";
            writelog(msg);
        }
    }
}
