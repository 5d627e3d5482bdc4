/* Stand-in for cgos.dll, the Congatec CGOS board library. Every call returns non-zero on success.
   The library is initialized, then board 0 of the CPU class is opened and its handle is passed to
   every other call. The board has one 32-bit IO unit with its direction register (a set bit is an
   input: it reads 0, nothing drives it) and one I2C bus (unit 0, see board.c). The IO output
   latch and the direction register keep what is written (cgos.bin, see board.c). */
#include <stdint.h>
#include <stddef.h>

void board_load(const char *name, void *data, size_t size);
void board_save(const char *name, const void *data, size_t size);
int i2c_transfer(uint8_t addr, const uint8_t *w, int64_t wlen, uint8_t *r, int64_t rlen);

#define CGOS_BOARD_CLASS_CPU 1
#define BOARD_HANDLE 1

static int initialized;
static uint32_t openHandle;

static struct {
    uint32_t latch;
    uint32_t direction;
} io;

static void load(void) { board_load("cgos.bin", &io, sizeof io); }
static void save(void) { board_save("cgos.bin", &io, sizeof io); }

static int valid(uint32_t hCgos, uint32_t unit)
{
    return hCgos != 0 && hCgos == openHandle && unit == 0;
}

uint32_t CgosLibInitialize(void)
{
    initialized = 1;
    return 1;
}

uint32_t CgosLibUninitialize(void)
{
    if (!initialized)
        return 0;
    initialized = 0;
    openHandle = 0;
    return 1;
}

uint32_t CgosBoardOpen(uint32_t dwClass, uint32_t dwNum, uint32_t dwFlags, uint32_t *phCgos)
{
    if (!initialized || dwClass != CGOS_BOARD_CLASS_CPU || dwNum != 0)
        return 0;
    *phCgos = openHandle = BOARD_HANDLE;
    return 1;
}

uint32_t CgosBoardClose(uint32_t hCgos)
{
    if (!valid(hCgos, 0))
        return 0;
    openHandle = 0;
    return 1;
}

uint32_t CgosIOCount(uint32_t hCgos)
{
    return valid(hCgos, 0) ? 1 : 0;
}

uint32_t CgosIOGetDirection(uint32_t hCgos, uint32_t dwUnit, uint32_t *pdwData)
{
    if (!valid(hCgos, dwUnit))
        return 0;
    load();
    *pdwData = io.direction;
    return 1;
}

uint32_t CgosIOSetDirection(uint32_t hCgos, uint32_t dwUnit, uint32_t dwData)
{
    if (!valid(hCgos, dwUnit))
        return 0;
    load();
    io.direction = dwData;
    save();
    return 1;
}

uint32_t CgosIORead(uint32_t hCgos, uint32_t dwUnit, uint32_t *pdwData)
{
    if (!valid(hCgos, dwUnit))
        return 0;
    load();
    *pdwData = io.latch & ~io.direction;
    return 1;
}

uint32_t CgosIOWrite(uint32_t hCgos, uint32_t dwUnit, uint32_t dwData)
{
    if (!valid(hCgos, dwUnit))
        return 0;
    load();
    io.latch = dwData;
    save();
    return 1;
}

uint32_t CgosI2CWrite(uint32_t hCgos, uint32_t dwUnit, uint8_t bAddr, uint8_t *pBytes, uint32_t dwLen)
{
    return valid(hCgos, dwUnit) && i2c_transfer(bAddr, pBytes, dwLen, NULL, 0);
}

uint32_t CgosI2CWriteReadCombined(uint32_t hCgos, uint32_t dwUnit, uint8_t bAddr, uint8_t *pWrite,
                                  uint32_t dwWriteLen, uint8_t *pRead, uint32_t dwReadLen)
{
    return valid(hCgos, dwUnit) && i2c_transfer(bAddr, pWrite, dwWriteLen, pRead, dwReadLen);
}
