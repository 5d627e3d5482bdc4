/*
 * Stand-in for the native DataProviderAPI.dll, the driver of the data-acquisition card.
 * The real driver cannot be had here; this plain model of the card keeps its lasting state in
 * files under the HAL home folder it is given (flash slots, system-info areas, current
 * firmware, last settings sent: folder "card") and answers from that state. Acquisition writes
 * frames in the layout FrameV13 decodes into the caller's ring buffer as time passes.
 */
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <sys/stat.h>

#define PATH_MAX_LEN 4096
#define SETTINGS_SIZE_MAX 65536
#define FRAME_PERIOD_US 50000
#define FOOTER_SIZE 8

typedef struct
{
    const char *name;
    bool bootable;
    int slotCount;
    int slotSizeMax;
} FlashGroup;

static const FlashGroup groups[] = {
    { "HAL", false, 2, 256 * 1024 },
    { "APP", true, 3, 1024 * 1024 },
    { "FLEX", true, 2, 1024 * 1024 },
};
#define GROUP_COUNT ((int)(sizeof(groups) / sizeof(groups[0])))

/* Area sizes per SystemInfoId, in the enum's order. */
static const uint32_t systemInfoSizeMax[] = { 16, 4, 32, 64, 32, 32, 1024 };
#define SYSTEM_INFO_COUNT ((int)(sizeof(systemInfoSizeMax) / sizeof(systemInfoSizeMax[0])))
#define SYSTEM_INFO_UNIQUE_DEVICE_ID 0

typedef struct
{
    int groupIdx;
    int slotIdx;
    bool bitstreamAvailable;
    int version;
    int versionRaw;
    int timestampRaw;
    char timestampDecoded[32];
    char categoryName[64];
} DPFw_Info;

#pragma pack(push, 4)
typedef struct
{
    char tcLocation[150];
    char tcDescription[256];
    float minValue;
    float maxValue;
    float curValue;
    char tcStrValue[64];
    int eUnit;
    bool valid;
} Probe;

typedef struct
{
    int pathSizeMax;
    uint16_t platformRoot[32767];
    uint16_t fwRoot[32767];
} DPIdentification;
#pragma pack(pop)

enum { UNIT_NOT_DEFINED = 0, UNIT_BOOLEAN = 1, UNIT_STRING = 2, UNIT_PERCENT = 3, UNIT_BYTE = 10 };

static int initCount;
static bool sessionOpen;
static char home[PATH_MAX_LEN];
static bool spyOn;
static char spyHome[PATH_MAX_LEN];

/* acquisition */
static uint32_t frameSize;
static uint8_t *ring;
static uint32_t ringSize, writePos, fill;
static bool streaming, acquiring, paused, pauseFromCoder, coderOn, timerOn, overflow;
static uint32_t coder[6];
static uint32_t frameNum;
static uint64_t startUs, produced;

/* ---- files ---- */

static void cardPath(char *path, const char *root, const char *name)
{
    snprintf(path, PATH_MAX_LEN, "%s/card/%s", root, name);
}

static uint8_t *readFile(const char *path, long *size)
{
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    *size = ftell(f);
    fseek(f, 0, SEEK_SET);
    uint8_t *data = malloc(*size + 1);
    if (fread(data, 1, *size, f) != (size_t)*size)
    {
        free(data);
        data = NULL;
    }
    else
        data[*size] = 0;
    fclose(f);
    return data;
}

static bool writeFile(const char *path, const void *data, long size)
{
    FILE *f = fopen(path, "wb");
    if (!f)
        return false;
    bool ok = fwrite(data, 1, size, f) == (size_t)size;
    return fclose(f) == 0 && ok;
}

static bool validSlot(int groupIdx, int slotIdx)
{
    return initCount > 0 && groupIdx >= 0 && groupIdx < GROUP_COUNT && slotIdx >= 0 && slotIdx < groups[groupIdx].slotCount;
}

static void slotPath(char *path, int groupIdx, int slotIdx, const char *ext)
{
    char name[64];
    snprintf(name, sizeof(name), "flash_%d_%d.%s", groupIdx, slotIdx, ext);
    cardPath(path, home, name);
}

