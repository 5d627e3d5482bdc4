/* Stand-in for HWAPI_Congatec.dll, the board API of the Congatec board. GetHWAPI returns its
   function table in HWAPI_t's order; every function is cdecl and returns a 4-byte BOOL.
   GPIO lines and the backlight level keep what is set (hwapi.bin, see board.c). Temperatures, the
   FPGA voltage and the battery follow this stand-in's model of the board since its first power-on:
   the CPU and the FPGA warm up from the ambient 25 C, the FPGA core voltage sags as the FPGA warms,
   and the board runs on its plug, charging its one extractible battery by 1 % a minute from 40 %.
   I2C goes to the bus in board.c. */
#include <stdint.h>
#include <string.h>
#include <math.h>
#include <time.h>

typedef int32_t BOOL;

void board_load(const char *name, void *data, size_t size);
void board_save(const char *name, const void *data, size_t size);
int i2c_transfer(uint8_t addr, const uint8_t *w, int64_t wlen, uint8_t *r, int64_t rlen);

enum { TP_Cpu, TP_Fpga };
enum { VP_Fpga };
enum { PT_Unknown, PT_Battery, PT_PLUG };
#define GPIO_COUNT 4
#define AMBIENT 25.0

typedef struct {
    BOOL bPresent;
    int32_t iLevel;
    int32_t iLife;
    BOOL bCharging;
    double dTemp;
    BOOL bExtractible;
} BatteryInfo_t;

typedef struct {
    BatteryInfo_t rBatteryEquivalent;
    BatteryInfo_t rBattery1;
    BatteryInfo_t rBattery2;
} BatteriesInfo_t;

static struct {
    int64_t powerOn;
    BOOL gpio[GPIO_COUNT];
    int32_t backlight;
} board;

static void load(void) { board_load("hwapi.bin", &board, sizeof board); }
static void save(void) { board_save("hwapi.bin", &board, sizeof board); }

/* Minutes since the board's first power-on. */
static double minutes_on(void)
{
    load();
    return (time(NULL) - board.powerOn) / 60.0;
}

static double fpga_temperature(void)
{
    return AMBIENT + 20.0 * (1.0 - exp(-minutes_on() / 10.0));
}

static BOOL Initialize(void)
{
    load();
    if (board.powerOn == 0) {
        board.powerOn = time(NULL);
        save();
    }
    return 1;
}

static void Terminate(void)
{
}

static BOOL GetGPIOState(uint32_t gpio, BOOL *state)
{
    if (gpio >= GPIO_COUNT)
        return 0;
    load();
    *state = board.gpio[gpio];
    return 1;
}

static BOOL SetGPIOState(uint32_t gpio, BOOL state)
{
    if (gpio >= GPIO_COUNT)
        return 0;
    load();
    board.gpio[gpio] = state != 0;
    save();
    return 1;
}

static BOOL GetTemperature(uint32_t probe, double *temp)
{
    if (probe == TP_Cpu)
        *temp = AMBIENT + 30.0 * (1.0 - exp(-minutes_on() / 5.0));
    else if (probe == TP_Fpga)
        *temp = fpga_temperature();
    else
        return 0;
    return 1;
}

static BOOL GetVoltage(uint32_t probe, double *volt)
{
    if (probe != VP_Fpga)
        return 0;
    *volt = 1.0 - 0.001 * (fpga_temperature() - AMBIENT);
    return 1;
}

static BOOL GetBatteryInfo(uint32_t *powerType, BatteriesInfo_t *info)
{
    BatteryInfo_t *b = &info->rBattery1;

    memset(info, 0, sizeof *info);
    *powerType = PT_PLUG;
    b->bPresent = 1;
    b->bExtractible = 1;
    b->iLevel = (int32_t)fmin(100.0, 40.0 + minutes_on());
    b->bCharging = b->iLevel < 100;
    b->iLife = b->iLevel * 3;   /* minutes left on battery */
    b->dTemp = AMBIENT + (b->bCharging ? 8.0 : 3.0);
    info->rBatteryEquivalent = *b;
    return 1;
}

static BOOL GetStatusBacklightScreen(int32_t *brightness)
{
    load();
    *brightness = board.backlight;
    return 1;
}

static BOOL SetStatusBacklightScreen(int32_t brightness)
{
    if (brightness < 0 || brightness > 100)
        return 0;
    load();
    board.backlight = brightness;
    save();
    return 1;
}

static BOOL I2CWriteWithRetry(uint8_t addr, uint8_t *bytes, int64_t len)
{
    return i2c_transfer(addr, bytes, len, NULL, 0);
}

static BOOL I2CWriteReadCombined(uint8_t addr, uint8_t *w, int64_t wlen, uint8_t *r, int64_t rlen)
{
    return i2c_transfer(addr, w, wlen, r, rlen);
}

static void *table[] = {
    (void *)Initialize,
    (void *)Terminate,
    (void *)GetGPIOState,
    (void *)SetGPIOState,
    (void *)GetTemperature,
    (void *)GetVoltage,
    (void *)GetBatteryInfo,
    (void *)GetStatusBacklightScreen,
    (void *)SetStatusBacklightScreen,
    (void *)I2CWriteWithRetry,
    (void *)I2CWriteReadCombined,
};

void *GetHWAPI(void)
{
    return table;
}
