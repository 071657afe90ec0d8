/*
 * Stand-in for coredll.dll, the Windows Mobile system library that ZalleTia imports.
 * Built as libcoredll.so beside ZalleTia.exe, where Mono finds it for DllImport("coredll.dll").
 * Only the two entry points the program calls are here.
 */
#include <stdio.h>
#include <stdint.h>
#include <string.h>

/* There is no device idle timer on this machine, so there is nothing to reset. */
void SystemIdleTimerReset(void)
{
}

/* FNV-1a over the machine id and the application data, continued from the previous hash. */
static uint64_t fnv1a(uint64_t hash, const unsigned char *data, size_t length)
{
	for (size_t i = 0; i < length; i++)
	{
		hash ^= data[i];
		hash *= 1099511628211ULL;
	}
	return hash;
}

/*
 * Fills deviceId with an ID made from /etc/machine-id and the application data: the same machine
 * and data always give the same ID. Returns 0 (S_OK), or -1 when the machine id can't be read.
 */
int GetDeviceUniqueID(const unsigned char *appData, int appDataLength, int version,
	unsigned char *deviceId, uint32_t *deviceIdLength)
{
	char machineId[128] = "";
	FILE *file = fopen("/etc/machine-id", "r");
	if (file == NULL) return -1;
	size_t machineIdLength = fread(machineId, 1, sizeof(machineId), file);
	fclose(file);

	const uint32_t length = 20;
	uint64_t hash = 14695981039346656037ULL;
	for (uint32_t i = 0; i < length; i++)
	{
		unsigned char round = (unsigned char)i;
		hash = fnv1a(hash, &round, 1);
		hash = fnv1a(hash, (const unsigned char *)machineId, machineIdLength);
		hash = fnv1a(hash, appData, (size_t)appDataLength);
		deviceId[i] = (unsigned char)(hash >> 56);
	}
	*deviceIdLength = length;
	return 0;
}
