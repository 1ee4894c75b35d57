/* Stand-in for iphlpapi.dll of Windows CE (IP Helper): only GetAdaptersInfo, which NorteBex's
 * NetworkAdapter calls as GetAdaptersInfoCE(IntPtr p, ref int cb). It reports this machine's real
 * network interfaces: every interface that is up, except loopback (Windows lists neither disabled
 * adapters nor the loopback), in interface-index order, with its real hardware address and its
 * first IPv4 address.
 *
 * Protocol (as on Windows):
 *   cb == NULL                          -> 87  ERROR_INVALID_PARAMETER
 *   no adapter                          -> 232 ERROR_NO_DATA, *cb untouched
 *   *cb < needed                        -> 111 ERROR_BUFFER_OVERFLOW, *cb = needed
 *   p == NULL but *cb >= needed         -> 87  ERROR_INVALID_PARAMETER
 *   otherwise the records are written   -> 0   ERROR_SUCCESS, *cb unchanged
 *   needed = number of adapters * 640.
 *
 * Record layout: the 32-bit Windows CE IP_ADAPTER_INFO, 640 bytes, every integer and pointer
 * 4 bytes little-endian, strings NUL-terminated ANSI, unused bytes zero.
 *   offset size field
 *     0     4  Next            low 32 bits of the address of the next record; 0 in the last one
 *     4     4  ComboIndex      interface index
 *     8   260  AdapterName     interface name, e.g. "eth0"
 *   268   132  Description     interface name as well
 *   400     4  AddressLength   bytes used in Address (6 for Ethernet, 0 if none)
 *   404     8  Address         hardware (MAC) address
 *   412     4  Index           interface index
 *   416     4  Type            6 Ethernet (also Wi-Fi, as on CE), 23 PPP, 28 SLIP, 71 IEEE 802.11
 *                              (raw radio), 1 other
 *   420     4  DhcpEnabled     0
 *   424     4  CurrentIpAddress 0
 *   428    40  IpAddressList   IP_ADDR_STRING, see below: the first IPv4 address and mask
 *   468    40  GatewayList     IP_ADDR_STRING "0.0.0.0"/"0.0.0.0"
 *   508    40  DhcpServer      IP_ADDR_STRING "0.0.0.0"/"0.0.0.0"
 *   548     4  HaveWins        0
 *   552    40  PrimaryWinsServer   IP_ADDR_STRING "0.0.0.0"/"0.0.0.0"
 *   592    40  SecondaryWinsServer IP_ADDR_STRING "0.0.0.0"/"0.0.0.0"
 *   632     4  LeaseObtained   0
 *   636     4  LeaseExpires    0
 *   640        (size of one record)
 * IP_ADDR_STRING, 40 bytes:
 *     0     4  Next            0 (one address per list)
 *     4    16  IpAddress       dotted quad, "0.0.0.0" when the interface has no IPv4 address
 *    20    16  IpMask          dotted quad
 *    36     4  Context         0
 * The records lie back to back from the start of the buffer: record i is at offset i * 640. A
 * reader follows Next with 32-bit arithmetic, next offset = (uint)Next - (uint)bufferStart, which
 * on a 32-bit device is the pointer itself and here is always the current offset + 640.
 */
#include <stddef.h>
#include <stdint.h>
#include <string.h>
#include <stdio.h>
#include <unistd.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <net/if_arp.h>
#include <netinet/in.h>
#include <arpa/inet.h>
#include <sys/ioctl.h>
#include <sys/socket.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_BUFFER_OVERFLOW 111
#define ERROR_NO_DATA 232

typedef struct
{
	uint32_t Next;
	char IpAddress[16];
	char IpMask[16];
	uint32_t Context;
} IP_ADDR_STRING;

typedef struct
{
	uint32_t Next;
	uint32_t ComboIndex;
	char AdapterName[260];
	char Description[132];
	uint32_t AddressLength;
	uint8_t Address[8];
	uint32_t Index;
	uint32_t Type;
	uint32_t DhcpEnabled;
	uint32_t CurrentIpAddress;
	IP_ADDR_STRING IpAddressList;
	IP_ADDR_STRING GatewayList;
	IP_ADDR_STRING DhcpServer;
	uint32_t HaveWins;
	IP_ADDR_STRING PrimaryWinsServer;
	IP_ADDR_STRING SecondaryWinsServer;
	int32_t LeaseObtained;
	int32_t LeaseExpires;
} IP_ADAPTER_INFO;

_Static_assert(sizeof(IP_ADDR_STRING) == 40, "IP_ADDR_STRING");
_Static_assert(offsetof(IP_ADAPTER_INFO, AdapterName) == 8, "AdapterName");
_Static_assert(offsetof(IP_ADAPTER_INFO, AddressLength) == 400, "AddressLength");
_Static_assert(offsetof(IP_ADAPTER_INFO, Address) == 404, "Address");
_Static_assert(offsetof(IP_ADAPTER_INFO, Type) == 416, "Type");
_Static_assert(offsetof(IP_ADAPTER_INFO, IpAddressList) == 428, "IpAddressList");
_Static_assert(offsetof(IP_ADAPTER_INFO, LeaseExpires) == 636, "LeaseExpires");
_Static_assert(sizeof(IP_ADAPTER_INFO) == 640, "IP_ADAPTER_INFO");

