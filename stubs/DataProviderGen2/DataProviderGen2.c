/* Stand-in for DataProviderGen2.dll, the card driver's monitor (DPG2MON_*), which cannot be had here.
 *
 * It models, from the time since DPG2MON_Initialize, one millisecond at a time:
 * - the firmware ring buffer: the card writes a frame into it every FRAME_MS ms (a frame is dropped
 *   when that ring is full);
 * - the host ring buffer: a DMA moves the waiting frames from the firmware ring into it when it has
 *   room (it keeps one frame free, so equal offsets mean empty), counting the frames and raising one
 *   interrupt per move; a reader drains up to READ_BYTES each ms and acknowledges the interrupts.
 * DPG2MON_SetRingBufferSlowDownTime(ms) makes the reader run only every SLOW_READ_MS ms for that
 * long; 0 releases it. Every call before DPG2MON_Initialize fails. Returns are 4-byte BOOLs. */
#include <stdint.h>
#include <time.h>

typedef int BOOL;

#define FRAME        (1u << 20)
#define FRAME_MS     10
#define FW_SIZE      (64u * FRAME)
#define HOST_SIZE    (128u * FRAME)
#define READ_BYTES   (4u * FRAME)
#define SLOW_READ_MS 200

static int initialized;
static uint64_t start_ms, now_ms, slow_until_ms;                 /* model time since Initialize */
static uint64_t fw_written, fw_read, host_written, host_read;   /* bytes since Initialize */
static uint32_t frames, interrupts, interrupts_acked;

static uint64_t clock_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

/* Runs the model up to the present time. */
static void advance(void)
{
    uint64_t target = clock_ms() - start_ms;
    while (now_ms < target) {
        now_ms++;
        if (now_ms % FRAME_MS == 0 && fw_written - fw_read < FW_SIZE)
            fw_written += FRAME;

        uint64_t waiting = (fw_written - fw_read) / FRAME;
        uint64_t room = (HOST_SIZE - (host_written - host_read)) / FRAME - 1;
        uint64_t n = waiting < room ? waiting : room;
        if (n > 0) {
            fw_read += n * FRAME;
            host_written += n * FRAME;
            frames += (uint32_t)n;
            interrupts++;
        }

        if (now_ms >= slow_until_ms || now_ms % SLOW_READ_MS == 0) {
            uint64_t fill = host_written - host_read;
            host_read += fill < READ_BYTES ? fill : READ_BYTES;
            interrupts_acked = interrupts;
        }
    }
}

BOOL DPG2MON_Initialize(void)
{
    start_ms = clock_ms();
    now_ms = slow_until_ms = 0;
    fw_written = fw_read = host_written = host_read = 0;
    frames = interrupts = interrupts_acked = 0;
    initialized = 1;
    return 1;
}

BOOL DPG2MON_Terminate(void)
{
    if (!initialized)
        return 0;
    initialized = 0;
    return 1;
}

BOOL DPG2MON_SetRingBufferSlowDownTime(uint32_t sleep_ms)
{
    if (!initialized)
        return 0;
    advance();
    slow_until_ms = now_ms + sleep_ms;
    return 1;
}

#define GETTER(name, expr) \
    BOOL name(uint32_t *value) \
    { \
        if (!initialized || !value) \
            return 0; \
        advance(); \
        *value = (uint32_t)(expr); \
        return 1; \
    }

GETTER(DPG2MON_GetRingBufferWriteOffset, host_written % HOST_SIZE)
GETTER(DPG2MON_GetRingBufferReadOffset, host_read % HOST_SIZE)
GETTER(DPG2MON_GetRingBufferSize, HOST_SIZE)
GETTER(DPG2MON_GetRingBufferFWSize, FW_SIZE)
GETTER(DPG2MON_GetRingBufferFWProduced, fw_written % FW_SIZE)
GETTER(DPG2MON_GetRingBufferFWReadOffset, fw_read % FW_SIZE)
GETTER(DPG2MON_GetRingBufferFWFrameCount, frames)
GETTER(DPG2MON_GetRingBufferFWInterruptCount, interrupts)
GETTER(DPG2MON_GetRingBufferFWInterruptAckCount, interrupts_acked)