/* Info file: key=value lines (category, version, timestamp); # starts a comment. */
static bool parseInfo(const char *text, DPFw_Info *info)
{
    bool hasCategory = false;
    const char *line = text;
    while (line && *line)
    {
        char key[32], value[64];
        if (line[0] != '#' && sscanf(line, " %31[^=\r\n]=%63[^\r\n]", key, value) == 2)
        {
            if (!strcmp(key, "category"))
            {
                snprintf(info->categoryName, sizeof(info->categoryName), "%s", value);
                hasCategory = true;
            }
            else if (!strcmp(key, "version"))
                info->versionRaw = (int)strtoul(value, NULL, 0);
            else if (!strcmp(key, "timestamp"))
                info->timestampRaw = (int)strtoul(value, NULL, 0);
        }
        line = strchr(line, '\n');
        if (line)
            line++;
    }
    info->version = (int)((uint32_t)info->versionRaw >> 16);
    time_t t = (time_t)(uint32_t)info->timestampRaw;
    strftime(info->timestampDecoded, sizeof(info->timestampDecoded), "%Y-%m-%d %H:%M:%S", gmtime(&t));
    return hasCategory;
}

static long slotBinSize(int groupIdx, int slotIdx)
{
    char path[PATH_MAX_LEN];
    struct stat st;
    slotPath(path, groupIdx, slotIdx, "bin");
    return stat(path, &st) == 0 ? (long)st.st_size : 0;
}

/* ---- session ---- */

bool DP_Initialize(const char *pcHalHome, bool bRemote, const char *pcLogFolder)
{
    struct stat st;
    char path[PATH_MAX_LEN];
    (void)bRemote;
    (void)pcLogFolder;
    if (!pcHalHome || stat(pcHalHome, &st) != 0 || !S_ISDIR(st.st_mode))
        return false;
    snprintf(home, sizeof(home), "%s", pcHalHome);
    snprintf(path, sizeof(path), "%s/card", home);
    mkdir(path, 0755);
    initCount++;
    return true;
}

bool DP_OpenSession(void)
{
    if (initCount == 0)
        return false;
    sessionOpen = true;
    return true;
}

void DP_CloseSession(void)
{
    sessionOpen = false;
}

static void resetAcquisition(void)
{
    streaming = acquiring = paused = pauseFromCoder = overflow = false;
    memset(coder, 0, sizeof(coder));
    fill = writePos = 0;
}

void DP_Terminate(void)
{
    if (initCount > 0 && --initCount == 0)
        resetAcquisition();
}

bool DP_RecoverDevice(void)
{
    if (initCount == 0)
        return false;
    resetAcquisition();
    return true;
}

/* ---- flash ---- */

int DP_GetFlashFwGroupCount(void)
{
    return initCount > 0 ? GROUP_COUNT : 0;
}

const char *DP_GetFlashFwGroupName(int groupIdx)
{
    return groupIdx >= 0 && groupIdx < GROUP_COUNT ? groups[groupIdx].name : NULL;
}

bool DP_IsFlashFwGroupBootable(int groupIdx)
{
    return groupIdx >= 0 && groupIdx < GROUP_COUNT && groups[groupIdx].bootable;
}

int DP_GetFlashFwSlotCount(int groupIdx)
{
    return groupIdx >= 0 && groupIdx < GROUP_COUNT ? groups[groupIdx].slotCount : 0;
}

int DP_GetDataSlotSizeMax(int groupIdx)
{
    return groupIdx >= 0 && groupIdx < GROUP_COUNT ? groups[groupIdx].slotSizeMax : 0;
}

bool DP_GetFwInfo(int groupIdx, int slotIdx, DPFw_Info *info)
{
    char path[PATH_MAX_LEN];
    long size;
    if (!validSlot(groupIdx, slotIdx) || !info)
        return false;
    memset(info, 0, sizeof(*info));
    slotPath(path, groupIdx, slotIdx, "info");
    uint8_t *text = readFile(path, &size);
    if (text)
        parseInfo((const char *)text, info);
    free(text);
    info->groupIdx = groupIdx;
    info->slotIdx = slotIdx;
    info->bitstreamAvailable = slotBinSize(groupIdx, slotIdx) > 0;
    return true;
}

