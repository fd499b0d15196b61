/*
 * Top-level statements that call the BeHWApi wrapper in a fixed order and print each returned
 * value; each setter runs before the getter that reads the same setting back, and the name getters
 * fill strings passed by reference rather than returning them.
 */
using System;
using Neo.ApplicationFramework.Interfaces;
using Neo.ApplicationFramework.Interop.BeHWApi;

// Uses each member of BeHWApi once, as a program on the panel would, and prints what comes back.
Console.WriteLine("GetImageVersion: " + BeHWApi.GetImageVersion);
BeHWApi.IsTouchBeepEnabled = true;
BeHWApi.Beep();
Console.WriteLine("HasKeys: " + BeHWApi.HasKeys());
Console.WriteLine("HasTouch: " + BeHWApi.HasTouch());
Console.WriteLine("GetInternalTemperature: " + BeHWApi.GetInternalTemperature());

// When this flag is false none of the four backlight calls run, so no backlight line is printed at
// all.
if (BeHWApi.UseBeHwApiForBacklightFunctions)
{
    BeHWApi.SetBacklightPower(80);
    BeHWApi.SetBacklightTimeout(60);
    Console.WriteLine("GetBacklightPower: " + BeHWApi.GetBacklightPower());
    Console.WriteLine("GetBacklightTimeout: " + BeHWApi.GetBacklightTimeout());
}

Console.WriteLine("HasLeds: " + BeHWApi.HasLeds());
Console.WriteLine("GetLedCount: " + BeHWApi.GetLedCount());
// LED index 0 is the first LED; the test suite shows that an index equal to GetLedCount is refused
// with false.
Console.WriteLine("SetLedColorAndBlink: " + BeHWApi.SetLedColorAndBlink(0, LedColor.Green, LedFrequency.Slow));

// Starts empty because the name is appended to whatever the string already holds, so any prefix
// here would be printed too.
string brandTypeName = "";
BeHWApi.GetBrandTypeName(ref brandTypeName);
Console.WriteLine("GetBrandTypeName: " + brandTypeName);
Console.WriteLine("GetDipSwitchValue: " + BeHWApi.GetDipSwitchValue());

byte[] macAddress = new byte[6];
BeHWApi.GetMacAddress(ref macAddress);
// BitConverter.ToString prints hyphenated hex, so the bytes 2,0,0,0,0,1 come out as
// 02-00-00-00-00-01.
Console.WriteLine("GetMacAddress: " + BitConverter.ToString(macAddress));
string macAddressString = "";
BeHWApi.GetMacAddressString(ref macAddressString);
Console.WriteLine("GetMacAddressString: " + macAddressString);

Console.WriteLine("IsInternalCompactFlashPresent: " + BeHWApi.IsInternalCompactFlashPresent());
Console.WriteLine("IsExternalCompactFlashPresent: " + BeHWApi.IsExternalCompactFlashPresent());
Console.WriteLine("SetPort422Mode: " + BeHWApi.SetPort422Mode(IntPtr.Zero, PortModeType.PortMode485));
Console.WriteLine("SetComPortMode: " + BeHWApi.SetComPortMode(1, PortModeType.PortMode232));
Console.WriteLine("EnableMultiTap: " + BeHWApi.EnableMultiTap());
Console.WriteLine("DisableMultiTap: " + BeHWApi.DisableMultiTap());
Console.WriteLine("SetVolume: " + BeHWApi.SetVolume(50));
Console.WriteLine("EnableKeyboardClick: " + BeHWApi.EnableKeyboardClick());
Console.WriteLine("DisableKeyboardClick: " + BeHWApi.DisableKeyboardClick());
// GetHwType, IsTrinity and GetImageVersion are properties rather than methods, so they are read
// without parentheses.
Console.WriteLine("GetHwType: " + BeHWApi.GetHwType);
Console.WriteLine("IsTrinity: " + BeHWApi.IsTrinity);

BeHWApi.SetPowerLEDBlink(1);
BeHWApi.SetPowerLEDIntensity(0, 70);
Console.WriteLine("GetPowerLEDBlink: " + BeHWApi.GetPowerLEDBlink());
Console.WriteLine("GetPowerLEDIntensity: " + BeHWApi.GetPowerLEDIntensity(0));
Console.WriteLine("IsOptimus: " + BeHWApi.IsOptimus());
Console.WriteLine("ShouldDisableVisualThemes: " + BeHWApi.ShouldDisableVisualThemes());
