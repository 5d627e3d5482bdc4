/* Stand-in for EAPI.dll, the Embedded API (EAPI) library of the board. Every call returns 0 on
   success; the failure codes are this stand-in's own. Library init/uninit, and raw I2C write-read
   on bus 0, the board's bus (see board.c). */
#include <stdint.h>

int i2c_transfer(uint8_t addr, const uint8_t *w, int64_t wlen, uint8_t *r, int64_t rlen);

#define STATUS_SUCCESS 0
#define STATUS_NOT_INITIALIZED 1
#define STATUS_INVALID_PARAMETER 2
#define STATUS_NO_ANSWER 3

static int initialized;

uint32_t EApiLibInitialize(void)
{
    initialized = 1;
    return STATUS_SUCCESS;
}

uint32_t EApiLibUnInitialize(void)
{
    if (!initialized)
        return STATUS_NOT_INITIALIZED;
    initialized = 0;
    return STATUS_SUCCESS;
}

uint32_t EApiI2CWriteReadRaw(uint32_t id, uint8_t addr, uint8_t *wbuffer, uint32_t wsize,
                             uint8_t *rbuffer, uint32_t rbufferSize, uint32_t rsize)
{
    if (!initialized)
        return STATUS_NOT_INITIALIZED;
    if (id != 0 || rsize > rbufferSize)
        return STATUS_INVALID_PARAMETER;
    return i2c_transfer(addr, wbuffer, wsize, rbuffer, rsize) ? STATUS_SUCCESS : STATUS_NO_ANSWER;
}
