// Stand-in for the Ozeki camera SDK, which NuGet doesn't serve.
// A camera is a device and the viewer a renderer: nothing is fetched, decoded or drawn here.
// Only the members that MainWindow calls; the real Ozeki SDK takes its place on the robot's PC.
using System;
using System.Windows.Controls;

namespace Ozeki.Media.Video.Controls
{
    // The video viewer: an empty WPF control that shows no picture
    public class VideoViewerWPF : Control
    {
        public void SetImageProvider(Ozeki.Media.MediaHandlers.Video.BitmapSourceProvider provider)
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}

namespace Ozeki.Media.MediaHandlers.Video
{
    // Hands the camera's frames to the viewer; the stand-in camera sends none
    public class BitmapSourceProvider
    {
    }
}

namespace Ozeki.Media.MediaHandlers
{
    // Joins a camera's video channel to a provider; no video flows in the stand-in
    public class MediaConnector
    {
        public void Connect(object videoChannel, Ozeki.Media.MediaHandlers.Video.BitmapSourceProvider provider)
        {
        }

        public void Disconnect(object videoChannel, Ozeki.Media.MediaHandlers.Video.BitmapSourceProvider provider)
        {
        }
    }
}

namespace Ozeki.Media.IPCamera
{
    public interface IIPCamera : IDisposable
    {
        object VideoChannel { get; }

        Ozeki.Media.IPCamera.PTZ.CameraMovement CameraMovement { get; }

        void Start();

        void Disconnect();
    }

    public static class IPCameraFactory
    {
        // No camera without a host, else a stand-in camera for that host
        public static IIPCamera GetCamera(string host, string user, string password, bool option)
        {
            if (string.IsNullOrEmpty(host))
            {
                return null;
            }
            return new StandInCamera();
        }
    }

    // A camera that is never reached: it sends no video and moves nowhere
    internal class StandInCamera : IIPCamera
    {
        public object VideoChannel { get; } = new object();

        public Ozeki.Media.IPCamera.PTZ.CameraMovement CameraMovement { get; } = new Ozeki.Media.IPCamera.PTZ.CameraMovement();

        public void Start()
        {
        }

        public void Disconnect()
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace Ozeki.Media.IPCamera.PTZ
{
    public enum MoveDirection
    {
        Up,
        Right,
        Down,
        Left
    }

    // Pan and tilt of the camera; the stand-in has no motor to drive
    public class CameraMovement
    {
        public void ContinuousMove(MoveDirection direction, bool continuous, int speed)
        {
        }

        public void StopMovement()
        {
        }
    }
}
