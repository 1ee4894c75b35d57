/* Stand-in for CdmaLib.dll, the CDMA modem driver of the H&T HiT-6100 handheld. There is no
 * modem here: it answers as a present, idle modem that connects, opens and closes its socket,
 * accepts what is sent and has nothing to read. */
#include <string.h>

enum { ST_IDLE, ST_IN_CONNECT, ST_SOCKET_OPEN };
static int state = ST_IDLE;

int CDMA_Init(void *wnd) { return 1; }
int CDMA_DeInit(void) { state = ST_IDLE; return 1; }
int CDMA_Reset(int view) { state = ST_IDLE; return 1; }
void CDMA_SetWindowHandle(void *wnd) { }
int CDMA_TCPConnect(unsigned int mode) { state = ST_IN_CONNECT; return 1; }
int CDMA_TCPDisconnect(unsigned int mode) { state = ST_IDLE; return 1; }
int CDMA_TCPSocket(const char *ip, unsigned int port, unsigned int mode) { if (state == ST_IDLE) return 0; state = ST_SOCKET_OPEN; return 1; }
int CDMA_TCPClose(unsigned int mode) { if (state == ST_SOCKET_OPEN) state = ST_IN_CONNECT; return 1; }
int CDMA_TCPSendA(unsigned char *data, unsigned int len, unsigned int mode) { return state == ST_SOCKET_OPEN; }
int CDMA_TCPSendU(const char *data, unsigned int mode) { return state == ST_SOCKET_OPEN; }
unsigned int CDMA_TCPReadA(unsigned char *data, int len, int timeout) { return 0; }
unsigned int CDMA_TCPReadU(char *data, int len, int timeout) { if (len > 0) data[0] = 0; return 0; }
void CDMA_TCPSetEndChar(unsigned char c) { }
unsigned int CDMA_GetLastError(void) { return 0; }
unsigned int CDMA_GetSysLastError(void) { return 0; }
int CDMA_GetModemState(void) { return state; }
unsigned int CDMA_GetRSSIToDriver(void) { return 0; }
int CDMA_GetPhoneNum(char *num) { strcpy(num, "0000000000"); return 10; }