bool DP_GetCurrentFwInfo(DPFw_Info *info)
{
    char path[PATH_MAX_LEN];
    long size;
    int groupIdx, slotIdx;
    if (initCount == 0)
        return false;
    cardPath(path, home, "current");
    char *text = (char *)readFile(path, &size);
    bool ok = text && sscanf(text, "%d %d", &groupIdx, &slotIdx) == 2 && DP_GetFwInfo(groupIdx, slotIdx, info);
    free(text);
    return ok;
}

static bool sameAsFile(const char *slotFile, const char *file)
{
    long a = 0, b = 0;
    uint8_t *x = readFile(slotFile, &a), *y = readFile(file, &b);
    bool same = x && y && a == b && memcmp(x, y, a) == 0;
    free(x);
    free(y);
    return same;
}

bool DP_CheckSlot(int groupIdx, int slotIdx, const char *pcFwInfoFile, const char *pcFwBinFile, bool *resetMandatory)
{
    char info[PATH_MAX_LEN], bin[PATH_MAX_LEN];
    struct stat st;
    if (!validSlot(groupIdx, slotIdx) || !pcFwInfoFile || !pcFwBinFile || stat(pcFwInfoFile, &st) || stat(pcFwBinFile, &st))
        return false;
    slotPath(info, groupIdx, slotIdx, "info");
    slotPath(bin, groupIdx, slotIdx, "bin");
    *resetMandatory = !(sameAsFile(info, pcFwInfoFile) && sameAsFile(bin, pcFwBinFile));
    return true;
}

bool DP_UpdateSlot(int groupIdx, int slotIdx, const char *pcFwInfoFile, const char *pcFwBinFile, bool bVerify)
{
    char info[PATH_MAX_LEN], bin[PATH_MAX_LEN];
    long infoSize, binSize;
    DPFw_Info parsed;
    if (!validSlot(groupIdx, slotIdx))
        return false;
    uint8_t *infoData = readFile(pcFwInfoFile, &infoSize), *binData = readFile(pcFwBinFile, &binSize);
    memset(&parsed, 0, sizeof(parsed));
    bool ok = infoData && binData && binSize <= groups[groupIdx].slotSizeMax && parseInfo((const char *)infoData, &parsed);
    slotPath(info, groupIdx, slotIdx, "info");
    slotPath(bin, groupIdx, slotIdx, "bin");
    ok = ok && writeFile(info, infoData, infoSize) && writeFile(bin, binData, binSize);
    if (ok && bVerify)
        ok = sameAsFile(info, pcFwInfoFile) && sameAsFile(bin, pcFwBinFile);
    free(infoData);
    free(binData);
    return ok;
}

bool DP_GetUpdateSlotDuration(int groupIdx, int slotIdx, const char *pcFwInfoFile, const char *pcFwBinFile, bool bVerify, int *duration)
{
    struct stat st;
    if (!validSlot(groupIdx, slotIdx) || !pcFwInfoFile || !pcFwBinFile || stat(pcFwInfoFile, &st) || stat(pcFwBinFile, &st))
        return false;
    /* erase, then 2 ms per KiB programmed, the same again to verify */
    int program = (int)((st.st_size + 1023) / 1024) * 2;
    *duration = 200 + program + (bVerify ? program : 0);
    return true;
}

bool DP_EraseSlot(int groupIdx, int slotIdx)
{
    char path[PATH_MAX_LEN];
    if (!validSlot(groupIdx, slotIdx))
        return false;
    slotPath(path, groupIdx, slotIdx, "info");
    remove(path);
    slotPath(path, groupIdx, slotIdx, "bin");
    remove(path);
    return true;
}

