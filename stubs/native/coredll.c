/* Stand-in for the phone's coredll.dll: the shell tray, icon, keyboard and wave-out volume calls
 * that the program makes. Mono loads it as libcoredll.so for DllImport("coredll.dll"). Every call
 * succeeds; the volume set is the volume read back. Tray changes are traced on stderr. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

static uint32_t volume = 0xFFFFFFFF;

int Shell_NotifyIcon(int message, const uint8_t *data)
{
	static const char *names[] = { "add", "modify", "delete" };
	uint32_t hwnd, id;

	memcpy(&hwnd, data + 0x04, 4);
	memcpy(&id, data + 0x08, 4);
	fprintf(stderr, "coredll: Shell_NotifyIcon %s hWnd=%u uID=%u\n",
		message >= 0 && message <= 2 ? names[message] : "?", hwnd, id);
	return 1;
}

/* Like the phone's: the count of icons extracted, the small icon's handle in *small. */
unsigned ExtractIconEx(const char *file, int index, int large, intptr_t *small, unsigned icons)
{
	*small = 1;
	return 1;
}

void keybd_event(uint8_t vk, uint8_t scan, int flags, int extra)
{
}

unsigned waveOutGetVolume(void *waveout, uint32_t *value)
{
	*value = volume;
	return 0;
}

unsigned waveOutSetVolume(void *waveout, uint32_t value)
{
	volume = value;
	return 0;
}
