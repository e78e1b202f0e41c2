/* Stand-in for winmm.dll, the Windows sound library, which this machine lacks: PlaySound reads
   the named WAV file and reports what it would play (format and length) instead of playing it.
   Returns TRUE for a WAV file, FALSE for a missing or non-WAV file. */
#include <stdio.h>
#include <stdint.h>
#include <string.h>

static uint32_t le32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static uint16_t le16(const unsigned char *p) { return p[0] | p[1] << 8; }

int PlaySound(const char *pszSound, int hmod, int fdwSound)
{
	unsigned char head[12], chunk[8], fmt[16];
	uint32_t rate = 0, byteRate = 0;
	uint16_t format = 0, channels = 0, bits = 0;
	FILE *f = pszSound ? fopen(pszSound, "rb") : NULL;
	if (!f)
		return 0;
	if (fread(head, 1, 12, f) != 12 || memcmp(head, "RIFF", 4) || memcmp(head + 8, "WAVE", 4)) {
		fclose(f);
		return 0;
	}
	while (fread(chunk, 1, 8, f) == 8) {
		uint32_t size = le32(chunk + 4);
		if (!memcmp(chunk, "fmt ", 4) && size >= 16 && fread(fmt, 1, 16, f) == 16) {
			format = le16(fmt); channels = le16(fmt + 2); rate = le32(fmt + 4);
			byteRate = le32(fmt + 8); bits = le16(fmt + 14);
			size -= 16;
		} else if (!memcmp(chunk, "data", 4) && byteRate) {
			printf("PlaySound %s: format %u, %u channel(s), %u Hz, %u bit, %.3f s (flags 0x%x)\n", pszSound,
			       format, channels, rate, bits, (double)size / byteRate, fdwSound);
			fflush(stdout);
			fclose(f);
			return 1;
		}
		fseek(f, size + (size & 1), SEEK_CUR);
	}
	fclose(f);
	return 0;
}
