/*
 * Converts structs to and from byte arrays by marshaling through a temporary unmanaged buffer that
 * is freed in finally even when marshaling throws, and concatenates byte arrays.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace XFoundationOpen
{
public class XBytes
{
    public static byte[] ToBytes<T>(T t) where T: struct {
        var len = Marshal.SizeOf<T>();
        var ptr = Marshal.AllocHGlobal(len);
        try {
            // False because the freshly allocated buffer holds no earlier structure to release.
            Marshal.StructureToPtr(t, ptr, false);
            byte[] bytes = new byte[len];
            Marshal.Copy(ptr, bytes, 0, len);
            return bytes;
        } finally {
            Marshal.FreeHGlobal(ptr);
        }
    }

    public static T ToStruct<T>(byte[] bytes) where T: struct {
        var len = Marshal.SizeOf<T>();
        // Longer input is accepted; only the first len bytes are read, so a 4-byte struct from 6
        // bytes uses bytes 0 to 3.
        if(bytes.Length < len) {
            throw new ArgumentException($"Source bytes length ({bytes.Length}) must at least {len} bytes");
        }
        
        var ptr = Marshal.AllocHGlobal(len);
        try {
            Marshal.Copy(bytes, 0, ptr, len);
            T? t = (T?) Marshal.PtrToStructure(ptr, typeof(T));
            if(t == null) {
                throw new InvalidCastException();
            }
            return (T) t;
        } finally {
            Marshal.FreeHGlobal(ptr);
        }
    }

    /// <summary>
    /// Arrays are appended in argument order; no arguments yields an empty array.
    /// </summary>
    public static byte[] Join(params byte[][] byteArray) {
        using (MemoryStream ms = new MemoryStream()) {
            foreach (byte[] bytes in byteArray) {
                ms.Write(bytes, 0, bytes.Length);
            }
            return ms.ToArray();
        }
    }
}
}
