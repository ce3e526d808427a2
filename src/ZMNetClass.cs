/*
 * Talks to a network printer over TCP. It either sends a raw byte payload on port 9100, or queries
 * port 59100 for a status and turns the reply into an integer code. Both public methods connect
 * asynchronously and block on one ManualResetEvent, which each callback sets when its step
 * finishes or fails. The caller resets that event before each step and waits on it with the same
 * timeout. Received bytes collect in a shared list through a fixed buffer, so an instance's event,
 * list and buffer serve one request at a time. Failures become negative codes or false, and a
 * created socket is closed on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RFIDCalibration
{
    public class ZMNetClass
    {
        /// <summary>
        /// Set by ConnectCallback, SendCallback and ReceiveCallback, and reset by the caller before
        /// each asynchronous step, so that a wait sees only the step just started.
        /// </summary>
        private ManualResetEvent connectDone;
        private List<byte> receivedData;
        private byte[] receiveBuffer;

        /// <summary>
        /// Returns -201 for a null or empty address and -202 if the connect does not finish
        /// connected within timeoutms. Returns -203 on any exception, such as an unparsable
        /// address, and -204 if the send times out or no usable reply arrives. Otherwise it returns
        /// the value taken from the reply.
        /// </summary>
        public int GetPrinterStatusByNet(string printerip, int timeoutms)
        {
            if (string.IsNullOrEmpty(printerip))
            {
                return -201;
            }

            string printerStatus = "";
            Socket socket = null;

            try
            {
                IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Parse(printerip), 59100);
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.SendTimeout = timeoutms;
                socket.ReceiveTimeout = timeoutms;

                connectDone.Reset();
                socket.BeginConnect(remoteEndPoint, ConnectCallback, socket);

                // The callback sets the event even when EndConnect throws, so Connected is checked
                // to tell a failed connection from a successful one.
                if (connectDone.WaitOne(timeoutms, false) && socket.Connected)
                {
                    connectDone.Reset();
                    byte[] outbuffer = Encoding.ASCII.GetBytes(StringResources.StringTable.Get(42866));
                    socket.BeginSend(outbuffer, 0, outbuffer.Length, SocketFlags.None, SendCallback, socket);
                    if (!connectDone.WaitOne(timeoutms, false))
                    {
                        return -204;
                    }

                    // Cleared before receiving so that bytes left from an earlier call are not
                    // mixed into this reply.
                    receivedData.Clear();
                    connectDone.Reset();
                    socket.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, ReceiveCallback, socket);

                    // A timeout or an empty reply leaves printerStatus empty, which gives -204
                    // below.
                    if (connectDone.WaitOne(timeoutms, false) && receivedData.Count > 0)
                    {
                        string data = Encoding.UTF8.GetString(receivedData.ToArray());
                        if (!string.IsNullOrEmpty(data))
                        {
                            printerStatus = data;
                        }
                    }

                    socket.Shutdown(SocketShutdown.Both);

                    int result = -204;
                    if (!string.IsNullOrEmpty(printerStatus))
                    {
                        try
                        {
                            result = int.Parse(printerStatus);
                        }
                        catch
                        {
                            // A reply that is not a number returns the code of its first character
                            // instead; for example, a reply "A" gives 65.
                            result = Encoding.ASCII.GetBytes(printerStatus)[0];
                        }
                    }
                    return result;
                }
                return -202;
            }
            catch (Exception)
            {
                return -203;
            }
            finally
            {
                if (socket != null)
                {
                    socket.Close();
                }
            }
        }

        /// <summary>
        /// Connects to port 9100 and sends data in one blocking Send. Returns true only when the
        /// connection finished in time and Send did not throw, and false for an empty address, a
        /// timeout or any exception.
        /// </summary>
        public bool SendBytestoPrinterByNet(string printerip, byte[] data, int timeoutms)
        {
            if (printerip == null || printerip.Length == 0)
            {
                return false;
            }

            Socket socket = null;
            try
            {
                IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Parse(printerip), 9100);
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.SendTimeout = timeoutms;
                socket.ReceiveTimeout = timeoutms;

                connectDone.Reset();
                socket.BeginConnect(remoteEndPoint, ConnectCallback, socket);

                if (connectDone.WaitOne(timeoutms, false) && socket.Connected)
                {
                    socket.Send(data);
                    socket.Shutdown(SocketShutdown.Both);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (socket != null)
                {
                    socket.Close();
                }
            }
        }

        /// <summary>
        /// Sets the event even if EndConnect throws, so the waiting caller wakes without sitting
        /// out the whole timeout.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                client.EndConnect(ar);
            }
            catch (Exception)
            {
            }
            finally
            {
                connectDone.Set();
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                client.EndSend(ar);
            }
            catch (Exception)
            {
            }
            finally
            {
                connectDone.Set();
            }
        }

        /// <summary>
        /// Appends the bytes read to receivedData. A read that fills the whole 1024-byte buffer may
        /// have more behind it, so another receive is started. A shorter read, zero bytes or an
        /// exception ends the reply and sets the event. For example, 1500 bytes arrive as 1024 and
        /// then 476, and the event is set after the second read.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                Socket client = (Socket)ar.AsyncState;
                int bytesRead = client.EndReceive(ar);
                if (bytesRead > 0)
                {
                    for (int i = 0; i < bytesRead; i++)
                    {
                        receivedData.Add(receiveBuffer[i]);
                    }
                    if (bytesRead == receiveBuffer.Length)
                    {
                        client.BeginReceive(receiveBuffer, 0, receiveBuffer.Length, SocketFlags.None, ReceiveCallback, client);
                        return;
                    }
                    else
                    {
                        connectDone.Set();
                        return;
                    }
                }
                else
                {
                    connectDone.Set();
                    return;
                }
            }
            catch (Exception)
            {
                connectDone.Set();
            }
        }

        public ZMNetClass()
        {
            // Starts unsignalled, so the first wait blocks until a callback sets it.
            connectDone = new ManualResetEvent(false);
            receivedData = new List<byte>();
            receiveBuffer = new byte[1024];
        }
    }
}
