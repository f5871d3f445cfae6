/*
 * Declares P/Invoke entry points into SWHidApi.dll for a reader reached by USB index. They
 * enumerate and open a device, start or stop reading, and read and write parameters, network
 * settings, clock and white list. Others drain the device cache and register a callback. Each bool
 * return is marshaled as a 4-byte Win32 BOOL, and byte[] arguments are caller-allocated buffers
 * the native side reads or fills.
 */
using System;
using System.Runtime.InteropServices;

namespace MyProject
{
    public class SWHidApi
    {
        [DllImport("SWHidApi.dll")]
        public static extern void SWHid_DllInt();

        [DllImport("SWHidApi.dll")]
        public static extern int SWHid_GetUsbCount();

        /// <summary>
        /// The array goes to the DLL as a pointer to its first byte, so the caller must size it for
        /// whatever is written.
        /// </summary>
        [DllImport("SWHidApi.dll")]
        public static extern bool SWHid_GetUsbInfo(UInt16 iIndex, byte[] pucDeviceInfo);

        [DllImport("SWHidApi.dll")]
        // 打开USB
        public static extern bool SWHid_OpenDevice(UInt16 iIndex);

        [DllImport("SWHidApi.dll")]
        // 关闭remote
        public static extern void SWHid_CloseDevice();

        [DllImport("SWHidApi.dll")]
        // 重启remote
        public static extern bool SWHid_RebootDevice();

        [DllImport("SWHidApi.dll")]
        // 启动remote读取卡
        public static extern bool SWHid_StartRead();

        [DllImport("SWHidApi.dll")]
        // 停止remote读取卡
        public static extern bool SWHid_StopRead();

        [DllImport("SWHidApi.dll")]
        // 获取remote系统信息
        public static extern bool SWHid_GetDeviceSystemInfo(byte[] pucSystemInfo);

        /// <summary>
        /// ucParamLength gives the DLL the buffer length, at most 255 as a Byte; the device type
        /// comes back through the out parameter.
        /// </summary>
        [DllImport("SWHidApi.dll")]
        // 读取设备参数
        public static extern bool SWHid_ReadDeviceParam(out Byte pucDeviceType, byte[] pucDeviceParam, Byte ucParamLength);

        [DllImport("SWHidApi.dll")]
        // 设置设备参数
        public static extern bool SWHid_SetDeviceParam(Byte pucDeviceType, byte[] pucDeviceParam, Byte ucParamLength);

        [DllImport("SWHidApi.dll")]
        // 恢复默认设备参数
        public static extern bool SWHid_DefaultDeviceParam();

        [DllImport("SWHidApi.dll")]
        // 读取设备网络参数
        public static extern bool SWHid_ReadDeviceNetParam(out Byte pucDeviceType, byte[] pucDeviceNetParam, Byte ucParamLength);

        [DllImport("SWHidApi.dll")]
        // 设置设备网络参数
        public static extern bool SWHid_SetDeviceNetParam(Byte pucDeviceType, byte[] pucDeviceNetParam, Byte ucParamLength);

        [DllImport("SWHidApi.dll")]
        // 恢复默认设备网络参数
        public static extern bool SWHid_DefaultDeviceNetParam();

        [DllImport("SWHidApi.dll")]
        // 读取设备时间
        public static extern bool SWHid_ReadDeviceTime(byte[] pucDeviceTime);

        [DllImport("SWHidApi.dll")]
        // 设置设备时间
        public static extern bool SWHid_SetDeviceTime(byte[] pucDeviceTime);

        /// <summary>
        /// The entry count comes back in piWhiteListNum; sizing the buffer is up to the caller.
        /// </summary>
        [DllImport("SWHidApi.dll")]
        // 读取remote白名单
        public static extern bool SWHid_ReadWhiteList(byte[] pucWhiteList, out UInt16 piWhiteListNum);

        [DllImport("SWHidApi.dll")]
        // 写入remote白名单
        public static extern bool SWHid_WriteWhiteList(byte[] pucWhiteList, UInt16 iWhiteListNum);

        [DllImport("SWHidApi.dll")]
        // 删除全部白名单
        public static extern bool SWHid_DeleteAllWhiteList();

        [DllImport("SWHidApi.dll")]
        // 删除单条白名单
        public static extern bool SWHid_DeleteOneWhiteList(byte[] pucWhiteList);

        /// <summary>
        /// The cache length comes back through piDevCacheLength, at most 65535 as a UInt16.
        /// </summary>
        [DllImport("SWHidApi.dll")]
        // 读取remote缓冲区
        public static extern bool SWHid_GetDevCache(byte[] pucDevJsonCache, out UInt16 piDevCacheLength);

        [DllImport("SWHidApi.dll")]
        // 清除remote缓冲区
        public static extern bool SWHid_DelDevCacheCount();

        [DllImport("SWHidApi.dll")]
        // 初始化回调函数
        public static extern bool SWHid_InitCallBack();

        [DllImport("SWHidApi.dll")]
        // 释放回调函数
        public static extern bool SWHid_ReleaseCallBack();

        [DllImport("SWHidApi.dll")]
        // 启动接收数据线程
        public static extern bool SWHid_StartRecvThread();

        /// <summary>
        /// The DLL keeps this function pointer, so the caller must hold a reference to the delegate
        /// while callbacks can arrive, or the garbage collector may reclaim it.
        /// </summary>
        [DllImport("SWHidApi.dll")]
        // 设置回调函数指针
        internal static extern int SWHid_SetCallbackAddrWithJsonNoSort(CallbackDelegate pfAddr);

        /// <summary>
        /// Cdecl sets who cleans the stack on each native call; param2 is marshaled from an ANSI
        /// char pointer into a new managed string every time.
        /// </summary>
        [Serializable, UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void CallbackDelegate(int msg, int param1, string param2);
    }
}
