// Stand-in for the eye-tracking engine's .NET framework, which needs the engine and a device.
// It simulates an engine that is connected at once and whose user profiles are always valid:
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
        public EngineValue(T value)
        {
            Value = value;
        }

        public bool IsValid { get { return true; } }

        public T Value { get; private set; }
    }

    public class EyeXHost : IDisposable
    {
        static readonly List<string> Profiles = new List<string>();

        DateTime configuringUntil;

        public EngineValue<string[]> UserProfiles
        {
            get { return new EngineValue<string[]>(Profiles.ToArray()); }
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

        public void WaitUntilConnected(TimeSpan timeout)
        {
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
