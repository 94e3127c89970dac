/*
 * Reads the version number of the process's entry assembly and returns it formatted by
 * Version.ToString().
 */
using System;
using System.Reflection;

namespace Dalrenex.Utils
{
    public class VersionHelper
    {
        public static string GetAssemblyVersion()
        {
            Assembly assm = Assembly.GetEntryAssembly();
            AssemblyName name = assm.GetName();

            return name.Version.ToString();
        }
    }
}
