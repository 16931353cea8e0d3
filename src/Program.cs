/*
 * Prints the raw command line, then runs each argument through ProcessInput, which opens a new
 * EyeX host per argument. That host must connect and load user profiles before the argument can
 * start calibration or display setup, and the argument is echoed back whatever happens.
 */
using System;
using System.Threading;
using EyeXFramework;
using Tobii.EyeX.Framework;
 
namespace ConfigurationLauncher
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("ConfigurationLauncher.exe invoked with the following parameters.\r\n");

            Console.WriteLine("Raw command-line: \n\t" + Environment.CommandLine);
           
            Console.WriteLine("\n\nArguments:\n");
            
            foreach (string argument in args)
            {
                Console.WriteLine("\t" + ProcessInput(argument));
            }
        }

        static string ProcessInput(string argument)
        {
            using (var host = new EyeXHost())
            {
                
                host.Start();
                // Without a connection within five seconds, the argument returns with nothing
                // launched.
                if (!host.WaitUntilConnected(TimeSpan.FromSeconds(5)))
                {
                    Console.WriteLine("Not connected");
                    return argument;
                }

                // Polls every 20 ms with no timeout, so the profile count below is only read once
                // valid.
                while (!host.UserProfiles.IsValid)
                {
                    Thread.Sleep(20);
                }

                // Case is ignored; an unmatched argument launches nothing but still waits below.
                if (argument.ToLower().Equals("eyetracker:calibrate"))
                {
                    // No profiles yet means creating one instead of recalibrating.
                    if (host.UserProfiles.Value.Length == 0)
                    {
                        Console.WriteLine("Calibrating");
                        host.LaunchProfileCreation();
                    }
                    else
                    {
                        Console.WriteLine("Recalibrating");
                        host.LaunchRecalibration();
                    }

                }
                else if (argument.ToLower().Equals("eyetracker:configurescreen"))
                {
                    host.LaunchDisplaySetup();
                    Console.WriteLine("Setting up display");
                }

                // Waits at least two seconds, then holds the host open while the device reports
                // Configuring.
                do
                {
                    Thread.Sleep(2000);
                } while (host.EyeTrackingDeviceStatus.Value == EyeTrackingDeviceStatus.Configuring);
                
            }
            return argument;
        }
    }
}
