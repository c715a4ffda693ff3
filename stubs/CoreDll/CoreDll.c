/* Stand-in for CoreDll.dll, the handheld's system library, which this machine lacks; not the device
   itself. PlaySound only writes the sound it was asked to play to stderr and reports success.
   Built into libCoreDll.so, where Mono finds Util.PlaySound's DllImport("CoreDll.dll"). */
#include <stdio.h>

int PlaySound(const char *sound, void *module, int flags)
{
    fprintf(stderr, "PlaySound %s flags 0x%x\n", sound ? sound : "(null)", flags);
    return 1;
}