static void set_addr(IP_ADDR_STRING *s, const char *address, const char *mask)
{
	snprintf(s->IpAddress, sizeof(s->IpAddress), "%s", address);
	snprintf(s->IpMask, sizeof(s->IpMask), "%s", mask);
}

static uint32_t adapter_type(int arphrd)
{
	switch (arphrd)
	{
	case ARPHRD_ETHER: return 6;
	case ARPHRD_PPP: return 23;
	case ARPHRD_SLIP: return 28;
	case ARPHRD_IEEE80211: return 71;
	default: return 1;
	}
}

/* Fills rec (when not NULL) with the interface name; returns 0 when the interface is not one
 * that Windows would list (down, loopback, or gone). */
static int describe(int sock, struct ifaddrs *all, const char *name, unsigned int index, IP_ADAPTER_INFO *rec)
{
	struct ifreq ifr;
	struct ifaddrs *a;

	memset(&ifr, 0, sizeof(ifr));
	snprintf(ifr.ifr_name, sizeof(ifr.ifr_name), "%s", name);
	if (ioctl(sock, SIOCGIFFLAGS, &ifr) < 0)
		return 0;
	if (!(ifr.ifr_flags & IFF_UP) || (ifr.ifr_flags & IFF_LOOPBACK))
		return 0;
	if (ioctl(sock, SIOCGIFHWADDR, &ifr) < 0)
		return 0;
	if (rec == NULL)
		return 1;

	memset(rec, 0, sizeof(*rec));
	rec->ComboIndex = index;
	snprintf(rec->AdapterName, sizeof(rec->AdapterName), "%s", name);
	snprintf(rec->Description, sizeof(rec->Description), "%s", name);
	rec->Type = adapter_type(ifr.ifr_hwaddr.sa_family);
	if (ifr.ifr_hwaddr.sa_family == ARPHRD_ETHER || ifr.ifr_hwaddr.sa_family == ARPHRD_IEEE80211)
	{
		rec->AddressLength = 6;
		memcpy(rec->Address, ifr.ifr_hwaddr.sa_data, 6);
	}
	rec->Index = index;

	set_addr(&rec->IpAddressList, "0.0.0.0", "0.0.0.0");
	for (a = all; a != NULL; a = a->ifa_next)
	{
		if (a->ifa_addr != NULL && a->ifa_addr->sa_family == AF_INET && strcmp(a->ifa_name, name) == 0)
		{
			char address[16], mask[16] = "0.0.0.0";
			inet_ntop(AF_INET, &((struct sockaddr_in *)a->ifa_addr)->sin_addr, address, sizeof(address));
			if (a->ifa_netmask != NULL)
				inet_ntop(AF_INET, &((struct sockaddr_in *)a->ifa_netmask)->sin_addr, mask, sizeof(mask));
			set_addr(&rec->IpAddressList, address, mask);
			break;
		}
	}
	set_addr(&rec->GatewayList, "0.0.0.0", "0.0.0.0");
	set_addr(&rec->DhcpServer, "0.0.0.0", "0.0.0.0");
	set_addr(&rec->PrimaryWinsServer, "0.0.0.0", "0.0.0.0");
	set_addr(&rec->SecondaryWinsServer, "0.0.0.0", "0.0.0.0");
	return 1;
}

uint32_t GetAdaptersInfo(void *pAdapterInfo, uint32_t *pOutBufLen)
{
	struct if_nameindex *names, *n;
	struct ifaddrs *all = NULL;
	uint32_t count = 0, needed, i;
	int sock;
	IP_ADAPTER_INFO rec;
	unsigned char *out = pAdapterInfo;

	if (pOutBufLen == NULL)
		return ERROR_INVALID_PARAMETER;

	names = if_nameindex();
	if (names == NULL)
		return ERROR_NO_DATA;
	sock = socket(AF_INET, SOCK_DGRAM, 0);
	if (sock < 0)
	{
		if_freenameindex(names);
		return ERROR_NO_DATA;
	}

	for (n = names; n->if_index != 0; n++)
		if (describe(sock, NULL, n->if_name, n->if_index, NULL))
			count++;
	needed = count * (uint32_t)sizeof(IP_ADAPTER_INFO);

	if (count == 0 || *pOutBufLen < needed || pAdapterInfo == NULL)
	{
		close(sock);
		if_freenameindex(names);
		if (count == 0)
			return ERROR_NO_DATA;
		if (*pOutBufLen < needed)
		{
			*pOutBufLen = needed;
			return ERROR_BUFFER_OVERFLOW;
		}
		return ERROR_INVALID_PARAMETER;
	}

	if (getifaddrs(&all) < 0)
		all = NULL;
	i = 0;
	for (n = names; n->if_index != 0 && i < count; n++)
	{
		if (!describe(sock, all, n->if_name, n->if_index, &rec))
			continue;
		if (i + 1 < count)
			rec.Next = (uint32_t)(uintptr_t)(out + (i + 1) * sizeof(IP_ADAPTER_INFO));
		memcpy(out + i * sizeof(IP_ADAPTER_INFO), &rec, sizeof(rec));
		i++;
	}
	/* An interface that went down between the two passes leaves the list one shorter. */
	if (i > 0 && i < count)
		memset(out + (i - 1) * sizeof(IP_ADAPTER_INFO), 0, sizeof(uint32_t));

	if (all != NULL)
		freeifaddrs(all);
	close(sock);
	if_freenameindex(names);
	return i > 0 ? ERROR_SUCCESS : ERROR_NO_DATA;
}
