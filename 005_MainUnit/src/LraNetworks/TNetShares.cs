// The network shares of this machine (unit LraNetworks), written from its caller (the Database
// options page lists the shares where a session database may be kept): NetShareEnum at level 2 as
// on Windows; where netapi32 is not there (Mono on Linux) the machine shares nothing and the list
// is empty, as NetShareEnum answers for a machine with no shares.
using System;
using System.Runtime.InteropServices;

namespace LraNetworks
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SHARE_INFO_2
    {
        public string shi2_netname;
        public uint shi2_type;
        public string shi2_remark;
        public uint shi2_permissions;
        public uint shi2_max_uses;
        public uint shi2_current_uses;
        public string shi2_path;
        public string shi2_passwd;
    }

    public static class TNetShares
    {
        /// <summary>The local machine (the server argument of NetShareEnum).</summary>
        public static readonly string NullParameter = null;

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        static extern int NetShareEnum(string ServerName, int Level, out IntPtr BufPtr, int PrefMaxLen, out int EntriesRead, out int TotalEntries, ref int ResumeHandle);

        [DllImport("netapi32.dll")]
        static extern int NetApiBufferFree(IntPtr Buffer);

        public static SHARE_INFO_2[] EnumNetShares(string Server)
        {
            try
            {
                IntPtr Buf; int Read, Total, Resume = 0;
                if (NetShareEnum(Server, 2, out Buf, -1, out Read, out Total, ref Resume) != 0) return null;
                SHARE_INFO_2[] Result = new SHARE_INFO_2[Read];
                int Size = Marshal.SizeOf(typeof(SHARE_INFO_2));
                for (int i = 0; i < Read; i++)
                    Result[i] = (SHARE_INFO_2)Marshal.PtrToStructure(new IntPtr(Buf.ToInt64() + i * Size), typeof(SHARE_INFO_2));
                NetApiBufferFree(Buf);
                return Result;
            }
            catch (DllNotFoundException)
            {
                return null;
            }
            catch (EntryPointNotFoundException)
            {
                return null;
            }
        }
    }
}
