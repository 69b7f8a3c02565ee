// Stand-in for the Windows shell notification call (shell32 SHChangeNotify): Linux keeps no file
// association cache to refresh, so the notification has nothing to do here.
using System;

public static class WinAPI
{
    public enum HChangeNotifyEventID { SHCNE_ASSOCCHANGED = 0x08000000 }

    [Flags]
    public enum HChangeNotifyFlags { SHCNF_IDLIST = 0x0000 }

    public static void SHChangeNotify(HChangeNotifyEventID wEventId, HChangeNotifyFlags uFlags, IntPtr dwItem1, IntPtr dwItem2)
    {
    }
}
