// Stand-in for AForge.NET's Joystick (AForge.Controls), which NuGet doesn't serve.
// A gamepad is a device: this one lists a single stand-in pad that reads no hardware.
// Only the members that MainWindow calls; the real AForge.Controls takes its place on the robot's PC.
using System;
using System.Collections.Generic;

namespace AForge.Controls
{
    public class Joystick
    {
        public class DeviceInfo
        {
            internal DeviceInfo(int id, string name, int axes, int buttons)
            {
                ID = id;
                Name = name;
                Axes = axes;
                Buttons = buttons;
            }

            public int ID { get; }

            public string Name { get; }

            public int Axes { get; }

            public int Buttons { get; }
        }

        [Flags]
        public enum Buttons
        {
            Button1 = 1 << 0,
            Button2 = 1 << 1,
            Button3 = 1 << 2,
            Button4 = 1 << 3,
            Button5 = 1 << 4,
            Button6 = 1 << 5,
            Button7 = 1 << 6,
            Button8 = 1 << 7,
            Button9 = 1 << 8,
            Button10 = 1 << 9,
            Button11 = 1 << 10,
            Button12 = 1 << 11
        }

        // The stand-in pad's state: axes centred, no button pressed
        public class Status
        {
            public float YAxis { get; }

            public float RAxis { get; }

            public bool IsButtonPressed(Buttons button)
            {
                return false;
            }
        }

        public Joystick(int id)
        {
            if (!GetAvailableDevices().Exists(device => device.ID == id))
            {
                throw new ArgumentException("No gamepad has the id " + id, "id");
            }
        }

        public static List<DeviceInfo> GetAvailableDevices()
        {
            return new List<DeviceInfo> { new DeviceInfo(0, "Stand-in gamepad", 2, 12) };
        }

        public Status GetCurrentStatus()
        {
            return new Status();
        }
    }
}
