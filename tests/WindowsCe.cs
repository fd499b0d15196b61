// Test helper standing in for Windows CE: sets the runtime's cached OS version (the private static
// field s_osVersion of System.Environment) to Windows CE until disposed, then sets it back.
using System;
using System.Reflection;

namespace Neo.ApplicationFramework.Interop.BeHWApi.Tests
{
    internal sealed class WindowsCe : IDisposable
    {
        private static readonly FieldInfo osVersion = typeof(Environment).GetField("s_osVersion", BindingFlags.NonPublic | BindingFlags.Static);

        private readonly object saved = osVersion.GetValue(null);

        public WindowsCe()
        {
            osVersion.SetValue(null, new OperatingSystem(PlatformID.WinCE, new Version(6, 0)));
        }

        public void Dispose()
        {
            osVersion.SetValue(null, saved);
        }
    }
}
