// Stand-in for the eye-tracking engine's .NET framework, which needs the engine and a device.
// It simulates an engine that, unless a test stops it, is connected with valid user profiles:
// the profiles live in one list for the whole process, starting empty, and profile creation
// adds one. Each launched configuration makes the device report Configuring for 3 seconds,
// Tracking otherwise.
using System;
using System.Collections.Generic;
using DeviceStatus = Tobii.EyeX.Framework.EyeTrackingDeviceStatus;

namespace EyeXFramework
{
    public class EngineValue<T>
    {
        public EngineValue(T value, bool isValid = true)
        {
            Value = value;
            IsValid = isValid;
        }

        public bool IsValid { get; private set; }

        public T Value { get; private set; }
    }

    public class EyeXHost : IDisposable
    {
        static readonly List<string> Profiles = new List<string>();

        public static bool EngineRunning = true;

        DateTime configuringUntil;

        public EngineValue<string[]> UserProfiles
        {
            get { return new EngineValue<string[]>(Profiles.ToArray(), EngineRunning); }
        }

        public EngineValue<DeviceStatus> EyeTrackingDeviceStatus
        {
            get
            {
                return new EngineValue<DeviceStatus>(
                    DateTime.UtcNow < configuringUntil ? DeviceStatus.Configuring : DeviceStatus.Tracking);
            }
        }

        public void Start()
        {
        }

        public bool WaitUntilConnected(TimeSpan timeout)
        {
            return EngineRunning;
        }

        public void LaunchProfileCreation()
        {
            Profiles.Add("User " + (Profiles.Count + 1));
            Configure();
        }

        public void LaunchRecalibration()
        {
            Configure();
        }

        public void LaunchDisplaySetup()
        {
            Configure();
        }

        public void Dispose()
        {
        }

        void Configure()
        {
            configuringUntil = DateTime.UtcNow.AddSeconds(3);
        }
    }
}

namespace Tobii.EyeX.Framework
{
    public enum EyeTrackingDeviceStatus
    {
        Tracking,
        Configuring
    }
}
