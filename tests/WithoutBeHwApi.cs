// Test helper standing in for a panel without BeHwApi: a second copy of the library, loaded into a
// context of its own that refuses to load BeHwApi and notes which native libraries were asked for.
using System;
using System.Collections.Generic;
using System.Runtime.Loader;

namespace Neo.ApplicationFramework.Interop.BeHWApi.Tests
{
    internal sealed class WithoutBeHwApi : AssemblyLoadContext
    {
        public readonly List<string> Loaded = new List<string>();

        private readonly Type api;

        public WithoutBeHwApi()
        {
            api = LoadFromAssemblyPath(typeof(BeHWApi).Assembly.Location).GetType(typeof(BeHWApi).FullName);
        }

        public object Call(string name)
        {
            return api.GetMethod(name, Type.EmptyTypes).Invoke(null, null);
        }

        protected override IntPtr LoadUnmanagedDll(string unmanagedDllName)
        {
            Loaded.Add(unmanagedDllName);
            if (unmanagedDllName.StartsWith("BeHwApi"))
                throw new DllNotFoundException(unmanagedDllName);
            return IntPtr.Zero;
        }
    }
}
