/*
 * Declares the network counterpart of SWHidApi: the same reader operations exported by
 * SWNetApi.dll, except that a device is opened by IP address and port and there is no enumeration
 * or DLL init call.
 */
using System;
using System.Runtime.InteropServices;

namespace MyProject
{
    public class SWNetApi
    {
        /// <summary>
        /// pucIPAddress is marshaled as an ANSI string, the DllImport default; the port is a
        /// UInt16, so 0 to 65535.
        /// </summary>
        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_OpenDevice(string pucIPAddress, UInt16 iPort);

        [DllImport("SWNetApi.dll")]
        public static extern void SWNet_CloseDevice();

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_RebootDevice();

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_StartRead();

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_StopRead();

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_GetDeviceSystemInfo(byte[] pucSystemInfo);

        /// <summary>
        /// Buffers follow the SWHidApi pattern: caller-sized byte arrays with a Byte length, and
        /// out parameters for the device type, entry count and cache length.
        /// </summary>
        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_ReadDeviceParam(out Byte pucDeviceType, byte[] pucDeviceParam, Byte ucParamLength);

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_SetDeviceParam(Byte pucDeviceType, byte[] pucDeviceParam, Byte ucParamLength);

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_DefaultDeviceParam();

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_ReadDeviceNetParam(out Byte pucDeviceType, byte[] pucDeviceNetParam, Byte ucParamLength);

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_SetDeviceNetParam(Byte pucDeviceType, byte[] pucDeviceNetParam, Byte ucParamLength);

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_DefaultDeviceNetParam();

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_ReadDeviceTime(byte[] pucDeviceTime);

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_SetDeviceTime(byte[] pucDeviceTime);

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_ReadWhiteList(byte[] pucWhiteList, out UInt16 piWhiteListNum);

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_WriteWhiteList(byte[] pucWhiteList, UInt16 iWhiteListNum);

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_DeleteAllWhiteList();

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_DeleteOneWhiteList(byte[] pucWhiteList);

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_GetDevCache(byte[] pucDevJsonCache, out UInt16 piDevCacheLength);

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_DelDevCacheCount();

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_InitCallBack();

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_ReleaseCallBack();

        [DllImport("SWNetApi.dll")]
        public static extern bool SWNet_StartRecvThread();

        /// <summary>
        /// As with SWHidApi, keep the delegate referenced for as long as the DLL may call it.
        /// </summary>
        [DllImport("SWNetApi.dll")]
        internal static extern int SWNet_SetCallbackAddrWithJsonNoSort(CallbackDelegate pfAddr);


        /// <summary>
        /// A separate type from SWHidApi.CallbackDelegate with the same Cdecl signature, so one
        /// handler method can be bound to either, but one delegate instance cannot be passed to
        /// both.
        /// </summary>
        [Serializable, UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackDelegate(int msg, int param1, string param2);
    }
}
