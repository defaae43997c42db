using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

// This script is used to handle all communication between this application and the robot

namespace WpfApplication1
{
    /// <summary>
    /// Serves one robot connection at a time on the given listening socket, answering each receive
    /// with a single send.
    /// </summary>
    public class SocketHandler
    {
        // createing relevant variable for this class
        private Socket listeningSocket;
        private MainWindow myWindow;
        public string sendLeftMotorSpeed;
        public string sendRightMotorSpeed;
        public string gamepadSpeedLeftForwardString;
        public string gamepadSpeedLeftReverseString;

        // storing the listening socket and the main window
        public SocketHandler(Socket listeningSocket, MainWindow myWindow)
        {
            this.listeningSocket = listeningSocket;
            this.myWindow = myWindow;
        }

        // listening to the socket to check tehres more than 0 bytes of data recieved on that particular socket
        public void startListening() // start communication to start listening
        {
            // The buffer holds exactly one frame. A longer transmission arrives over several
            // Receive calls.
            byte[] receivedMessageBytes = new byte[80]; // create byte size to store what is being received
            byte[] sendMessageBytes = new byte[24]; // create byte size to store what is being sent
            Socket connectionHandlingSocket = null; // setting socket connection to none
            // After a socket failure, go back to waiting for the next connection. Exceptions other
            // than SocketException are not caught here.
            while (true)// while loop to constantly listen for incomming statements
            {
                try
                {
                    connectionHandlingSocket = listeningSocket.Accept(); // accept incoming statements

                    // If the robot sends nothing for 5000 ms, Receive throws a SocketException
                    // with TimedOut. That lands in the catch below and the loop goes back to
                    // Accept.
                    connectionHandlingSocket.ReceiveTimeout = 5000; // wait 5 seconds before time out

                    // get the incomming clients IP address
                    IPAddress ip = ((IPEndPoint)connectionHandlingSocket.RemoteEndPoint).Address; 
                    myWindow.log("Client Connected: " + ip);
                    
                    // CREATE VARIABLES TO REFERENCE DIFFERENT PIECES OF DATA
                    String receivedMessage = null;
                    String sendMessage = null;

                    // This loop only ends through an exception, so only one client is served at a
                    // time.
                    while (true)
                    {
                        Array.Clear(receivedMessageBytes, 0, receivedMessageBytes.Length); // clear arrays
                        int numberOfBytes = connectionHandlingSocket.Receive(receivedMessageBytes); // get the bnumber of bytes of data host has transmitted.

                        receivedMessage = Encoding.ASCII.GetString(receivedMessageBytes, 0, numberOfBytes); // convert the bytes to a string
                        // A full frame is exactly 80 ASCII characters, split into ten fixed
                        // 8-character fields. ASCII decoding gives one character per byte, so this
                        // test equals numberOfBytes == 80. Shorter reads update nothing, but a
                        // reply is still sent below.
                        if(receivedMessage.Length == 80) // only do this section if we receive full data frame
                        {
                            // Field offsets step by 8: error 0-7, battery 8-15, and so on up to
                            // camera voltage at 72-79.
                            myWindow.setErrorNumber(receivedMessage.Substring(0, 8));
                            myWindow.setBatteryVoltage(receivedMessage.Substring(8, 8));
                            myWindow.setrmCurrent(receivedMessage.Substring(16, 8));
                            myWindow.setlmCurrent(receivedMessage.Substring(24, 8));
                            myWindow.setDeltaX(receivedMessage.Substring(32, 8));
                            myWindow.setDeltaY(receivedMessage.Substring(40, 8));
                            myWindow.setDeltaZ(receivedMessage.Substring(48, 8));
                            myWindow.setArduinoVoltage(receivedMessage.Substring(56, 8));
                            myWindow.setRouterVoltage(receivedMessage.Substring(64, 8));
                            myWindow.setCameraVoltage(receivedMessage.Substring(72, 8));
                        }

                        // send back to client 
                        string commandString = myWindow.sendCommandString;
                        string leftMotorSpeed = myWindow.sendLeftMotorSpeed; // left motor value string
                        string rightMotorSpeed = myWindow.sendRightMotorSpeed; // right motor value string
                        // The concatenation order (left speed, right speed, command) is the byte
                        // order the client receives.
                        sendMessage = leftMotorSpeed + rightMotorSpeed + commandString; // create string to send
                        sendMessageBytes = Encoding.ASCII.GetBytes(sendMessage); // convert string into a set of bytes to send
                        // One reply goes out after every Receive, so the robot gets a command back
                        // for each read, whether or not the frame was complete.
                        connectionHandlingSocket.Send(sendMessageBytes); // send data to the client

                        int messageSendLength = sendMessageBytes.Length; // get number of byttes of the send data

                        myWindow.bufferMessage("Message send, lenght: " + messageSendLength + "bytes / Message received, length: " + numberOfBytes + "bytes");
                    }
                }
                catch (SocketException socketEx) // catch if socket exceptiuon error has been thrown and if so do the following
                { 
                    // try disconnect and display dissconnect text on information window
                    // only do so if had made a connection in the first place
                    if (connectionHandlingSocket != null)
                    {
                        // Disconnect is attempted only while still connected. Close runs either
                        // way to release the socket.
                        if (connectionHandlingSocket.Connected) // check that is connecvted
                            connectionHandlingSocket.Disconnect(false); // disconned if so
                        connectionHandlingSocket.Close();
                        myWindow.log("Connection Failed");

                        // send defaults back to main window
                        myWindow.setBatteryVoltage("0");
                        myWindow.setrmCurrent("0");
                        myWindow.setlmCurrent("0");
                        myWindow.setDeltaX("0");
                        myWindow.setDeltaY("0");
                        myWindow.setDeltaZ("0");
                        myWindow.setArduinoVoltage("0");
                        myWindow.setRouterVoltage("0");
                        myWindow.setCameraVoltage("0");

                        // depending on what error has happepend log the required text
                        if(socketEx.SocketErrorCode == SocketError.TimedOut)
                        {
                            myWindow.errorLog(DateTime.Now.ToString() + " The connection attempt timed out, or the connected host has failed to respond. Please try the connection again or restart the application or the robot." + Environment.NewLine);
                        }

                        if (socketEx.SocketErrorCode == SocketError.ConnectionAborted)
                        {
                            myWindow.errorLog(DateTime.Now.ToString() + " The robot is refusing the connection. PLease restart the robot." + Environment.NewLine);
                        }

                        if (socketEx.SocketErrorCode == SocketError.HostDown)
                        {
                            myWindow.errorLog(DateTime.Now.ToString() + " The robot is shutdown, please switch on the robot." + Environment.NewLine);
                        }

                        if (socketEx.SocketErrorCode == SocketError.SocketError)
                        {
                            myWindow.errorLog(DateTime.Now.ToString() + " An unespecific connection error has occurred. Please restart eha pplication and try again." + Environment.NewLine);
                        }
                        
                    }
                }
            }
        }
    }
}
