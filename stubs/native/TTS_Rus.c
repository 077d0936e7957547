/* Stand-in for the phone's Russian speech engine TTS_Rus. Mono loads it as libTTS_Rus.so.
 * Say_TTS_W hands the UTF-16 text on to Debian's espeak-ng with its Russian voice: the utterance's
 * audio goes to speech.wav and its text is appended as a UTF-8 line to speech.txt, in the folder
 * named by the environment variable TTS_RUS_OUT, else the working folder. */
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

extern char **environ;

static char *to_utf8(const uint16_t *text)
{
	size_t n = 0;
	while (text[n])
		n++;
	char *out = malloc(n * 3 + 1), *p = out;
	for (size_t i = 0; i < n; i++) {
		uint32_t c = text[i];
		if (c >= 0xD800 && c < 0xDC00 && text[i + 1] >= 0xDC00 && text[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
		if (c < 0x80) {
			*p++ = c;
		} else if (c < 0x800) {
			*p++ = 0xC0 | c >> 6;
			*p++ = 0x80 | (c & 0x3F);
		} else if (c < 0x10000) {
			*p++ = 0xE0 | c >> 12;
			*p++ = 0x80 | (c >> 6 & 0x3F);
			*p++ = 0x80 | (c & 0x3F);
		} else {
			*p++ = 0xF0 | c >> 18;
			*p++ = 0x80 | (c >> 12 & 0x3F);
			*p++ = 0x80 | (c >> 6 & 0x3F);
			*p++ = 0x80 | (c & 0x3F);
		}
	}
	*p = 0;
	return out;
}

int Init_TTS(void)
{
	return 0;
}

int DeInit_TTS(void)
{
	return 0;
}

int Say_TTS_W(const uint16_t *text)
{
	const char *dir = getenv("TTS_RUS_OUT");
	char wav[4096], txt[4096];
	char *utf8 = to_utf8(text);
	int fds[2], status = -1;
	pid_t pid;
	posix_spawn_file_actions_t actions;

	if (!dir || !*dir)
		dir = ".";
	snprintf(wav, sizeof wav, "%s/speech.wav", dir);
	snprintf(txt, sizeof txt, "%s/speech.txt", dir);

	FILE *f = fopen(txt, "a");
	if (f) {
		fprintf(f, "%s\n", utf8);
		fclose(f);
	}

	char *argv[] = { "espeak-ng", "-v", "ru", "-w", wav, "--stdin", NULL };
	if (pipe(fds) == 0) {
		posix_spawn_file_actions_init(&actions);
		posix_spawn_file_actions_adddup2(&actions, fds[0], 0);
		posix_spawn_file_actions_addclose(&actions, fds[1]);
		if (posix_spawnp(&pid, "espeak-ng", &actions, NULL, argv, environ) == 0) {
			close(fds[0]);
			write(fds[1], utf8, strlen(utf8));
			close(fds[1]);
			waitpid(pid, &status, 0);
		} else {
			close(fds[0]);
			close(fds[1]);
		}
		posix_spawn_file_actions_destroy(&actions);
	}
	free(utf8);
	return WIFEXITED(status) && WEXITSTATUS(status) == 0 ? 0 : -1;
}
