// Stand-in for the LB452 gauge, which is a device and is not rebuilt here: it listens on
// 127.0.0.1 and sends each client the lines of a log file, the header at once and then one data
// line per interval, as the gauge sends its readings; then it closes the connection.
//
//   mono LB452Device.exe <log file> [port, 2000] [interval in ms, 1000]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace LB452Device
{
    static class Program
    {
        static int Main(string[] p_asArgs)
        {
            if (p_asArgs.Length < 1)
            {
                Console.Error.WriteLine("usage: LB452Device.exe <log file> [port] [interval ms]");
                return 1;
            }
            string[] asLines = File.ReadAllLines(p_asArgs[0]);
            int iPort = p_asArgs.Length > 1 ? Int32.Parse(p_asArgs[1]) : 2000;
            int iInterval = p_asArgs.Length > 2 ? Int32.Parse(p_asArgs[2]) : 1000;

            TcpListener oListener = new TcpListener(IPAddress.Loopback, iPort);
            oListener.Start();
            Console.WriteLine("LB452 stand-in listening on 127.0.0.1:" + iPort);
            while (true)
            {
                TcpClient oClient = oListener.AcceptTcpClient();
                Thread oThread = new Thread(() => sendLines(oClient, asLines, iInterval));
                oThread.IsBackground = true;
                oThread.Start();
            }
        }

        private static void sendLines(TcpClient p_oClient, string[] p_asLines, int p_iInterval)
        {
            try
            {
                using (p_oClient)
                using (StreamWriter oWriter = new StreamWriter(p_oClient.GetStream()))
                {
                    for (int i = 0; i < p_asLines.Length; i++)
                    {
                        if (i > 0)
                            Thread.Sleep(p_iInterval);
                        oWriter.WriteLine(p_asLines[i]);
                        oWriter.Flush();
                    }
                }
            }
            catch (IOException)
            {
                // The viewer disconnected.
            }
        }
    }
}
