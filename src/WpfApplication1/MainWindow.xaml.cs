using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace WpfApplication1
{
    public partial class MainWindow : Window
    {
        // csak akkor engedélyezi az app UI elemekhez hoozzáférést, ha atMainWindow a felsőbbrend threadban van elindítva
        public delegate void errorLogCallBack(string errorLogLine);

        /// <summary>
        /// Each delegate type matches one UI setter's signature. This lets the setter re-invoke
        /// itself through Dispatcher.Invoke when called from a non-UI thread.
        /// </summary>
        public delegate void logCallBack(string logLine);

        public delegate void bufferMessageCallBack(string bufferMessageLine);

        public delegate void cameraLogCallBack(string cameraLogLine);

        public delegate void setErrorNumberCallBack(string errorNumber);

        public delegate void setBatteryVoltageCallBack(string batteryVoltage);

        public delegate void setlmCurrentCallBack(string lmCurrent);

        public delegate void setrmCurrentCallBack(string rmCurrent);

        public delegate void setDeltaXCallBack(string deltaX);

        public delegate void setDeltaYCallBack(string deltaY);

        public delegate void setDeltaZCallBack(string deltaZ);

        public delegate void setArduinoVoltageCallBack(string arduinoVoltage);

        public delegate void setRouterVoltageCallBack(string routerVoltage);

        public delegate void setCameraVoltageCallBack(string cameraVoltage);

        public delegate void setGamepadSpeedLeftForwardCallBack(string gamepadSpeedLeftForward);

        public delegate void setGamepadSpeedRightForwardCallBack(string gamepadSpeedRightForward);
        
        private Ozeki.Media.Video.Controls.VideoViewerWPF videoViewerWpf;
        private Ozeki.Media.MediaHandlers.Video.BitmapSourceProvider provider;
        private Ozeki.Media.IPCamera.IIPCamera ipCamera;
        private Ozeki.Media.MediaHandlers.MediaConnector connector;
       
        private Socket listeningSocket;
        private Thread serverThread;
        public bool listening;
        private bool ipCameraConnected;

        private bool gamepadConnectionStatus;
        public bool headlightStatus;
        public bool sleepCameraModeStatus;
        public string sendCommandString;
        private double leftJoystickSpeed;
        private double rightJoystickSpeed;

        List<AForge.Controls.Joystick.DeviceInfo> devices = AForge.Controls.Joystick.GetAvailableDevices();
        AForge.Controls.Joystick joystick;
        private DispatcherTimer dispatcherTimer;

        public string sendLeftMotorSpeed;
        public string sendRightMotorSpeed;

        public MainWindow()
        {

            // InitializeComponent must run first, because SetVideoViewer adds the viewer to
            // CameraBox, which the XAML creates.
            this.InitializeComponent();
            listening = false;
            ipCameraConnected = false;
            gamepadConnectionStatus = false;
            headlightStatus = false;
            sleepCameraModeStatus = false;
            // All three outgoing strings start as eight zeros, the same form the setters produce
            // for lights off, sleep off and motors stopped.
            sendCommandString = "00000000";
            sendLeftMotorSpeed = "00000000";
            sendRightMotorSpeed = "00000000";
            connector = new Ozeki.Media.MediaHandlers.MediaConnector();
            provider = new Ozeki.Media.MediaHandlers.Video.BitmapSourceProvider();
            // The provider is attached to the viewer here. Frames only arrive after the camera's
            // video channel is connected to the provider in connectIPCameraButton.
            SetVideoViewer();
        }
        /// <summary>
        /// <c > videoViewerWpf) hozzáad egy "Ozeki.Media.Video.Controls.VideoViewerWPF" objektumot, 
        /// amely képes eseményeket fogadni és megjeleníteni azokat egy videóban, 
        /// majd provider-t (olyan objektum, amely szolgáltat képeket egy kamerán) hozzárendeli videoViewerWpf.SetImageProvider-jéhez
        ///  hogy a megfelelő képeket jelenítse meg </c>
        /// 
        /// </summary>
        private void SetVideoViewer()
        {
            videoViewerWpf = new Ozeki.Media.Video.Controls.VideoViewerWPF()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Background = Brushes.Black,
            };
            // The viewer stretches to fill CameraBox and shows black until frames arrive.
            CameraBox.Children.Add(videoViewerWpf);
            this.videoViewerWpf.SetImageProvider(provider);
        }
        /// <param name="sender"> kiküldött objektum forráskódja </param>
        /// <param name="e"> objektum típus, mely a kiküldött objektumot tárolja</param>
        /// <returns>
        /// <para>A visszatérési érték után felépül a kapcsolat az IP kamerával.</para>
        /// <c  > HostTextBox: Kamerának megadott IP </c>
        /// <c  > UserTextBox: Kamerához megadott felhasználói név </c>
        /// <c  > Password: Kamerához megadott jelszó </c>
        /// </returns>

        private void connectIPCameraButton(object sender, RoutedEventArgs e)
        {

            // The flag selects between connecting and disconnecting, and the button caption is
            // switched to match.
            if (!ipCameraConnected)
            {
                // Only UnauthorizedAccessException is caught. Any other exception from the
                // factory, Connect or Start propagates to the caller.
                try
                {
                    string host = HostTextBox.Text;
                    string user = UserTextBox.Text;
                    string password = Password.Password;
                    ipCamera = Ozeki.Media.IPCamera.IPCameraFactory.GetCamera(host, user, password, false);
                    // Ha a ipCamera változó null, akkor nem csatlakozik kamera
                    if (ipCamera == null)
                    {
                        cameraLog("Any available camera, please connect a camera");
                        return;
                    }
                    ipCameraConnected = true;
                    connector.Connect(ipCamera.VideoChannel, provider);
                    ipCamera.Start();
                    this.videoViewerWpf.Start();
                    this.IPCameraButton.Content = "Disconnect";

                }
                catch (UnauthorizedAccessException)
                {
                    cameraLog("Non data inserted");
                    errorLog("Camera proba");
                }
            }
            else
            {
                ipCameraConnected = false;
                this.videoViewerWpf.Stop();
                cameraLog("Disconnecting");
                ipCamera.Disconnect();
                ipCamera.Dispose();
                connector.Disconnect(ipCamera.VideoChannel, provider);
                cameraLog("Disconnected");
                this.IPCameraButton.Content = "Connect";
            }
        }
        /// <param name="errorLogLine">A hiba naplófájlnak küldött üzenet</param>
        /// <remarks> 
        /// <para >
        /// Ez a kód definiál egy "errorLog" metódust, amely hozzáfűz egy sztringet egy "logErrorTextBox" szövegdobozhoz. 
        /// Ha a metódust nem a fő szálon hívták meg, akkor meghívja a főszál UI diszpécsálóját, hogy hívja újra a metódust, 
        /// így biztosítja, hogy a UI jelenítési műveletek csak a UI szálon történjenek. Ez egy általános megoldás ablak alapú alkalmazásokhoz, 
        /// biztosítva, hogy a UI frissítések megfelelően ütemezve legyenek és ne zavarják más a szálakat  
        /// </para>
           /// <para> 
           /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
           /// </para>
        ///</remarks>
        public void errorLog(string errorLogLine)
        {
            // Dispatcher.Invoke is synchronous, so a background caller waits until the UI thread
            // has run the method. errorLog appends, unlike log, bufferMessage and cameraLog, which
            // replace the text. Callers therefore add Environment.NewLine themselves.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new errorLogCallBack(errorLog),
           new object[] { errorLogLine });
            }
            else
            {
                logErrorTextBox.Text = logErrorTextBox.Text + errorLogLine;
            }
        }
        /// <param name="logLine"> A log üzenet string</param>
        /// <remarks>
        /// <para>
        /// Ez egy általános megoldás ablakalapú alkalmazásokhoz, biztosítva, hogy a UI frissítések megfelelően legyenek ütemezve és ne zavarják más a szálakat
        /// <c > log ()</c> ez a kód a naplófájlnak küldött üzeneteket máshova logolja
        /// </para>
        /// <para>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke.
        /// </para>
        /// </remarks>
        public void log(string logLine)
        {
            // Ellenőrzi, hogy a szálnak van e hozzáférése 
            if (!this.Dispatcher.CheckAccess())
            {
                // Invoke , hogy delegate-t küldjön a szálasnak, amely referencia a funkcióra (this.log), így ekkor a funkció a  a szálabn hívódik meg
                this.Dispatcher.Invoke(new logCallBack(log),
           new object[] { logLine });
            }
            else
            {
                // This replaces the text rather than appending, so only the latest line is kept.
                logTextBox.Text = logLine;
            }
        }
        /// <param name="bufferMessageLine"> A megjelenített bufferMessage üzenet string</param>
        /// <remarks>
        /// <para>
        /// Ez egy általános megoldás ablakalapú alkalmazásokhoz, biztosítva, hogy a UI frissítések megfelelően legyenek ütemezve és ne zavarják más a szálakat.
        /// <c > bufferMessage () </c> ez a kód a bejövő üzeneteket megjeleníti a főablakban
        /// </para>
        /// <para>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke.
        /// </para>
        /// </remarks>
        public void bufferMessage(string bufferMessageLine)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new bufferMessageCallBack(bufferMessage),
           new object[] { bufferMessageLine });
            }
            else
            {
                // Only the latest buffer message is kept.
                bufferMessageTextBox.Text = bufferMessageLine;
            }
        }

        public void cameraLog(string cameraLogLine)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new cameraLogCallBack(cameraLog),
                    new object[] { cameraLogLine });
            }
            else
            {
                // Only the latest camera message is kept.
                cameraLogTextBox.Text = cameraLogLine;
            }
        }
        /// <param name="errorNumber">A robotból kapott hiba szám</param>
        /// <remarks>
        /// <para>
        /// <c >setErrorNumber()</c> Ez a funkció az elküldött hibaszámot dolgoza fel és tárolja el 
        /// </para>
        /// <para>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
        /// </para>
        /// </remarks>
        public void setErrorNumber(string errorNumber)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                // Because the call is marshalled with Invoke, a modal MessageBox shown below keeps
                // the calling thread waiting until the user dismisses it.
                this.Dispatcher.Invoke(new setErrorNumberCallBack(setErrorNumber),
                            new object[] { errorNumber });
            }
            else
            {
                int _errorNumber;
                // Only 0..99 passes. 0 and 11..99 are accepted with no output, and 1..10 are
                // logged. Non-numeric, negative and 100-or-more values log an invalid-number line.
                if (Int32.TryParse(errorNumber, out _errorNumber) && (_errorNumber >= 0) && (_errorNumber <= 99))
                {
                    switch (_errorNumber)
                    {
                        case 0:

                            break;
                        case 1:
                            errorLog(DateTime.Now.ToString() + " I2C communication error, start byte or data packet size incorrect" + Environment.NewLine);
                            break;
                        case 2:
                            errorLog(DateTime.Now.ToString() + " I2C communication error, PWM frequency was incorrect value" + Environment.NewLine);
                            break;
                        case 3:
                            errorLog(DateTime.Now.ToString() + " Speed for motors was incorrect value" + Environment.NewLine);
                            break;
                        case 4:
                            errorLog(DateTime.Now.ToString() + " Acceleration values were not correct" + Environment.NewLine);
                            break;
                        case 5:
                            errorLog(DateTime.Now.ToString() + " I2C communication error, low battery value was incorrect value" + Environment.NewLine);
                            break;
                        case 6:
                            errorLog(DateTime.Now.ToString() + " I2C communication error, slave addres was not 0 - 127" + Environment.NewLine);
                            break;
                        case 7:
                            errorLog(DateTime.Now.ToString() + " I2C communication error, speed cloack was not 100kHz or 400kHz" + Environment.NewLine);
                            break;
                        case 8:
                            errorLog(DateTime.Now.ToString() + " The power supply for main controller is not correct." + Environment.NewLine);
                            MessageBox.Show("The power supply for main controller is not correct.  /n /r Robot will shut down for own protection", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                            break;
                        case 9:
                            errorLog(DateTime.Now.ToString() + " The power supply for router is not correct." + Environment.NewLine);
                            MessageBox.Show("The power supply for router is not correct.  /n /r Robot will shut down for own protection", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                            break;
                        case 10:
                            // The IP camera power alert is suppressed while camera sleep mode is
                            // on.
                            if (!sleepCameraModeStatus)
                            {
                                errorLog(DateTime.Now.ToString() + " The power supply for IP camera is not correct." + Environment.NewLine);
                                MessageBox.Show("The power supply for router is not correct. /n /r Camera will shut down for own protection", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                            break;
                        default:

                            break;
                    }
                }
                else
                {
                    errorLog(DateTime.Now.ToString() + " Invalid error number received" + Environment.NewLine);
                }
            }
        }
        /// <param name="batteryVoltage">A battery voltage (Akkumulátor feszültség) értéke sztringben elküldve</param>
        /// <remarks>
        /// Ez a funkció a battery voltage értékét dolgozza fel 0.00-30.00ig 
        /// <c  >setBatteryVoltage ()</c>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
        /// </remarks>

        public void setBatteryVoltage(string batteryVoltage)
        {
            // Ha app-ot több szálosítottuk és megprobálunk az app-nak valamilyen üzenetét küldeni és a megfelelő eseményeket végrehajtatni , csak a UI szálon lehet frissíteni 
            // .CheckAccess() azt ellenőrzi, hogy a hívó szál a Dispatcher (UI) szála-e
            if (!this.Dispatcher.CheckAccess())
            {
                //Ha nem a megfelelő threaden vagyunk akkor a Dispatcher.Invoke-val tudunk a setBatteryVoltage-nak visszatérni  
                // Ez azt jelenti hogy a Dispatcher.Invoke kényszeríti a UI update-t és futtatja a UI thread-en, de csak akkor hogyha Dispatcher nem ugyan azon a threadon van mint a UI thread  
                this.Dispatcher.Invoke(new setBatteryVoltageCallBack(setBatteryVoltage),
                new object[] { batteryVoltage });
            }
            else
            {
                double _batteryVoltage; // megfelelő változó létrehozása 
                // Accepted range is 0..3000 hundredths of a volt, which is 0.00 to 30.00 V.
                if (Double.TryParse(batteryVoltage, out _batteryVoltage) && (_batteryVoltage >= 0) && (_batteryVoltage <= 3000)) // a TryParse megpróbálja a kapott batteryVoltage értéket double-re változtatni
                {
                    _batteryVoltage = (_batteryVoltage / 100); // a kapott érték századvoltban érkezik, ezért elosztom 100-zal (pl 740 - 7.40)
                    _batteryVoltage = Math.Round(_batteryVoltage, 1); // kerekítjük ha van a számnak nem kívánt eldobandó tizedesjegye (pl 7.4567 - 7.5)
                    batteryVoltage = _batteryVoltage.ToString(); // ToString() kellmert másképp nem fogjuk tudni ezt az értéket megjeleníteni labelek szövegként  
                    this.batteryVoltageTextBox.Text = batteryVoltage + "V"; // text-es labelt frissiteni  
                    this.batteryVoltageProgressBar.Value = _batteryVoltage; // progress-bart frissiteni  
                    // Bands compare the rounded value. 7.4 and above is green with normal text,
                    // 6.8 up to 7.4 is orange with bold text, and below 6.8 is red with red bold
                    // text. Example: 736 becomes 7.36, rounds to 7.4, and is green. Every branch
                    // sets all four properties, so no styling carries over from a previous band.
                    if (_batteryVoltage >= 7.4)
                    {

                        this.batteryVoltageProgressBar.Background = Brushes.White;
                        this.batteryVoltageProgressBar.Foreground = Brushes.Green;
                        this.batteryVoltageTextBox.FontWeight = FontWeights.Normal;
                        this.batteryVoltageTextBox.Foreground = Brushes.Black;
                    }
                    else if ((_batteryVoltage) >= 6.8 && (_batteryVoltage) < 7.4)
                    {
                        this.batteryVoltageProgressBar.Background = Brushes.White;
                        this.batteryVoltageProgressBar.Foreground = Brushes.Orange;
                        this.batteryVoltageTextBox.FontWeight = FontWeights.UltraBold;
                        this.batteryVoltageTextBox.Foreground = Brushes.Black;
                    }
                    else if ((_batteryVoltage) < 6.8)
                    {
                        this.batteryVoltageProgressBar.Background = Brushes.White;
                        this.batteryVoltageProgressBar.Foreground = Brushes.Red;
                        this.batteryVoltageTextBox.FontWeight = FontWeights.UltraBold;
                        this.batteryVoltageTextBox.Foreground = Brushes.Red;
                    }
                }
                else
                {
                    errorLog(DateTime.Now.ToString() + " Invalid voltage value received" + Environment.NewLine);
                }
            }
        }
        /// <param name="lmCurrent">A bal motor áram value értéket vezérlő</param>
        /// <remarks>
        /// Ez a funkció a left motor currnets (bal motor áram) értékét dolgozza fel 0.0-25.0 ig
        /// <c  >setlmCurrent ()</c>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
        /// </remarks>
        public void setlmCurrent(string lmCurrent)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new setlmCurrentCallBack(setlmCurrent),
                new object[] { lmCurrent });
            }
            else
            {
                double _lmCurrent;
                if (Double.TryParse(lmCurrent, out _lmCurrent) && (_lmCurrent >= 0) && (_lmCurrent <= 25000))
                {
                    // The reading is forced to 0 whenever the left speed display reads exactly
                    // "0", which depends on SpeedLeftShow writing "0" inside its dead zone.
                    // Otherwise the raw value, accepted from 0 to 25000, is divided by 1000 and
                    // rounded to one decimal. Example: 12345 becomes 12.3.
                    if (gamepadSpeedLFTextBlock.Text == "0")
                    {
                        _lmCurrent = 0;
                    }
                    else
                    {
                        _lmCurrent = (_lmCurrent / 1000);
                        _lmCurrent = Math.Round(_lmCurrent, 1);
                    }
                    lmCurrent = _lmCurrent.ToString();
                    rightMotorsCurrentTextBox.Text = lmCurrent + "A";
                }
                else
                {
                    errorLog(DateTime.Now.ToString() + " Invalid right motors current value received" + Environment.NewLine);
                }
            }
        }
        /// <param name="rmCurrent">A jobb motor áram value értéket vezérlő</param>
        /// <remarks>
        /// Ez a funkció a jobb motor áram (right motor current) értékét dolgozza fel 0.0-25.0 ig
        /// <c  >setrmCurrent ()</c>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
        /// </remarks>
        public void setrmCurrent(string rmCurrent)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new setrmCurrentCallBack(setrmCurrent),
                new object[] { rmCurrent });
            }
            else
            {
                double _rmCurrent;
                if (Double.TryParse(rmCurrent, out _rmCurrent) && (_rmCurrent >= 0) && (_rmCurrent <= 25000))
                {
                    // The reading is forced to 0 whenever the right speed display reads exactly
                    // "0". Otherwise the raw value is divided by 1000 and rounded to one decimal.
                    // Example: 4560 becomes 4.6.
                    if (gamepadSpeedRFTextBlock.Text == "0")
                    {
                        _rmCurrent = 0;
                    }
                    else
                    {
                        _rmCurrent = (_rmCurrent / 1000);
                        _rmCurrent = Math.Round(_rmCurrent, 1);
                    }
                    rmCurrent = _rmCurrent.ToString();
                    leftMotorsCurrentTextBox.Text = rmCurrent + "A";
                }
                else
                {
                    errorLog(DateTime.Now.ToString() + " Invalid right motors current value received" + Environment.NewLine);
                }
            }
        }

        /// <param name="deltaX">x-tengelyen haladás értékét vezérlő</param>
        /// <remarks>
        /// Ez a funkció a x-tengelyen haladás (delta X) értékét dolgozza fel
        /// <c  >setDeltaX ()</c>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
        /// </remarks>
        public void setDeltaX(string deltaX)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new setDeltaXCallBack(setDeltaX),
                       new object[] { deltaX });
            }
            else
            {
                double _deltaX;
                if (Double.TryParse(deltaX, out _deltaX) && (_deltaX >= 0) && (_deltaX <= 1023))
                {
                    // Acceleration shows 0 only when both speed displays read exactly "0".
                    // Otherwise the raw value, accepted from 0 to 1023, is divided by the constant
                    // and rounded to one decimal. Example: 1023 gives 61.4, and 500 gives 30.0,
                    // displayed as "30".
                    if ((gamepadSpeedLFTextBlock.Text == "0") && (gamepadSpeedRFTextBlock.Text == "0"))
                    {
                        _deltaX = 0;
                    }
                    else
                    {
                        _deltaX = (_deltaX / 16.659725189208984);
                        _deltaX = Math.Round(_deltaX, 1);
                    }
                    deltaX = _deltaX.ToString();
                    xAccelerationTextBox.Text = deltaX + "m/s" + Convert.ToChar(178).ToString();
                }
                else
                {
                    errorLog(DateTime.Now.ToString() + " Invalid x-axis acceleration value received " + Environment.NewLine);
                }
            }
        }
        /// <param name="deltaY">y-tengelyen haladás értékét vezérlő</param>
        /// <remarks>
        /// Ez a funkció a y-tengelyen haladás (delta Y) értékét dolgozza fel
        /// <c  >setDeltaY ()</c>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
        /// </remarks>
        public void setDeltaY(string deltaY)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new setDeltaYCallBack(setDeltaY),
                       new object[] { deltaY });
            }
            else
            {
                double _deltaY;
                if (Double.TryParse(deltaY, out _deltaY) && (_deltaY >= 0) && (_deltaY <= 1023))
                {
                    // Same rule as the X axis: zeroed only when both speed displays read "0",
                    // otherwise scaled from 0..1023 and rounded to one decimal.
                    if ((gamepadSpeedLFTextBlock.Text == "0") && (gamepadSpeedRFTextBlock.Text == "0"))
                    {
                        _deltaY = 0;
                    }
                    else
                    {
                        _deltaY = (_deltaY / 16.659725189208984);
                        _deltaY = Math.Round(_deltaY, 1);
                    }
                    deltaY = _deltaY.ToString();
                    yAccelerationTextBox.Text = deltaY + "m/s" + Convert.ToChar(178).ToString();
                }
                else
                {
                    errorLog(DateTime.Now.ToString() + " Invalid y-axis acceleration value received" + Environment.NewLine);
                }
            }
        }
        /// <param name="deltaZ">z-tengelyen haladás értékét vezérlő</param>
        /// <remarks>
        /// Ez a funkció a z-tengelyen haladás (delta Z) értékét dolgozza fel
        /// <c  >setDeltaZ ()</c>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
        /// </remarks>
        public void setDeltaZ(string deltaZ)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new setDeltaZCallBack(setDeltaZ),
                       new object[] { deltaZ });
            }
            else
            {
                double _deltaZ;
                if (Double.TryParse(deltaZ, out _deltaZ) && (_deltaZ >= 0) && (_deltaZ <= 1023))
                {
                    // Same rule as the X axis: zeroed only when both speed displays read "0",
                    // otherwise scaled from 0..1023 and rounded to one decimal.
                    if ((gamepadSpeedLFTextBlock.Text == "0") && (gamepadSpeedRFTextBlock.Text == "0"))
                    {
                        _deltaZ = 0;
                    }
                    else
                    {
                        _deltaZ = (_deltaZ / 16.659725189208984);
                        _deltaZ = Math.Round(_deltaZ, 1);
                    }
                    deltaZ = _deltaZ.ToString();
                    zAccelerationTextBox.Text = deltaZ + "m/s" + Convert.ToChar(178).ToString();
                }
                else
                {
                    errorLog(DateTime.Now.ToString() + " Invalid z-axis acceleration value received" + Environment.NewLine);
                }
            }
        }
        /// <param name="arduinoVoltage">Az Arduino feszültség értéke</param>
        /// <remarks>
        /// Ez a funkció az Arduino feszültség értékével foglalkozik
        /// <c  >setArduinoVoltage ()</c>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
        /// </remarks>
        public void setArduinoVoltage(string arduinoVoltage)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new setArduinoVoltageCallBack(setArduinoVoltage),
                       new object[] { arduinoVoltage });
            }
            else
            {
                double _arduinoVoltage;
                // Accepted range is 0..999 hundredths of a volt.
                if (Double.TryParse(arduinoVoltage, out _arduinoVoltage) && (_arduinoVoltage >= 0) && (_arduinoVoltage <= 999))
                {
                    _arduinoVoltage = (_arduinoVoltage / 100);
                    _arduinoVoltage = Math.Round(_arduinoVoltage, 1);
                    arduinoVoltage = _arduinoVoltage.ToString();
                    arduinoVoltageTextBox.Text = arduinoVoltage + "V";
                    // The 8.5 threshold applies to the rounded value. Example: 846 becomes 8.46,
                    // rounds to 8.5, and stays black.
                    if (_arduinoVoltage < 8.5)
                    {
                        arduinoVoltageTextBox.Foreground = Brushes.Red;
                        arduinoVoltageTextBox.FontWeight = FontWeights.UltraBold;
                    }
                    else
                    {
                        arduinoVoltageTextBox.Foreground = Brushes.Black;
                        arduinoVoltageTextBox.FontWeight = FontWeights.Normal;
                    }
                }
                else
                {
                    errorLog(DateTime.Now.ToString() + " Invalid Arduino Voltage value received" + Environment.NewLine);
                }
            }
        }
        /// <param name="routerVoltage">A router feszültség értéke</param>
        /// <remarks>
        /// Ez a funkció az router feszültség értékével foglalkozik
        /// <c  >setRouterVoltage ()</c>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
        /// </remarks>
        public void setRouterVoltage(string routerVoltage)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new setRouterVoltageCallBack(setRouterVoltage),
                       new object[] { routerVoltage });
            }
            else
            {
                double _routerVoltage;
                // Accepted range is 0..500 hundredths of a volt.
                if (Double.TryParse(routerVoltage, out _routerVoltage) && (_routerVoltage >= 0) && (_routerVoltage <= 500))
                {
                    _routerVoltage = (_routerVoltage / 100);
                    _routerVoltage = Math.Round(_routerVoltage, 1);
                    routerVoltage = _routerVoltage.ToString();
                    routerVoltageTextBox.Text = routerVoltage + "V";
                    // The 4.5 threshold applies to the rounded value. Example: 447 becomes 4.47,
                    // rounds to 4.5, and stays black.
                    if (_routerVoltage < 4.5)
                    {
                        routerVoltageTextBox.Foreground = Brushes.Red;
                        routerVoltageTextBox.FontWeight = FontWeights.UltraBold;
                    }
                    else
                    {
                        routerVoltageTextBox.Foreground = Brushes.Black;
                        routerVoltageTextBox.FontWeight = FontWeights.Normal;
                    }
                }
                else
                {
                    errorLog(DateTime.Now.ToString() + " Invalid Router Voltage value received" + Environment.NewLine);
                }
            }
        }
        /// <param name="cameraVoltage">A camera feszültség értéke</param>
        /// <remarks>
        /// Ez a funkció a kamera feszültség értékével foglalkozik
        /// <c  >setCameraVoltage ()</c>
        /// Ellenőrzi, hogy a Dispatcher-nek van-e hozzáférése az aktuális szálhoz. A Dispatcher-nek nincs korlátozása, amely megakadályozza a vele dolgozó hívó szálat abban, hogy hívást intézzen Invoke
        /// </remarks>
        public void setCameraVoltage(string cameraVoltage)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new setCameraVoltageCallBack(setCameraVoltage),
                       new object[] { cameraVoltage });
            }
            else
            {
                double _cameraVoltage;
                // Accepted range is 0..555 hundredths of a volt.
                if (Double.TryParse(cameraVoltage, out _cameraVoltage) && (_cameraVoltage >= 0) && (_cameraVoltage <= 555))
                {
                    _cameraVoltage = (_cameraVoltage / 100);
                    _cameraVoltage = Math.Round(_cameraVoltage, 1);
                    cameraVoltage = _cameraVoltage.ToString();
                    cameraVoltageTextBox.Text = cameraVoltage + "V";
                    // The 4.5 threshold applies to the rounded value. Example: 420 becomes 4.2,
                    // which turns the text red.
                    if (_cameraVoltage < 4.5)
                    {
                        cameraVoltageTextBox.Foreground = Brushes.Red;
                        cameraVoltageTextBox.FontWeight = FontWeights.UltraBold;
                    }
                    else
                    {
                        cameraVoltageTextBox.Foreground = Brushes.Black;
                        cameraVoltageTextBox.FontWeight = FontWeights.Normal;
                    }
                }
                else
                {
                    errorLog(DateTime.Now.ToString() + " Invalid Camera Voltage value received" + Environment.NewLine);
                }
            }
        }
        /// <param name="sender"> küldött objektum forráskódja</param>
        /// <param name="e"> objektum típus a küldött objektumot tárolja</param>
        /// <returns>
        /// <para>A kapcsolat megépítése a robottal TCP connectionon keresztül</para>
        /// <c  >portBox: a TCP port megadása ahova küldeni szeretnénk a kommunikációt, alapban 2000 </c>
        /// </returns>

        private void connectButtonTCPClick(object sender, System.EventArgs e)
        {
            if (!listening)
            {
                int port;
                bool isOkPort = int.TryParse(portBox.Text, out port);
                if (isOkPort)
                {
                    // A port that parses but is outside 1..65535 returns without any message.
                    if (port > 0 && port <= 65535)
                    {
                        IPAddress ip = IPAddress.Any;
                        IPEndPoint ipEnd = new IPEndPoint(ip, port);
                        this.listeningSocket = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                        try
                        {
                            this.listeningSocket.Bind(ipEnd);
                            // 10: korlátozott figyelő csatorna , a TCP összeköttetések befogadására (passziv megnyitás)
                            this.listeningSocket.Listen(10);
                        }
                        catch (SocketException socketEx)
                        {
                            // Closing the socket on failure releases it before returning, and the
                            // next attempt creates a new one.
                            this.listeningSocket.Close();
                            MessageBox.Show(socketEx.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;
                        }
                        // The public setters in this class check the dispatcher themselves, so
                        // they can be called from the server thread started here.
                        SocketHandler socketHandler = new SocketHandler(this.listeningSocket, this);
                        serverThread = new Thread(socketHandler.startListening);
                        serverThread.Start();
                        log(" Connection, listening on port " + port);
                        connectButtonTCP.Content = "Disconnect";
                        portBox.IsEnabled = false;
                        // listening is set only after the socket is bound, listening, and its
                        // handler thread has started. A failed Bind or Listen returns early and
                        // leaves the button in its Connect state so the user can retry.
                        listening = true;
                    }
                }
                else
                {
                    MessageBox.Show("Invalid port number", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else
            {
                this.listeningSocket.Close();
                this.serverThread.Abort();
                log("Connection stopped from user");
                // Each reset passes "0", which is within every range check. The displays then read
                // 0 V and 0 A, and the battery bar turns red because 0 is below 6.8. Both current
                // branches give 0, since 0/1000 is 0.
                setBatteryVoltage("0");
                setrmCurrent("0");
                setlmCurrent("0");
                setDeltaX("0");
                setDeltaY("0");
                setDeltaZ("0");
                setArduinoVoltage("0");
                setRouterVoltage("0");
                setCameraVoltage("0");
                connectButtonTCP.Content = "Connect";
                portBox.IsEnabled = true;
                listening = false;
            }

        }
        /// <param name="sender"> a kiküldött objektum forráskódja </param>
        /// <param name="e"> objektum típus, mely a kiküldött objektumot tárolja</param>
        /// <returns>
        /// <para> A robot lámpájának bekapcsolása a gomb lenyomásával.</para>
        /// <para> Ez valójában egy string összeállítása, amely után továbbküld az Arduinonak, a string összerakása a setCommandsSend () függvény segítségével </para>
        /// <c  >headlightStatus: fényszóró be- vagy kikapcsolása </c>
        /// </returns>
        private void headlightButtonClick(object sender, RoutedEventArgs e)
        {
            if (!headlightStatus)
            {
                headlightStatus = true;
                this.headlightButton.Content = "Switch\r  OFF\rLights";
                this.headlightButton.Foreground = Brushes.Red;
            }
            else
            {
                headlightStatus = false;
                this.headlightButton.Content = "Switch\r  ON\rLights";
                this.headlightButton.Foreground = Brushes.Black;

            }
            // The command string is rebuilt after the flag flips, so it matches the button state.
            setCommandsSend(headlightStatus, sleepCameraModeStatus);
        }
        /// <param name="sender"> küldött objektum forráskódja</param>
        /// <param name="e"> objektum típus a küldott objektumot tárolja</param>
        /// <returns>
        /// <para> A kamera alvó módjának be- és kikapcsolása a gomb lenyomásával.</para>
        /// <para> Ez valójában egy string összeállítása, amely után továbbküld az Arduinonak, a string összerakása a setCommandsSend () függvény segítségével </para>
        /// <c  >Sleep Mode Camera: kameradezaktiválás engededélyezése vagy tiltása</c>
        /// </returns>
        private void sleepCameraModeButtonClick(object sender, RoutedEventArgs e)
        {
            if (!sleepCameraModeStatus)
            {
                sleepCameraModeStatus = true;
                this.sleepCameraModeButton.Content = " Switch OFF\r   Camera\r Sleep Mode";
                this.sleepCameraModeButton.Foreground = Brushes.Red;

                // Az IP kamerával létesítendő kapcsolat nagyon fontos a szoftver megfelelő működéséhez
                if (!ipCameraConnected)
                {
                    // With no camera connected, the sleep flag is still written into the command
                    // string before returning.
                    cameraLog("Any available camera, please connect a camera");
                    setCommandsSend(headlightStatus, sleepCameraModeStatus);
                    return;
                }
                ipCameraConnected = false;
                videoViewerWpf.Stop();
                cameraLog("Disconnecting");
                ipCamera.Disconnect(); // kapcsolat bontása a kamerával
                ipCamera.Dispose(); // a kamera erőforrásainak felszabadítása
                // Energiagazdálkodás miatt szétkapcsoljuk a kamerát  és a koncolt 
                connector.Disconnect(ipCamera.VideoChannel, provider);
                cameraLog("Disconnected");
                // While sleep mode is on, the camera button is disabled so the stream cannot be
                // restarted. Turning sleep mode off enables the button again but does not
                // reconnect the camera.
                this.IPCameraButton.IsEnabled = false;
                this.IPCameraButton.Content = "Connect";
            }
            else
            {
                sleepCameraModeStatus = false;
                this.sleepCameraModeButton.Content = " Switch ON\r   Camera\r Sleep Mode";
                this.sleepCameraModeButton.Foreground = Brushes.Black;
                this.IPCameraButton.IsEnabled = true;
            }
            setCommandsSend(headlightStatus, sleepCameraModeStatus);
        }
        /// <param name="headlightStatus">fényszóró státusza -  bekapcsolt: igaz, kikapcsolt: hamis</param>
        /// <param name="sleepModeStatus">alvás mód státusza -  bekapcsolt: igaz, kikapcsolt: hamis</param>
        /// <remarks>
        /// Ez a funkció beállítja a főablak sendCommandString nevű string-jét
        /// <c >setCommandsSend() </c>
        /// </remarks>
        public void setCommandsSend(bool headlightStatus, bool sleepModeStatus)
        {
            // The parameters hide the fields with the same names, and callers pass those fields.
            // The last character is the sleep mode bit and the one before it is the headlight bit.
            // Both on gives "00000011", headlight only gives "00000010", and sleep only gives
            // "00000001".
            if ((headlightStatus == true) && (sleepModeStatus == true))
            {
                // Sent for headlights on and sleep mode on
                sendCommandString = "00000011";
            }
            else if ((headlightStatus == false) && (sleepModeStatus == true))
            {
                // Sent for sleep mode on and headlights off
                sendCommandString = "00000001";
            }
            else if ((headlightStatus == true) && (sleepModeStatus == false))
            {
                // Sent for sleep mode off and headlights on
                sendCommandString = "00000010";
            }
            else
            {
                // Sent for headlights and sleep mode off
                sendCommandString = "00000000";
            }
        }
        /// <param name="sender"> küldött objektum forráskódja</param>
        /// <param name="e"> objektum típus</param>
        /// <returns>
        /// <para> Ez egy olyan függyvény amely törli az hibákat a hiba naplófájlból </para>
        /// <c  >logErrorTextBox: hiba üzenet a hiba naplófájlból </c>
        /// </returns>
        private void clearLogerrorBoxClick(object sender, RoutedEventArgs e)
        {
            logErrorTextBox.Clear();
        }
        /// <param name="gamepadSpeedLeftForward">bal motor sebesség előre</param>
        /// <remarks>
        /// Ez a funkció <c >setGamepadSpeedLeftForward()</c> segít elküldeni a bal motorok értékeit 
        /// </remarks>
        public void setGamepadSpeedLeftForward(string gamepadSpeedLeftForward)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new setGamepadSpeedLeftForwardCallBack(setGamepadSpeedLeftForward),
                        new object[] { gamepadSpeedLeftForward });
            }
            else
            {
                gamepadSpeedLFTextBlock.Text = gamepadSpeedLeftForward;
            }
        }
        /// <param name="gamepadSpeedRightForward">jobb motor sebesség előre</param>
        /// <remarks>
        /// Ez a funkció <c >setGamepadSpeedRightForward()</c> segít továbbítani a robot felé a jobb motor értékeit 
        /// </remarks>
        public void setGamepadSpeedRightForward(string gamepadSpeedRightForward)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(new setGamepadSpeedRightForwardCallBack(setGamepadSpeedRightForward),
                        new object[] { gamepadSpeedRightForward });
            }
            else
            {
                gamepadSpeedRFTextBlock.Text = gamepadSpeedRightForward;
            }
        }
        /// <param name="sender"> küldött objektum forráskódja</param>
        /// <param name="e"> objektum típus</param>
        /// <remarks>
        /// <para>Ez a funkció üríti a droplist-tel vagy kiválasztja az eltároltakat</para>
        /// <c  >gamepadSelectionComboBoxCloseClick()</c>
        /// </remarks>
        public void gamepadSelectionComboBoxCloseClick(object sender, EventArgs e)
        {
            // With no choice made, clearing lets the next opening rebuild the list from scratch,
            // because the open handler only appends.
            if (gamepadSelectionComboBox.SelectedIndex == -1)
            {
                gamepadSelectionComboBox.Items.Clear();
            }
            else
            {
                // Disabling locks the chosen index, which later becomes the joystick ID.
                // Disconnecting the gamepad enables the box again.
                gamepadSelectionComboBox.IsEnabled = false;
            }
        }
        /// <param name="sender"> küldött objektum forráskódja</param>
        /// <param name="e"> objektum típus </param>
        /// <returns>
        /// <para>A drop listel tölt fel vagy kiválaszt az elérhető kontrollokból</para>
        /// <c  >gamepadSelectionComboBoxOpenClick()</c>
        /// </returns>
        private void gamepadSelectionComboBoxOpenClick(object sender, EventArgs e)
        {
            List<AForge.Controls.Joystick.DeviceInfo> devices = AForge.Controls.Joystick.GetAvailableDevices();
            // Items are appended on every opening without clearing. Once an item is chosen the box
            // is disabled, so it cannot be reopened and refilled until the gamepad is
            // disconnected, which clears the list.
            foreach (AForge.Controls.Joystick.DeviceInfo info in devices)
            {
                gamepadSelectionComboBox.Items.Add(String.Format("{0} : {1} ({2} axes, {3} buttons)", info.ID, info.Name, info.Axes, info.Buttons));
                Debug.WriteLine(String.Format("{0} : {1} ({2} axes, {3} buttons)", info.ID, info.Name, info.Axes, info.Buttons));
            }
        }
        /// <param name="sender"> küldött objektum forráskódja</param>
        /// <param name="e"> objektum típus </param>
        /// <returns>
        /// <para> Csatlakozik vagy leválaszt és felépíti a robotgamepad kapcsolatát  </para>
        /// <c  >IPcamera: Az IP kamerával létesítendő kapcsolat nagyon fontos a szoftver megfelelő működéséhez , ahova a gamepad kontrollokat küldeni szeretnénk </c>
        /// </returns>
        private void gamepadConnectButtonClick(object sender, RoutedEventArgs e)
        {
            string host = HostTextBox.Text; // IP kamera IP címe
            string user = UserTextBox.Text; // IP kamerához megadott felhasználói név
            string password = Password.Password; // IP kamerához megadott jelszó
            if (!ipCameraConnected)
            {
                ipCamera = Ozeki.Media.IPCamera.IPCameraFactory.GetCamera(host, user, password, false);
            }
            // The tick handler calls ipCamera.CameraMovement without a null check, so the gamepad
            // only connects once a camera object exists. If no camera is connected, one is fetched
            // from the host, user and password boxes. A null result returns with no message and
            // leaves the gamepad state unchanged.
            if (ipCamera == null)
            {
                return;
            }
            if (!gamepadConnectionStatus)
            {
                this.connectButtonGamepad.Content = "Disconnect";
                this.connectButtonGamepad.IsEnabled = true;
                gamepadConnectionStatus = true;
                try
                {
                    // The combo box index is passed as the joystick ID. The item order must
                    // therefore match the order GetAvailableDevices returns, which the open
                    // handler keeps by adding items in list order. Only ArgumentException is
                    // caught here.
                    joystick = new AForge.Controls.Joystick(gamepadSelectionComboBox.SelectedIndex);
                }
                catch (ArgumentException)
                {
                    string errorString = "Please, connect a valid gamepad and restart the aplication";
                    string errorCaption = "Gamepad connection failed";
                    MessageBoxButton button = MessageBoxButton.OK;
                    MessageBoxImage icon = MessageBoxImage.Hand;
                    if (MessageBox.Show(errorString, errorCaption, button, icon) == MessageBoxResult.OK)
                    {
                        Application.Current.Shutdown();
                    }
                }
                gamepadSelectionComboBox.IsEnabled = false;
                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += new EventHandler(TimerTick);
                // A 1 ms interval asks for ticks as often as the dispatcher can deliver them.
                // Ticks run on the UI thread, so they never overlap each other or the UI-setter
                // methods.
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                dispatcherTimer.Start();
            }
            else
            {
                this.connectButtonGamepad.Content = "Connect";
                gamepadSelectionComboBox.IsEnabled = true;
                gamepadConnectionStatus = false;
                gamepadSelectionComboBox.Items.Clear();
                // Each connect creates a new timer, and only the most recent one is stopped here.
                dispatcherTimer.Stop();
            }
        }
        /// <param name="sender"> a küldöött objektum forráskódja</param>
        /// <param name="e"> objektum típus </param>
        /// <returns>
        ///  <c  >TimerTick()</c> átkonvertálja az utasításokat és továbbküldi a robotnak
        /// </returns>
        public void TimerTick(object sender, EventArgs e)
        {
            // The flag also makes any tick that arrives after disconnecting do nothing.
            if (gamepadConnectionStatus)
            {
                // State stays null if reading the gamepad throws, and the check below turns that
                // into an early return for this tick.
                AForge.Controls.Joystick.Status State = null;
                try
                {
                    State = joystick.GetCurrentStatus();
                }
                catch (Exception)
                {
                    string errorString = "The communication with gamepad failed, please, disconnect and connect the gamepad and restart the aplication";
                    string errorCaption = "Gamepad connection failed";
                    MessageBoxButton button = MessageBoxButton.OK;
                    MessageBoxImage icon = MessageBoxImage.Hand;
                    if (MessageBox.Show(errorString, errorCaption, button, icon) == MessageBoxResult.OK)
                    {
                        Application.Current.Shutdown();
                    }
                }
                if (State == null)
                {
                    return;
                }
                // Button 10 toggles the headlight the same way headlightButtonClick does,
                // including the caption and colour.
                if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button10)) // headlight ON/OFF
                {
                    if (!headlightStatus)
                    {
                        headlightStatus = true;
                        this.headlightButton.Content = "Switch\r  OFF\rLights";
                        this.headlightButton.Foreground = Brushes.Red;
                    }
                    else
                    {
                        headlightStatus = false;
                        this.headlightButton.Content = "Switch\r  ON\rLights";
                        this.headlightButton.Foreground = Brushes.Black;

                    }
                    // Rebuilding the string here keeps it in step with the headlight toggled from
                    // the gamepad.
                    setCommandsSend(headlightStatus, sleepCameraModeStatus); // setCommandsSend vagy kifejezés meghívása a küldött commandokra 
                    // The sleep blocks the UI thread for 400 ms after a toggle, so a held button
                    // 10 is not read as a new press on the next tick. The whole window is frozen
                    // during that pause.
                    Thread.Sleep(400); // metódus időzítése 400 ms-re késleltetve pause

                }
                // Only the first held button among 1, 2, 3 and 4 is acted on, checked in that
                // order.
                if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button1))
                {
                    // ipCamera is non-null here because the gamepad connect handler refuses to
                    // start the timer without a camera object.
                    ipCamera.CameraMovement.ContinuousMove(Ozeki.Media.IPCamera.PTZ.MoveDirection.Up, true, 0);
                    upCamera.Foreground = Brushes.Red;
                }
                else if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button2))
                {
                    ipCamera.CameraMovement.ContinuousMove(Ozeki.Media.IPCamera.PTZ.MoveDirection.Right, true, 0);
                    rightCamera.Foreground = Brushes.Red;
                }
                else if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button3))
                {
                    ipCamera.CameraMovement.ContinuousMove(Ozeki.Media.IPCamera.PTZ.MoveDirection.Down, true, 0);
                    downCamera.Foreground = Brushes.Red;
                }
                else if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button4))
                {
                    ipCamera.CameraMovement.ContinuousMove(Ozeki.Media.IPCamera.PTZ.MoveDirection.Left, true, 0);
                    leftCamera.Foreground = Brushes.Red;
                }
                else // egyik kameragomb sincs lenyomva: a kamera megáll
                {
                    // StopMovement and the label reset run on every tick while no camera button is
                    // held, not only when a button is released.
                    ipCamera.CameraMovement.StopMovement();
                    upCamera.Foreground = Brushes.Black;
                    rightCamera.Foreground = Brushes.Black;
                    downCamera.Foreground = Brushes.Black;
                    leftCamera.Foreground = Brushes.Black;
                }

                bool moveForward = false;
                bool moveBackward = false;

                // When buttons 11 and 12 are both held, forward wins because it is checked first.
                if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button11)) // előre
                {
                    moveForward = true;
                    moveBackward = false;
                }
                else if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button12)) // hátra
                {
                    moveBackward = true;
                    moveForward = false;
                }
                else
                {
                    moveBackward = false;
                    moveForward = false;
                }

                double leftJoystickMove;
                double rightJoystickMove;

                // Priority for the left side is: buttons 11 and 12 give a full ±1, then side
                // buttons 5 (+1) and 7 (-1), then the Y axis, otherwise 0. For straight travel the
                // two sides get opposite signs. Forward gives left 1 and right -1, which sends
                // "00000100" and "10000100".
                if ((moveForward == true) && (moveBackward == false))  // Mindkét motor az előre működik teljes módon sebességen
                {
                    leftJoystickMove = 1;
                }
                else if ((moveForward == false) && (moveBackward == true)) // Mindkét motor a hátra működik teljes módon sebességen
                {
                    leftJoystickMove = -1;
                }
                else if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button5) && (moveForward == false) && (moveBackward == false)) // teljes sebesség a robotnak csak a bal motor működik
                {
                    leftJoystickMove = 1;
                }
                else if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button7) && (moveForward == false) && (moveBackward == false)) // teljes sebesség a robotnak csak a bal motor működik
                {
                    leftJoystickMove = -1;
                }
                else if (State.YAxis != 0) // Egyedi sebesség gamepadból kiválasztva
                {
                    leftJoystickMove = State.YAxis;
                }
                else // Sebesség alaphelyzetben, ha nem csinálunk semmit
                {
                    leftJoystickMove = 0;
                }

                // Priority for the right side is: buttons 12 and 11 give a full ±1, then side
                // buttons 6 (+1) and 8 (-1), then the R axis, otherwise 0.
                if ((moveBackward == true) && (moveForward == false))  // Mindkét motor a hátra működik teljes módon sebességen
                {
                    rightJoystickMove = 1;
                }
                else if ((moveBackward == false) && (moveForward == true)) // Mindkét motor az előre működik teljes módon sebességen
                {
                    rightJoystickMove = -1;
                }
                else if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button6) && (moveForward == false) && (moveBackward == false)) // teljes sebesség a robotnak csak a jobb motor működik
                {
                    rightJoystickMove = 1;
                }
                else if (State.IsButtonPressed(AForge.Controls.Joystick.Buttons.Button8) && (moveForward == false) && (moveBackward == false)) // teljes sebesség a robotnak csak a jobb motor működik
                {
                    rightJoystickMove = -1;
                }
                else if (State.RAxis != 0) // Egyedi sebesség a gamepadból kiválasztva
                {
                    rightJoystickMove = State.RAxis;
                }
                else // Sebesség alaphelyzetben, ha nem csinálunk semmit
                {
                    rightJoystickMove = 0;
                }

                CalculateSpeedLeft(leftJoystickMove);
                CalculateSpeedLeftSend(leftJoystickMove);
                SpeedLeftShow(leftJoystickMove);
                CalculateSpeedRight(rightJoystickMove);
                CalculateSpeedRightSend(rightJoystickMove);
                SpeedRightShow(rightJoystickMove);
            }
        }
        /// <param name="gamepadSpeedLeft">a bal joystick-től haladó érték </param>
        /// <remarks>
        /// <para>
        /// Ez leveszi a sebességet a bal joystickelől és továbbítja a gamepadSpeedLeft változó segítségével
        /// <c >SpeedLeftShow()</c> 
        /// </para>
        ///<para>
        ///Kiszámolja a a bal motor és a leftJoystickSpeed sebesség értékét -100 - +100ig skálázva
        ///</para>
        /// </remarks>
        public void SpeedLeftShow(double gamepadSpeedLeft)
        {
            // A SpeedLeftShow az átkonvertált gamepad értéket fogja mutatni 
            leftJoystickSpeed = gamepadSpeedLeft * (100) * (-1);
            // Values between -1.6 and 1.6 are replaced with a literal 0, so the text written below
            // is exactly "0". setlmCurrent and the setDelta methods compare the speed text block
            // against "0" to zero their own readings. Example: an axis of -0.012 gives 1.2, which
            // is shown as 0.
            if ((leftJoystickSpeed > -1.6) && (leftJoystickSpeed < 1.6))
            {
                leftJoystickSpeed = 0;
            }

            // The sign is flipped and the value is kept to two decimals. An axis of -0.4567 shows
            // as 45.67, and an axis of 1 shows as -100.
            leftJoystickSpeed = Math.Round(leftJoystickSpeed, 2);
            setGamepadSpeedLeftForward(leftJoystickSpeed.ToString());
        }
        /// <param name="gamepadSpeedRight">jobb joystick-től haladó gamepad érték </param>
        /// <remarks>
        /// <para>
        /// Ez leveszi a sebességet a jobb joystickelől és továbbítja a gamepadSpeedRight változó segítségével
        /// <c >SpeedRightShow()</c> 
        /// </para>
        ///<para>
        ///Kiszámolja a a jobb motor és a rightJoystickSpeed sebesség értékét -100 - +100ig skálázva
        ///</para>
        /// </remarks>
        public void SpeedRightShow(double gamepadSpeedRight)
        {
            // A SpeedRightShow az átkonvertált gamepad értéket fogja mutatni
            rightJoystickSpeed = gamepadSpeedRight * (100) * (-1);
            // Same dead zone for the right side, but wider at ±2.4. An axis of 0.02 gives -2,
            // which is shown as 0. setrmCurrent and the setDelta methods test for this exact "0"
            // text.
            if ((rightJoystickSpeed > -2.4) && (rightJoystickSpeed < 2.4))
            {
                rightJoystickSpeed = 0;
            }

            rightJoystickSpeed = Math.Round(rightJoystickSpeed, 2);
            setGamepadSpeedRightForward(rightJoystickSpeed.ToString());
        }
        /// <param name="gamepadSpeedLeft">bal joystick-től haladó gamepad értékei </param>
        /// <remarks>
        /// Ez visszadobja a bal joystick-től haladó értéket 
        /// <c >CalculateSpeedLeft()</c>
        /// </remarks>
        public void CalculateSpeedLeft(double gamepadSpeedLeft)

        {

            string gamepadSpeedLeftString;
            if (gamepadSpeedLeft < 0)
            {
                // a gamepadspeedleft átkonvertálása -100-ból +100ba,  számításhiba kiküszöbölése
                gamepadSpeedLeft = -(gamepadSpeedLeft * 100);
                gamepadSpeedLeft = Math.Round(gamepadSpeedLeft, 2);
                gamepadSpeedLeftString = gamepadSpeedLeft.ToString();
            }
            else if (gamepadSpeedLeft > 0.024)
            {
                // a gamepadspeedleft átkonvertálása -100-ból +100ba, számításhiba kiküszöbölése
                gamepadSpeedLeft = gamepadSpeedLeft * 100;
                gamepadSpeedLeft = Math.Round(gamepadSpeedLeft, 2);
                gamepadSpeedLeftString = gamepadSpeedLeft.ToString();
            }
        }
        /// <param name="gamepadSpeedLeft">bal joystick-től haladó gamepad értékei </param>
        /// <remarks>
        /// <para>Ez visszadobja a bal joystick-től haladó értéket. Paraméterként kiválasztsa a command sendet  </para>
        /// <c > CalculateSpeedLeftSend csekkolja a seb.ességet </c>
        /// </remarks>
        private void CalculateSpeedLeftSend(double gamepadSpeedLeft)
        {

            double gamepadSpeedLeftNew;
            string sendLeftMotorSpeedString;
            // The eight-character speed string has a direction character first: '1' for a negative
            // input, '0' otherwise. The rest is the magnitude 0..100, zero-padded. Examples: -0.5
            // gives "10000050", 0.07 gives "00000007", 1 gives "00000100". Zero and positive
            // inputs up to 0.024 give "00000000".
            if (gamepadSpeedLeft < 0)
            {
                // a gamepadspeedleft átkonvertálása -100-ból +100ba, számításhiba kiküszöbölése
                gamepadSpeedLeftNew = -(gamepadSpeedLeft * 100);
                // Math.Round with no mode rounds halves to even. A small negative input such as
                // -0.004 rounds to 0 but still keeps the direction flag, giving "10000000".
                gamepadSpeedLeftNew = Math.Round(gamepadSpeedLeftNew, 0);
                sendLeftMotorSpeedString = gamepadSpeedLeftNew.ToString();
                // The padding depends on the digit count so the result is always eight characters.
                // One digit gets six zeros after the flag, two digits get five, and 100 gets four.
                if (gamepadSpeedLeftNew < 10)
                {
                    sendLeftMotorSpeedString = "1000000" + sendLeftMotorSpeedString;
                }
                else if ((gamepadSpeedLeftNew >= 10) && (gamepadSpeedLeftNew <= 99))
                {
                    sendLeftMotorSpeedString = "100000" + sendLeftMotorSpeedString;
                }
                else if (gamepadSpeedLeftNew == 100)
                {
                    sendLeftMotorSpeedString = "10000" + sendLeftMotorSpeedString;
                }

            }
            else if (gamepadSpeedLeft > 0.024)
            {
                // a gamepadspeedleft átkonvertálása -100-ból +100ba, számításhiba kiküszöbölése
                gamepadSpeedLeftNew = gamepadSpeedLeft * 100;
                gamepadSpeedLeftNew = Math.Round(gamepadSpeedLeftNew, 0);
                sendLeftMotorSpeedString = gamepadSpeedLeftNew.ToString();
                // Positive padding keeps the same eight-character width as the negative branch,
                // with '0' in the direction position. Example: 0.5 gives 50, which becomes
                // "00000050".
                if (gamepadSpeedLeftNew < 10)
                {
                    sendLeftMotorSpeedString = "0000000" + sendLeftMotorSpeedString;
                }
                else if ((gamepadSpeedLeftNew >= 10) && (gamepadSpeedLeftNew <= 99))
                {
                    sendLeftMotorSpeedString = "000000" + sendLeftMotorSpeedString;
                }
                else if (gamepadSpeedLeftNew >= 100)
                {
                    sendLeftMotorSpeedString = "00000" + sendLeftMotorSpeedString;
                }
            }
            else
            {
                sendLeftMotorSpeedString = "00000000";
            }
            // The field is overwritten on every tick, so it always holds the encoding of the
            // latest left input.
            sendLeftMotorSpeed = sendLeftMotorSpeedString;
            
          
        }
        /// <param name="gamepadSpeedRight">jobb joystick-től haladó gamepad értékei </param>
        /// <remarks>
        /// Ez visszadobja a jobb joystick-től haladó értéket 
        /// <c >CalculateSpeedRight()</c>
        /// </remarks>
        public void CalculateSpeedRight(double gamepadSpeedRight)
        {
            string gamepadSpeedRightString;
            if (gamepadSpeedRight < 0)
            {
                // a gamepadSpeedRight átkonvertálása -100-ból +100ba, számításhiba kiküszöbölése
                gamepadSpeedRight = -(gamepadSpeedRight * 100);
                gamepadSpeedRight = Math.Round(gamepadSpeedRight, 2);
                gamepadSpeedRightString = gamepadSpeedRight.ToString();
            }
            else if (gamepadSpeedRight > 0.23800001144092)
            {
                // a gamepadSpeedRight átkonvertálása -100-ból +100ba, számításhiba kiküszöbölése
                gamepadSpeedRight = gamepadSpeedRight * 100;
                gamepadSpeedRight = Math.Round(gamepadSpeedRight, 2);
                gamepadSpeedRightString = gamepadSpeedRight.ToString();
            }
        }
        /// <param name="gamepadSpeedRight">jobb joystick-től haladó gamepad értékei </param>
        /// <remarks>
        /// <para>Ez visszadobja a jobb joystick-től haladó értéket. Paraméterként kiválasztsa a command sendet  </para>
        /// <c > CalculateSpeedRightSend csekkolja a seb.ességet </c>
        /// </remarks>
        private void CalculateSpeedRightSend(double gamepadSpeedRight)
        {
            double gamepadSpeedRightNew;
            string sendRightMotorSpeedString;
            
            // Same encoding as CalculateSpeedLeftSend, but positive inputs up to 0.23800001144092
            // send "00000000". Example: 0.2 would be 20 but is sent as a stop, while 0.3 gives
            // "00000030".
            if (gamepadSpeedRight < 0)
            {
                // a gamepadspeedright átkonvertálása -100-ból +100ba, számításhiba kiküszöbölése
                gamepadSpeedRightNew = -(gamepadSpeedRight * 100);
                gamepadSpeedRightNew = Math.Round(gamepadSpeedRightNew, 0);
                sendRightMotorSpeedString = gamepadSpeedRightNew.ToString();

                // One digit, two digits and 100 each get the padding that makes eight characters.
                // Example: -0.05 gives "10000005".
                if (gamepadSpeedRightNew < 10)
                {
                    sendRightMotorSpeedString = "1000000" + sendRightMotorSpeedString;
                }
                else if ((gamepadSpeedRightNew >= 10) && (gamepadSpeedRightNew <= 99))
                {
                    sendRightMotorSpeedString = "100000" + sendRightMotorSpeedString;
                }
                else if (gamepadSpeedRightNew == 100)
                {
                    sendRightMotorSpeedString = "10000" + sendRightMotorSpeedString;
                }
            }
            else if (gamepadSpeedRight > 0.23800001144092)
            {
                // a gamepadspeedright átkonvertálása -100-ból +100ba, számításhiba kiküszöbölése
                gamepadSpeedRightNew = gamepadSpeedRight * 100;
                gamepadSpeedRightNew = Math.Round(gamepadSpeedRightNew, 0);
                sendRightMotorSpeedString = gamepadSpeedRightNew.ToString();
                if (gamepadSpeedRightNew < 10)
                {
                    sendRightMotorSpeedString = "0000000" + sendRightMotorSpeedString;
                }
                else if ((gamepadSpeedRightNew >= 10) && (gamepadSpeedRightNew <= 99))
                {
                    sendRightMotorSpeedString = "000000" + sendRightMotorSpeedString;
                }
                else if (gamepadSpeedRightNew == 100)
                {
                    sendRightMotorSpeedString = "00000" + sendRightMotorSpeedString;
                }
            }
            else
            {
                sendRightMotorSpeedString = "00000000";
            }
            // The field is overwritten on every tick, so it always holds the encoding of the
            // latest right input.
            sendRightMotorSpeed = sendRightMotorSpeedString;
        }
    }
}
