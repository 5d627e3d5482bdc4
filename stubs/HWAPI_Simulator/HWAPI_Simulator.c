/* Stand-in for HWAPI_Simulator.dll, the simulated board API: GetHWAPI gives the HWAPI function
   table, GetHWAPI_Simu the table of setters that feed it. The simulator keeps what the setters
   and SetGPIOState/SetStatusBacklightScreen store (temperatures, FPGA voltage, power type,
   batteries, GPIO lines, backlight) in memory for the life of the process; the getters answer
   from that. */
#include <stdint.h>
#include <string.h>

typedef int32_t BOOL; /* Win32 BOOL, 4 bytes */
#define TRUE 1
#define FALSE 0

enum { GS_COUNT = 6 };
enum { PT_Unknown = 0, PT_Battery = 1, PT_PLUG = 2 };
enum { TP_COUNT = 2 }; /* TP_Cpu, TP_Fpga */
enum { VP_COUNT = 1 }; /* VP_Fpga */

typedef struct
{
    BOOL bPresent;
    int32_t iLevel;
    int32_t iLife;
    BOOL bCharging;
    double dTemp;
    BOOL bExtractible;
    uint8_t sn[32];
    double dVoltage;
    double dRate;
    int32_t nSlotIdx;
} BatteryInfo_t;

typedef struct
{
    BatteryInfo_t rBatteryEquivalent;
    BatteryInfo_t rBattery1;
    BatteryInfo_t rBattery2;
} BatteriesInfo_t;

typedef struct
{
    BOOL (*Initialize)(void);
    void (*Terminate)(void);
    BOOL (*GetGPIOState)(uint32_t gpioState, BOOL *state);
    BOOL (*SetGPIOState)(uint32_t gpioState, BOOL state);
    BOOL (*GetTemperature)(uint32_t probe, double *dTemp);
    BOOL (*GetVoltage)(uint32_t probe, double *dVolt);
    BOOL (*GetBatteryInfo)(uint32_t *powerType, BatteriesInfo_t *batteries);
    BOOL (*GetStatusBacklightScreen)(int32_t *iBrightness);
    BOOL (*SetStatusBacklightScreen)(int32_t iBrightness);
} HWAPI_t;

typedef struct
{
    BOOL (*SetTemperature)(uint32_t probe, double dTemp);
    BOOL (*SetVoltage)(uint32_t probe, double dVolt);
    BOOL (*SetBatteryInfo)(uint32_t powerType, const BatteriesInfo_t *batteries);
} HWAPI_Simu_t;

static BOOL gpio[GS_COUNT];
static double temperatures[TP_COUNT];
static double voltages[VP_COUNT];
/* A board runs either on battery or plugged in; it starts on battery until told otherwise. */
static uint32_t powerType = PT_Battery;
static BatteriesInfo_t batteries;
static int32_t backlight;

static BOOL Initialize(void) { return TRUE; }
static void Terminate(void) { }

static BOOL GetGPIOState(uint32_t gpioState, BOOL *state)
{
    if (gpioState >= GS_COUNT || !state)
        return FALSE;
    *state = gpio[gpioState];
    return TRUE;
}

static BOOL SetGPIOState(uint32_t gpioState, BOOL state)
{
    if (gpioState >= GS_COUNT)
        return FALSE;
    gpio[gpioState] = state ? TRUE : FALSE;
    return TRUE;
}

static BOOL GetTemperature(uint32_t probe, double *dTemp)
{
    if (probe >= TP_COUNT || !dTemp)
        return FALSE;
    *dTemp = temperatures[probe];
    return TRUE;
}

static BOOL GetVoltage(uint32_t probe, double *dVolt)
{
    if (probe >= VP_COUNT || !dVolt)
        return FALSE;
    *dVolt = voltages[probe];
    return TRUE;
}

static BOOL GetBatteryInfo(uint32_t *pPowerType, BatteriesInfo_t *pBatteries)
{
    if (!pPowerType || !pBatteries)
        return FALSE;
    *pPowerType = powerType;
    *pBatteries = batteries;
    return TRUE;
}

static BOOL GetStatusBacklightScreen(int32_t *iBrightness)
{
    if (!iBrightness)
        return FALSE;
    *iBrightness = backlight;
    return TRUE;
}

static BOOL SetStatusBacklightScreen(int32_t iBrightness)
{
    backlight = iBrightness;
    return TRUE;
}

static BOOL SetTemperature(uint32_t probe, double dTemp)
{
    if (probe >= TP_COUNT)
        return FALSE;
    temperatures[probe] = dTemp;
    return TRUE;
}

static BOOL SetVoltage(uint32_t probe, double dVolt)
{
    if (probe >= VP_COUNT)
        return FALSE;
    voltages[probe] = dVolt;
    return TRUE;
}

static BOOL SetBatteryInfo(uint32_t newPowerType, const BatteriesInfo_t *pBatteries)
{
    if (newPowerType > PT_PLUG || !pBatteries)
        return FALSE;
    powerType = newPowerType;
    batteries = *pBatteries;
    return TRUE;
}

static HWAPI_t hwapi = {
    Initialize, Terminate, GetGPIOState, SetGPIOState, GetTemperature, GetVoltage,
    GetBatteryInfo, GetStatusBacklightScreen, SetStatusBacklightScreen
};

static HWAPI_Simu_t hwapiSimu = { SetTemperature, SetVoltage, SetBatteryInfo };

HWAPI_t *GetHWAPI(void) { return &hwapi; }
HWAPI_Simu_t *GetHWAPI_Simu(void) { return &hwapiSimu; }