bool DP_DumpSlot(int groupIdx, int slotIdx, uint8_t *pDestination, int nSize)
{
    char path[PATH_MAX_LEN];
    long size = 0;
    if (!validSlot(groupIdx, slotIdx) || !pDestination || nSize < groups[groupIdx].slotSizeMax)
        return false;
    memset(pDestination, 0xFF, groups[groupIdx].slotSizeMax);
    slotPath(path, groupIdx, slotIdx, "bin");
    uint8_t *data = readFile(path, &size);
    if (data)
        memcpy(pDestination, data, size);
    free(data);
    return true;
}

int DP_GetDumpFlashSize(void)
{
    int size = 0;
    for (int g = 0; g < GROUP_COUNT; g++)
        size += groups[g].slotCount * groups[g].slotSizeMax;
    return initCount > 0 ? size : 0;
}

bool DP_DumpFlash(uint8_t *pDestination, int nSize)
{
    if (initCount == 0 || !pDestination || nSize < DP_GetDumpFlashSize())
        return false;
    for (int g = 0; g < GROUP_COUNT; g++)
        for (int s = 0; s < groups[g].slotCount; s++)
        {
            DP_DumpSlot(g, s, pDestination, groups[g].slotSizeMax);
            pDestination += groups[g].slotSizeMax;
        }
    return true;
}

bool DP_ProgramFPGA(int nGroupIdx, int nSlotIdx)
{
    char path[PATH_MAX_LEN], text[32];
    if (!validSlot(nGroupIdx, nSlotIdx) || !groups[nGroupIdx].bootable || slotBinSize(nGroupIdx, nSlotIdx) == 0)
        return false;
    acquiring = false;
    cardPath(path, home, "current");
    snprintf(text, sizeof(text), "%d %d\n", nGroupIdx, nSlotIdx);
    return writeFile(path, text, (long)strlen(text));
}

/* ---- system info ---- */

static void systemInfoPath(char *path, int id)
{
    char name[32];
    snprintf(name, sizeof(name), "sysinfo_%d.bin", id);
    cardPath(path, home, name);
}

bool DP_IsSystemInfoAvailable(int systemInfoId, bool *available)
{
    if (initCount == 0 || !available)
        return false;
    *available = systemInfoId >= 0 && systemInfoId < SYSTEM_INFO_COUNT;
    return true;
}

bool DP_GetSystemInfoSizeMax(int systemInfoId, uint32_t *sizeMax)
{
    if (initCount == 0 || systemInfoId < 0 || systemInfoId >= SYSTEM_INFO_COUNT)
        return false;
    *sizeMax = systemInfoSizeMax[systemInfoId];
    return true;
}

bool DP_ReadSystemInfo(int systemInfoId, uint8_t *buffer, uint32_t sizeMax, uint32_t *size)
{
    char path[PATH_MAX_LEN];
    long length = 0;
    if (initCount == 0 || systemInfoId < 0 || systemInfoId >= SYSTEM_INFO_COUNT)
        return false;
    systemInfoPath(path, systemInfoId);
    uint8_t *data = readFile(path, &length);
    if (!data && systemInfoId == SYSTEM_INFO_UNIQUE_DEVICE_ID)
    {
        /* the unique id is made once, from the system's random source, and kept */
        length = systemInfoSizeMax[systemInfoId];
        FILE *f = fopen("/dev/urandom", "rb");
        data = malloc(length);
        if (!f || fread(data, 1, length, f) != (size_t)length || !writeFile(path, data, length))
            length = 0;
        if (f)
            fclose(f);
    }
    bool ok = (uint32_t)length <= sizeMax && (length == 0 || buffer);
    if (ok)
    {
        if (length)
            memcpy(buffer, data, length);
        *size = (uint32_t)length;
    }
    free(data);
    return ok;
}

bool DP_WriteSystemInfo(int systemInfoId, const uint8_t *buffer, uint32_t size)
{
    char path[PATH_MAX_LEN];
    if (initCount == 0 || systemInfoId <= SYSTEM_INFO_UNIQUE_DEVICE_ID || systemInfoId >= SYSTEM_INFO_COUNT
        || size > systemInfoSizeMax[systemInfoId] || (size && !buffer))
        return false;
    systemInfoPath(path, systemInfoId);
    return writeFile(path, buffer, size);
}

