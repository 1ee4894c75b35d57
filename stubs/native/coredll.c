/* Stand-in for coredll.dll, the Windows CE system library, with the calls NorteBex declares:
 * SetDevicePower, DevicePowerNotify, SystemIdleTimerReset, MessageBeep, SendMessage, GetCapture.
 * They answer as a present, idle device does: a well-formed power request for a device is
 * accepted, the idle timer needs no reset (nothing suspends here), the beep plays on nothing, no
 * native window receives messages and none holds the mouse capture. Strings come from Mono as
 * UTF-8 (the imports set no CharSet). */
#include <stddef.h>
#include <stdint.h>
#include <string.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_PARAMETER 87
#define PwrDeviceUnspecified -1
#define PwrDeviceMaximum 5

/* A power request names a device and a state from D0 (full on) to D4 (off). */
static int check_request(const char *name, int state)
{
	if (name == NULL || name[0] == 0 || state <= PwrDeviceUnspecified || state >= PwrDeviceMaximum)
		return ERROR_INVALID_PARAMETER;
	return ERROR_SUCCESS;
}

int SetDevicePower(const char *pvDevice, int dwDeviceFlags, int dwState)
{
	return check_request(pvDevice, dwState);
}

int DevicePowerNotify(const char *pvDevice, int deviceState, int flags)
{
	return check_request(pvDevice, deviceState);
}

void SystemIdleTimerReset(void)
{
}

int MessageBeep(unsigned int uType)
{
	return 1;
}

/* Both of NorteBex's SendMessage declarations (lParam as IntPtr or as int) land here; the
 * WinForms windows of Mono are not native windows, so no window handles the message. */
intptr_t SendMessage(void *hWnd, unsigned int Msg, int wParam, intptr_t lParam)
{
	return 0;
}

void *GetCapture(void)
{
	return NULL;
}
