/*
 * Runs the launcher's entry point in-process and asserts on the console text it writes for
 * calibrate, configure-screen, engine-down and unrecognised arguments.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using EyeXFramework;
using Xunit;

namespace ConfigurationLauncher.Tests
{
    public class ProgramTests
    {
        static string Run(params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            // Main receives the whole args array as its single parameter, hence the wrapping
            // object array.
            Assembly.Load("ConfigurationLauncher").EntryPoint.Invoke(null, new object[] { args });
            return output.ToString();
        }

        [Fact]
        public void CalibrateCreatesAProfileThenRecalibrates()
        {
            // The mixed-case second argument must still be recognised, and it expects
            // Recalibrating once the first call has created a profile.
            Assert.Contains("Calibrating\n\teyetracker:calibrate\nRecalibrating\n\tEyeTracker:Calibrate\n",
                Run("eyetracker:calibrate", "EyeTracker:Calibrate"));
        }

        [Fact]
        public void ConfigureScreenSetsUpDisplay()
        {
            Assert.Contains("Setting up display\n\teyetracker:configurescreen\n", Run("eyetracker:configurescreen"));
        }

        [Fact]
        public void CalibrateWithoutEngineReturns()
        {
            EyeXHost.EngineRunning = false;
            var run = Task.Run(() => Run("eyetracker:calibrate"));
            // The timeout makes a hang fail the test instead of blocking the run.
            bool returned = run.Wait(TimeSpan.FromSeconds(30));
            // Restored before asserting, so a failed assertion cannot leave the shared static flag
            // false for other tests.
            EyeXHost.EngineRunning = true;
            Assert.True(returned);
            Assert.EndsWith("Arguments:\n\nNot connected\n\teyetracker:calibrate\n", run.Result);
        }

        [Fact]
        public void UnrecognisedArgumentIsOnlyEchoed()
        {
            Assert.EndsWith("Arguments:\n\n\teyetracker:calibrat\n", Run("eyetracker:calibrat"));
        }
    }
}
