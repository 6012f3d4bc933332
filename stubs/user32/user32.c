/* Stand-in for keybd_event of Windows' user32.dll: there is no Windows keyboard input to feed here,
   so each synthesized key event is written to stderr (key code, scan code, flags) and dropped. */
#include <stdio.h>

void keybd_event(int bVk, unsigned char bScan, unsigned int dwFlags, unsigned int dwExtraInfo)
{
    fprintf(stderr, "keybd_event: vk=%d scan=%d flags=%u\n", bVk, bScan, dwFlags);
}