bool DP_GetCRC32FromBuffer(const uint8_t *buffer, uint32_t size, uint32_t *crc)
{
    uint32_t c = 0xFFFFFFFFu;
    if (!crc || (size && !buffer))
        return false;
    for (uint32_t i = 0; i < size; i++)
    {
        c ^= buffer[i];
        for (int k = 0; k < 8; k++)
            c = (c >> 1) ^ (0xEDB88320u & (0u - (c & 1u)));
    }
    *crc = ~c;
    return true;
}

/* ---- acquisition ---- */

static uint64_t nowUs(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint64_t)ts.tv_sec * 1000000u + (uint64_t)ts.tv_nsec / 1000u;
}

static bool isPaused(void)
{
    return paused || (pauseFromCoder && !coderOn);
}

static void put32(uint8_t *p, uint32_t v)
{
    memcpy(p, &v, 4);
}

static void writeFrame(uint8_t *frame)
{
    uint16_t version = 0x0D, footerMagic = 0xCEAC;
    frameNum++;
    if (coderOn)
    {
        coder[0] += 1;
        coder[1] += 2;
        coder[2] += 3;
        if (frameNum % 10 == 0)
            coder[4]++;
    }
    if (timerOn)
    {
        coder[3] += FRAME_PERIOD_US / 1000;
        coder[5] += FRAME_PERIOD_US;
    }
    memset(frame, 0, frameSize);
    put32(frame, 0xFFCEACEAu);
    put32(frame + 4, frameSize);
    memcpy(frame + 10, &version, 2);
    put32(frame + 16, frameNum);
    memcpy(frame + 20, coder, sizeof(coder));
    put32(frame + 76, frameSize - FOOTER_SIZE);
    put32(frame + 80, FOOTER_SIZE);
    for (uint32_t i = 84; i < frameSize - FOOTER_SIZE; i++)
        frame[i] = (uint8_t)(frameNum + i);
    put32(frame + frameSize - FOOTER_SIZE, frameNum);
    memcpy(frame + frameSize - FOOTER_SIZE + 4, &footerMagic, 2);
}

/* Writes the frames the card has made since the last call; a full ring drops them. */
static void produce(void)
{
    if (!streaming || !acquiring)
        return;
    uint64_t due = (nowUs() - startUs) / FRAME_PERIOD_US;
    for (; produced < due; produced++)
    {
        if (isPaused())
            continue;
        if (fill + frameSize > ringSize)
        {
            overflow = true;
            continue;
        }
        writeFrame(ring + writePos);
        writePos += frameSize;
        if (writePos + frameSize > ringSize)
            writePos = 0;
        fill += frameSize;
    }
}

uint8_t *DP_ACQ_CreateBuffer(uint32_t size)
{
    return initCount > 0 && size > 0 ? calloc(1, size) : NULL;
}

void DP_ACQ_FreeBuffer(uint8_t *buffer)
{
    if (buffer == ring)
        streaming = acquiring = false;
    free(buffer);
}

bool DP_ACQ_UpdateSettings(const uint8_t *pAcqData, uint32_t nAcqSize, const uint8_t *pTFMData, uint32_t nTFMSize)
{
    char path[PATH_MAX_LEN];
    uint32_t size;
    (void)pTFMData;
    (void)nTFMSize;
    if (initCount == 0 || !pAcqData || nAcqSize < 12 || nAcqSize > SETTINGS_SIZE_MAX || streaming)
        return false;
    memcpy(&size, pAcqData + 8, 4);
    if (size < 84 + FOOTER_SIZE)
        return false;
    frameSize = size;
    cardPath(path, home, "settings.bin");
    return writeFile(path, pAcqData, nAcqSize);
}

