/* Stand-in for user32.dll (Windows), keybd_event only: a plain keyboard that prints each key
   event it is given (virtual key code, down or up) on standard output. */
#include <stdio.h>
#include <stdint.h>

#define KEYEVENTF_KEYUP 0x0002

void keybd_event(uint8_t bVk, uint8_t bScan, uint32_t dwFlags, uintptr_t dwExtraInfo)
{
    (void)bScan;
    (void)dwExtraInfo;
    printf("keybd_event vk=0x%02X %s\n", bVk, (dwFlags & KEYEVENTF_KEYUP) ? "up" : "down");
    fflush(stdout);
}
