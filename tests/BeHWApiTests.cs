/*
 * xUnit tests that call BeHWApi against the native BeHwApi library and check what it received:
 * LastAction reads back a text record of the most recent native call, naming it and its arguments.
 * WindowsCe makes the runtime report Windows CE for members whose result depends on the OS, and
 * WithoutBeHwApi loads a separate copy of the library whose BeHwApi load fails, to check
 * fallbacks. Some tests read back values set earlier in the same test, so a setter and its getter
 * must stay together.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Neo.ApplicationFramework.Interfaces;
using Xunit;

namespace Neo.ApplicationFramework.Interop.BeHWApi.Tests
{
    /// <summary>
    /// One class, so its tests run one after another: they share the stand-in panel and the
    /// Windows CE stand-in.
    /// </summary>
    public class BeHWApiTests
    {
        [DllImport("BeHwApi", EntryPoint = "GetLastAction")]
        private static extern int GetLastAction(byte[] buffer, int size);

        /// <summary>
        /// Reads the record into a 256-byte buffer and decodes it as ASCII up to the first zero
        /// byte, so the native side must write a terminating zero within those 256 bytes.
        /// </summary>
        private static string LastAction()
        {
            byte[] buffer = new byte[256];
            GetLastAction(buffer, buffer.Length);
            return Encoding.ASCII.GetString(buffer, 0, Array.IndexOf(buffer, (byte)0));
        }

        [Fact]
        public void ImageVersionComesFromTheWideStringOnWindowsCe()
        {
            // The using block restores the saved OS version on dispose, even when the assertion
            // inside throws.
            using (new WindowsCe())
            {
                Assert.Equal("2.5.17", BeHWApi.GetImageVersion);
            }
        }

        [Fact]
        public void TouchBeepIsSwitchedOnAndOff()
        {
            BeHWApi.IsTouchBeepEnabled = true;
            Assert.Equal("EnableTouchBeep", LastAction());
            BeHWApi.IsTouchBeepEnabled = false;
            Assert.Equal("DisableTouchBeep", LastAction());
        }

        [Fact]
        public void BeepQueuesTheDefaultToneOnTheBuzzer()
        {
            BeHWApi.Beep();
            // Beep takes no arguments, so the three numbers in the expected text are chosen inside
            // the wrapper.
            Assert.Equal("SetBuzzer 800 200 1", LastAction());
        }

        [Fact]
        public void WithoutBeHwApiBeepFallsBackToKernel32()
        {
            // Loaded lists native libraries in the order they were requested: BeHwApi is refused
            // first, then Kernel32 is asked for, showing Beep falls back after the failed load.
            WithoutBeHwApi panel = new WithoutBeHwApi();
            panel.Call("Beep");
            Assert.Equal(new[] { "BeHwApi", "Kernel32" }, panel.Loaded);
        }

        [Fact]
        public void WithoutBeHwApiWrappersGiveTheirDefaultsOrLetTheErrorThrough()
        {
            WithoutBeHwApi panel = new WithoutBeHwApi();
            Assert.Equal(false, panel.Call("HasKeys"));
            Assert.Equal(0, panel.Call("GetInternalTemperature"));
            Assert.Equal(-1, panel.Call("GetPowerLEDBlink"));
            // Reflection's Invoke wraps the exception, so the DllNotFoundException that
            // GetBacklightPower lets through sits in InnerException.
            Exception error = Assert.Throws<TargetInvocationException>(() => panel.Call("GetBacklightPower"));
            Assert.IsType<DllNotFoundException>(error.InnerException);
        }

        [Fact]
        public void KeysAndTouchAreReported()
        {
            Assert.True(BeHWApi.HasKeys());
            Assert.True(BeHWApi.HasTouch());
        }

        [Fact]
        public void InternalTemperatureIsInHundredthsOfADegree()
        {
            Assert.Equal(3250, BeHWApi.GetInternalTemperature());
        }

        [Fact]
        public void BacklightPowerAndTimeoutAreSetAndReadBack()
        {
            Assert.True(BeHWApi.UseBeHwApiForBacklightFunctions);
            Assert.True(BeHWApi.SetBacklightPower(30));
            Assert.True(BeHWApi.SetBacklightTimeout(60));
            // The getters return unsigned values, hence the U suffix on the expected numbers.
            Assert.Equal(30U, BeHWApi.GetBacklightPower());
            Assert.Equal(60U, BeHWApi.GetBacklightTimeout());
        }

        [Fact]
        public void LedColorAndBlinkReachThePanel()
        {
            Assert.Equal(2, BeHWApi.GetLedCount());
            Assert.True(BeHWApi.SetLedColorAndBlink(1, LedColor.Red, LedFrequency.Fast));
            // The record holds the LED index followed by the enums' int values, Red = 1 and Fast =
            // 2.
            Assert.Equal("SetLedColorAndBlink 1 1 2", LastAction());
            using (new WindowsCe())
            {
                // HasLeds is checked only inside WindowsCe; outside it the off-CE test expects
                // false.
                Assert.True(BeHWApi.HasLeds());
            }
        }

        [Fact]
        public void LedIndexThePanelRefusesGivesFalse()
        {
            // With GetLedCount at 2 the valid indices are 0 and 1, so index 2 is refused.
            Assert.False(BeHWApi.SetLedColorAndBlink(2, LedColor.Green, LedFrequency.Slow));
        }

        [Fact]
        public void BrandTypeNameIsRead()
        {
            string name = "";
            Assert.True(BeHWApi.GetBrandTypeName(ref name));
            Assert.Equal("Stand-in", name);
        }

        [Fact]
        public void DipSwitchValueIsRead()
        {
            Assert.Equal(5, BeHWApi.GetDipSwitchValue());
        }

        [Fact]
        public void MacAddressIsReadAsBytesAndString()
        {
            byte[] macAddress = new byte[6];
            Assert.True(BeHWApi.GetMacAddress(ref macAddress));
            Assert.Equal(new byte[] { 2, 0, 0, 0, 0, 1 }, macAddress);
            string macAddressString = "";
            Assert.True(BeHWApi.GetMacAddressString(ref macAddressString));
            Assert.Equal("02-00-00-00-00-01", macAddressString);
        }

        [Fact]
        public void NamesAreAppendedToTheStringPassedIn()
        {
            string name = "Brand: ";
            BeHWApi.GetBrandTypeName(ref name);
            Assert.Equal("Brand: Stand-in", name);
            string macAddressString = "MAC ";
            BeHWApi.GetMacAddressString(ref macAddressString);
            Assert.Equal("MAC 02-00-00-00-00-01", macAddressString);
        }

        [Fact]
        public void CompactFlashPresenceIsReported()
        {
            Assert.True(BeHWApi.IsInternalCompactFlashPresent());
            Assert.False(BeHWApi.IsExternalCompactFlashPresent());
        }

        [Fact]
        public void SerialPortModesReachThePanel()
        {
            Assert.True(BeHWApi.SetPort422Mode(IntPtr.Zero, PortModeType.PortMode485));
            // The zero handle and PortMode485 arrive as 0 and 1; below, port 3 and PortMode232
            // arrive as 3 and 2.
            Assert.Equal("SetPort422Mode 0 1", LastAction());
            Assert.True(BeHWApi.SetComPortMode(3, PortModeType.PortMode232));
            Assert.Equal("SetComPortMode 3 2", LastAction());
        }

        [Fact]
        public void MultiTapIsSwitchedOnAndOff()
        {
            Assert.True(BeHWApi.EnableMultiTap());
            Assert.Equal("EnableMultiTap", LastAction());
            Assert.True(BeHWApi.DisableMultiTap());
            Assert.Equal("DisableMultiTap", LastAction());
        }

        [Fact]
        public void VolumeReachesThePanel()
        {
            Assert.True(BeHWApi.SetVolume(50));
            Assert.Equal("SetVolume 50", LastAction());
        }

        [Fact]
        public void KeyboardClickIsSwitchedOnAndOff()
        {
            Assert.True(BeHWApi.EnableKeyboardClick());
            Assert.Equal("EnableKeyboardClick", LastAction());
            Assert.True(BeHWApi.DisableKeyboardClick());
            Assert.Equal("DisableKeyboardClick", LastAction());
        }

        [Fact]
        public void HardwareTypeMakesATrinityOnWindowsCe()
        {
            Assert.Equal(21, BeHWApi.GetHwType);
            using (new WindowsCe())
            {
                // GetHwType is 21 on any OS, but IsTrinity is expected true only inside WindowsCe.
                Assert.True(BeHWApi.IsTrinity);
            }
        }

        [Fact]
        public void OffWindowsCeTheCeOnlyMembersLeaveThePanelAlone()
        {
            // Without WindowsCe these members give an empty version string and false.
            Assert.Equal("", BeHWApi.GetImageVersion);
            Assert.False(BeHWApi.HasLeds());
            Assert.False(BeHWApi.IsTrinity);
        }

        [Fact]
        public void PowerLedBlinkAndIntensityAreSetAndReadBack()
        {
            Assert.True(BeHWApi.SetPowerLEDBlink(2));
            Assert.True(BeHWApi.SetPowerLEDIntensity(1, 40));
            Assert.Equal(2, BeHWApi.GetPowerLEDBlink());
            Assert.Equal(40, BeHWApi.GetPowerLEDIntensity(1));
        }

        [Fact]
        public void OptimusIsReported()
        {
            Assert.False(BeHWApi.IsOptimus());
        }

        [Fact]
        public void VisualThemesAreToBeDisabled()
        {
            Assert.True(BeHWApi.ShouldDisableVisualThemes());
        }
    }
}
