/* Stand-in for HIT6100Dev.dll, the driver of the H&T HiT-6100 handheld (keypad, card readers,
 * barcode reader, thermal printer). No such device here: the device opens and closes, the
 * readers hold no data, and what is printed is appended to HIT6100.prn in the current folder. */
#include <stdio.h>
#include <string.h>

static int opened;
static int printMode;
static int printFont;

static int append(const char *text)
{
	FILE *f = fopen("HIT6100.prn", "ab");
	if (f == NULL)
		return 0;
	fputs(text, f);
	fclose(f);
	return 1;
}

int HITDeviceOpen(void) { opened = 1; return 1; }
int HITDeviceClose(void) { opened = 0; return 1; }
unsigned int GetDriverVersion(char *data) { strcpy(data, "1.0"); return 3; }
unsigned int GetUPSDVersion(char *data) { strcpy(data, "1.0"); return 3; }
void SetKeyEnable(int enable) { }
void SetKeyMode(unsigned int mode) { }
void SetMSRReader(int enable) { }
unsigned int GetTrackData(unsigned int trackNo, char *data) { data[0] = 0; return 0; }
void SetBarcodeReader(unsigned int mode) { }
unsigned int GetBarcodeData(char *data) { data[0] = 0; return 0; }
void PrinterInit(void) { printMode = 0; printFont = 0; }
int SetPrinterMode(int mode) { printMode = mode; return opened; }
int SetPrintFont(int font) { printFont = font; return opened; }
int Printing(const char *text) { return opened && append(text); }
int PrintingWithMode(const char *text, int mode) { printMode = mode; return opened && append(text); }
void DefaultLineSpacing(void) { }
void SetLineSpace(int space) { }
void LineFeedByLine(int lines) { while (opened && lines-- > 0) append("\n"); }
void LineFeedByDot(int dots) { }
void PrintSpeed(unsigned int speed) { }
void SetPrintPosition(unsigned short pos) { }
void PrintingBarcode(int type, const char *data) { if (opened) { append(data); append("\n"); } }
int PrinterControl(unsigned char *data, int len) { return len; }
void PrintingImage(unsigned char *data, unsigned int width, unsigned int size, unsigned int offset) { }
int PrintingImageFile(const char *path, unsigned int offset) { return 0; }
int SetAppWindow(void *hwnd) { return 1; }
void SetICCardReader(int enable) { }
unsigned int GetProductNo(unsigned char *data, unsigned long long size) { strncpy((char *)data, "HIT6100", size); return 7; }