bool DP_ACQ_BeginStream(uint8_t *pRingBuffer, uint32_t nRingBufferSize)
{
    if (initCount == 0 || frameSize == 0 || !pRingBuffer || nRingBufferSize < frameSize)
        return false;
    ring = pRingBuffer;
    ringSize = nRingBufferSize;
    memset(ring, 0, ringSize);
    writePos = fill = frameNum = 0;
    overflow = acquiring = false;
    streaming = true;
    return true;
}

bool DP_ACQ_EndStream(void)
{
    if (!streaming)
        return false;
    streaming = acquiring = false;
    return true;
}

bool DP_ACQ_StartAcquisition(void)
{
    if (!streaming)
        return false;
    startUs = nowUs();
    produced = 0;
    acquiring = true;
    return true;
}

bool DP_ACQ_StopAcquisition(void)
{
    if (!streaming)
        return false;
    produce();
    acquiring = false;
    return true;
}

uint32_t DP_ACQ_UpdateStream(uint32_t consumed)
{
    if (!streaming)
        return 0;
    fill -= consumed < fill ? consumed : fill;
    produce();
    return fill;
}

int DP_ACQ_CheckStream(void)
{
    if (!streaming)
        return -1;
    produce();
    int flags = (fill + frameSize > ringSize ? 0x1 : 0) | (overflow ? 0x2 : 0);
    overflow = false;
    return flags;
}

uint32_t DP_ACQ_GetTimerAcquisition(void)
{
    produce();
    return coder[3];
}

void DP_ACQ_GetCoderValues(uint8_t *pucBuffer, uint32_t nSize)
{
    produce();
    if (pucBuffer)
        memcpy(pucBuffer, coder, nSize < sizeof(coder) ? nSize : sizeof(coder));
}

void DP_ACQ_SetCoderValues(const uint8_t *pucBuffer, uint32_t nSize)
{
    produce();
    if (pucBuffer)
        memcpy(coder, pucBuffer, nSize < sizeof(coder) ? nSize : sizeof(coder));
}

/* Bits 0-4: coder 1, 2, 3, time (with its µs counter), trigger. */
void DP_ACQ_ResetCoderValues(uint32_t coderFlag)
{
    produce();
    for (int i = 0; i < 5; i++)
        if (coderFlag & (1u << i))
            coder[i] = 0;
    if (coderFlag & 0x8)
        coder[5] = 0;
}

void DP_ACQ_IncrementCoderValues(uint32_t coderId, uint32_t value)
{
    produce();
    if (coderId < 6)
        coder[coderId] += value;
}

void DP_ACQ_DecrementCoderValues(uint32_t coderId, uint32_t value)
{
    produce();
    if (coderId < 6)
        coder[coderId] -= value;
}

bool DP_ACQ_IsAcquisitionPaused(void)
{
    return isPaused();
}

void DP_ACQ_SetAcquisitionPaused(bool value)
{
    produce();
    paused = value;
}

void DP_ACQ_SetAcquisitionPauseResumeFromCoderEnable(bool enable)
{
    produce();
    pauseFromCoder = enable;
}

void DP_ACQ_StartStopCoder(bool enable)
{
    produce();
    coderOn = enable;
}

void DP_ACQ_StartStopTimer(bool enable)
{
    produce();
    timerOn = enable;
}

/* ---- monitoring ---- */

bool DP_Spy_Initialize(void)
{
    struct stat st;
    const char *dir = getenv("GEK_HAL_HOME");
    if (!dir || stat(dir, &st) != 0 || !S_ISDIR(st.st_mode))
        return false;
    snprintf(spyHome, sizeof(spyHome), "%s", dir);
    spyOn = true;
    return true;
}

void DP_Spy_Terminate(void)
{
    spyOn = false;
}

#define PROBE_COUNT 5

int DP_Spy_ProbeCount(void)
{
    return spyOn ? PROBE_COUNT : -1;
}

static void setProbe(Probe *p, const char *location, const char *description, int unit, float value, float max, bool valid)
{
    snprintf(p->tcLocation, sizeof(p->tcLocation), "%s", location);
    snprintf(p->tcDescription, sizeof(p->tcDescription), "%s", description);
    p->eUnit = unit;
    p->curValue = value;
    p->maxValue = max;
    p->valid = valid;
}

