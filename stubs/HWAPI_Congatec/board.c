/* Stand-in for the board itself, shared by the stand-ins of HWAPI_Congatec.dll, cgos.dll and
   EAPI.dll (compiled into each): where the board keeps its state, and its I2C bus.
   State that outlives a run lives in files under the folder named by HWAPI_BOARD_HOME; without
   that variable it lives in memory for the run only.
   The I2C bus holds one 256-byte memory device at address 0xA0 (0x50 in 7-bit form; bit 0, the
   read/write bit, is ignored). A write's first byte sets the register pointer and the bytes after
   it are stored from there; a write-read sets the pointer and then reads from there. The pointer
   wraps at 256. Any other address does not answer: the transfer fails. */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>
#include <sys/stat.h>

/* Each stand-in keeps its own copy: not exported. */
#pragma GCC visibility push(hidden)

static FILE *board_open(const char *name, const char *mode)
{
    const char *home = getenv("HWAPI_BOARD_HOME");
    char path[4096];

    if (home == NULL)
        return NULL;
    mkdir(home, 0777);
    snprintf(path, sizeof path, "%s/%s", home, name);
    return fopen(path, mode);
}

void board_load(const char *name, void *data, size_t size)
{
    FILE *f = board_open(name, "rb");

    if (f != NULL) {
        if (fread(data, 1, size, f) != size)
            fprintf(stderr, "board: %s is short\n", name);
        fclose(f);
    }
}

void board_save(const char *name, const void *data, size_t size)
{
    FILE *f = board_open(name, "wb");

    if (f != NULL) {
        fwrite(data, 1, size, f);
        fclose(f);
    }
}

static uint8_t memory[256];
static uint8_t pointer;

/* Returns 1 when the device answered, 0 otherwise. */
int i2c_transfer(uint8_t addr, const uint8_t *w, int64_t wlen, uint8_t *r, int64_t rlen)
{
    int64_t i;

    if (addr >> 1 != 0x50 || wlen < 0 || rlen < 0 || (wlen > 0 && w == NULL) || (rlen > 0 && r == NULL))
        return 0;
    board_load("i2c.bin", memory, sizeof memory);
    if (wlen > 0)
        pointer = w[0];
    for (i = 1; i < wlen; i++)
        memory[pointer++] = w[i];
    for (i = 0; i < rlen; i++)
        r[i] = memory[pointer++];
    if (wlen > 1)
        board_save("i2c.bin", memory, sizeof memory);
    return 1;
}
