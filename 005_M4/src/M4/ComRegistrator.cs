/*
 * Registers or unregisters a COM in-process server by loading its DLL through kernel32 and calling
 * the exported DllRegisterServer or DllUnregisterServer entry point. Both public methods go
 * through CallPointerMethod, which loads the library, resolves the export by name, wraps it in a
 * delegate and calls it. It then frees the library and turns the returned HRESULT into an
 * exception. IsLibraryExist reports whether a file can be loaded at all.
 */
using System;
using System.ComponentModel;
using System.Configuration.Assemblies;
using System.Reflection;
using System.Windows;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

namespace M4
{
    public class ComRegistrator
    {
        [DllImport("kernel32.dll")]
        public static extern uint GetLastError();

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        internal static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true)]
        internal static extern IntPtr LoadLibrary([In] string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", SetLastError = true)]
        internal static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Both register entry points take no arguments and return an HRESULT, which this delegate
        /// receives as an int.
        /// </summary>
        internal delegate int PointerToMethodInvoker();

        public void RegisterComDll(string filePath)
        {
            CallPointerMethod(filePath, "DllRegisterServer");
        }

        public void UnRegisterComDll(string filePath)
        {
            CallPointerMethod(filePath, "DllUnregisterServer");
        }

        private void CallPointerMethod(string filePath, string methodName)
        {
            var library = LoadLibrary(filePath);
            if (IntPtr.Zero == library)
            {
                // LoadLibrary is imported with SetLastError = true, so Marshal.GetLastWin32Error
                // returns the loader's error code for this call.
                throw new Win32Exception(Marshal.GetLastWin32Error(), "Failed to load library.");
            }

            var address = GetProcAddress(library, methodName);
            if (IntPtr.Zero == address)
            {
                // A name not exported by the DLL ends here; Win32Exception builds its message from
                // the error code alone.
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            PointerToMethodInvoker dllEntryPoint = (PointerToMethodInvoker)Marshal.GetDelegateForFunctionPointer(address, typeof(PointerToMethodInvoker));
            int hresult = dllEntryPoint();
            // The library is released before the HRESULT is checked, so the exception raised below
            // comes after the module is unloaded.
            if (IntPtr.Zero != library)
            {
                FreeLibrary(library);
                library = IntPtr.Zero;
            }
            // Does nothing for success codes (zero or positive) and throws the exception mapped to
            // the HRESULT for negative ones.
            Marshal.ThrowExceptionForHR(hresult);
        }

        internal static bool IsLibraryExist(string fileName)
        {
            bool result;
            IntPtr intPtr = ComRegistrator.LoadLibrary(fileName);
            // A nonzero handle means the loader found the file and loaded it along with its
            // dependencies.
            result = (intPtr != IntPtr.Zero);
            return result;
        }

        /// <summary>
        /// Appends "Name:Version" and a CRLF for assm, then loads each referenced assembly and
        /// calls itself on it with indent raised by 2. Any exception, including a failed load, is
        /// appended as text and ends the walk instead of propagating.
        /// </summary>
        private static string DumpAssembly(Assembly assm, int indent)
        {
            string ret = "";
            try
            {
                AssemblyName info = assm.GetName();
                ret += info.Name + ":" + info.Version + "\r\n";
                foreach (AssemblyName assmName in assm.GetReferencedAssemblies())
                {
                    Assembly curassm = Assembly.Load(assmName);
                    DumpAssembly(curassm, indent + 2);
                }
            }
            catch (Exception e)
            {
                ret +=  e + "\r\n";
            }
            return ret;
        }

        private static void DumpError(Exception e)
        {
            return;
        }
    }
}