bool DP_Spy_GetCurrentProbes(Probe **probes, uint32_t *size)
{
    char path[PATH_MAX_LEN];
    long length;
    int groupIdx, slotIdx;
    if (!spyOn || !probes || !size)
        return false;
    produce();
    Probe *p = calloc(PROBE_COUNT, sizeof(Probe));
    setProbe(&p[0], "Acquisition", "Running", UNIT_BOOLEAN, acquiring, 1, true);
    setProbe(&p[1], "Acquisition", "Frames written", UNIT_NOT_DEFINED, (float)frameNum, 0, streaming);
    setProbe(&p[2], "Ring buffer", "Fill", UNIT_PERCENT, ringSize ? 100.0f * fill / ringSize : 0, 100, streaming);
    setProbe(&p[3], "Ring buffer", "Data waiting", UNIT_BYTE, (float)fill, (float)ringSize, streaming);
    cardPath(path, spyHome, "current");
    char *text = (char *)readFile(path, &length);
    bool known = text && sscanf(text, "%d %d", &groupIdx, &slotIdx) == 2;
    setProbe(&p[4], "Firmware", "Current slot", UNIT_STRING, 0, 0, known);
    if (known)
        snprintf(p[4].tcStrValue, sizeof(p[4].tcStrValue), "%s slot %d", DP_GetFlashFwGroupName(groupIdx) ? DP_GetFlashFwGroupName(groupIdx) : "?", slotIdx);
    free(text);
    *probes = p;
    *size = PROBE_COUNT;
    return true;
}

void DP_Spy_Probes_Free(Probe **probes)
{
    if (probes)
    {
        free(*probes);
        *probes = NULL;
    }
}

bool DP_Spy_ProbeRecordingEnabled(bool *enabled)
{
    if (!spyOn || !enabled)
        return false;
    *enabled = streaming;
    return true;
}

uint32_t DP_Spy_GetSettingsSizeMax(void)
{
    return SETTINGS_SIZE_MAX;
}

bool DP_Spy_GetCurrentSettings(uint8_t *settings, uint32_t *nAcqSize)
{
    char path[PATH_MAX_LEN];
    long length = 0;
    if (!spyOn || !settings || !nAcqSize)
        return false;
    cardPath(path, spyHome, "settings.bin");
    uint8_t *data = readFile(path, &length);
    if (!data || length > SETTINGS_SIZE_MAX)
        length = 0;
    else
        memcpy(settings, data, length);
    free(data);
    *nAcqSize = (uint32_t)length;
    return true;
}

/* UTF-8 path to UTF-16 (basic plane), ending in 0. */
static void toUtf16(uint16_t *dst, int capacity, const char *src)
{
    const unsigned char *s = (const unsigned char *)src;
    int n = 0;
    while (*s && n < capacity - 1)
    {
        if (*s < 0x80)
            dst[n++] = *s++;
        else if ((*s & 0xE0) == 0xC0 && s[1])
        {
            dst[n++] = (uint16_t)(((s[0] & 0x1F) << 6) | (s[1] & 0x3F));
            s += 2;
        }
        else if (s[1] && s[2])
        {
            dst[n++] = (uint16_t)(((s[0] & 0x0F) << 12) | ((s[1] & 0x3F) << 6) | (s[2] & 0x3F));
            s += 3;
        }
        else
            break;
    }
    dst[n] = 0;
}

bool DP_Spy_GetSystemIdentification(DPIdentification *identification)
{
    char path[PATH_MAX_LEN];
    if (!spyOn || !identification || identification->pathSizeMax <= 0)
        return false;
    int capacity = identification->pathSizeMax < 32767 ? identification->pathSizeMax : 32767;
    snprintf(path, sizeof(path), "%s/platform", spyHome);
    toUtf16(identification->platformRoot, capacity, path);
    snprintf(path, sizeof(path), "%s/fw", spyHome);
    toUtf16(identification->fwRoot, capacity, path);
    return true;
}
