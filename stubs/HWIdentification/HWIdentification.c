/* Stand-in for HWIdentification.dll, the driver of the identification EEPROM (the HWId_* API that
 * 007_HWIdentificationEditor/src/HWIdentification.cs declares).
 *
 * The EEPROM is an image file of EEPROM_SIZE bytes, HWIdentification.eeprom, in the folder that the
 * environment variable GEK_HAL_HOME names (erased bytes are 0xFF; a missing file reads as erased).
 * The image is cached in memory until HWId_ClearCache. The product record sits at offset 0: the
 * packed product header (item, two dates, the two counts), its cards, its accessories, then a
 * 32-bit checksum (the complemented byte sum of all that precedes it).
 * The product catalogue is read from HWIdentificationCatalogue.txt beside this library. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef int BOOL;

#define EEPROM_SIZE 4096
#define MAX_CARDS 64
#define MAX_ACCESSORIES 16

#pragma pack(push, 1)
typedef struct { uint32_t nType; char tcRevision[3]; int32_t nRevision; char tcSN[16]; int32_t nSN; } Item;
typedef struct { uint16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } DateTime;
typedef struct
{
    Item item;
    DateTime production, calibration;
    uint8_t nCardCount, nAccessoryCount;
    Item cards[MAX_CARDS];
    Item accessories[MAX_ACCESSORIES];
} Product;
#pragma pack(pop)

#define HEADER_SIZE offsetof(Product, cards)

typedef struct { Product product; BOOL valid; } HWIdData;

/* ---- EEPROM image ---- */

static int initialized;
static int cached;
static char imagePath[4096];
static uint8_t image[EEPROM_SIZE];

static BOOL load(void)
{
    if (!initialized)
        return 0;
    if (!cached)
    {
        FILE *f = fopen(imagePath, "rb");
        memset(image, 0xFF, sizeof image);
        if (f)
        {
            fread(image, 1, sizeof image, f);
            fclose(f);
        }
        cached = 1;
    }
    return 1;
}

static BOOL writeImage(const char *path)
{
    FILE *f = fopen(path, "wb");
    size_t n;
    if (!f)
        return 0;
    n = fwrite(image, 1, sizeof image, f);
    return (fclose(f) == 0) && (n == sizeof image);
}

BOOL HWId_Initialize(void)
{
    const char *home = getenv("GEK_HAL_HOME");
    struct stat st;
    if (!home || stat(home, &st) != 0 || !S_ISDIR(st.st_mode))
        return 0;
    snprintf(imagePath, sizeof imagePath, "%s/HWIdentification.eeprom", home);
    initialized = 1;
    cached = 0;
    return 1;
}

void HWId_Terminate(void) { initialized = 0; }

BOOL HWId_ClearCache(void) { cached = 0; return initialized; }

BOOL HWId_IsFreeRWDataAvailable(BOOL *available) { *available = 1; return initialized; }

BOOL HWId_EraseAll(void)
{
    if (!load())
        return 0;
    memset(image, 0xFF, sizeof image);
    return writeImage(imagePath);
}

BOOL HWId_ReadData(uint32_t offset, uint32_t size, uint8_t *data)
{
    if (!load() || (uint64_t)offset + size > EEPROM_SIZE)
        return 0;
    memcpy(data, image + offset, size);
    return 1;
}

BOOL HWId_WriteData(uint32_t offset, uint32_t size, const uint8_t *data)
{
    if (!load() || (uint64_t)offset + size > EEPROM_SIZE)
        return 0;
    memcpy(image + offset, data, size);
    return writeImage(imagePath);
}

BOOL HWId_DumpHWIdRawData(const char *file)
{
    return load() && writeImage(file);
}

/* ---- product record ---- */

static uint32_t checksum(size_t n)
{
    uint32_t sum = 0;
    size_t i;
    for (i = 0; i < n; i++)
        sum += image[i];
    return ~sum;
}

void *HWId_CreateHWIdData(void) { return calloc(1, sizeof(HWIdData)); }

void HWId_DeleteHwIdData(HWIdData *d) { free(d); }

/* Counts past the arrays (as in an erased record) leave the product empty and invalid. */
BOOL HWId_ReadHWIdData(HWIdData *d)
{
    Product *p = &d->product;
    size_t n = HEADER_SIZE, nc, na;
    uint32_t sum;
    if (!d || !load())
        return 0;
    memset(p, 0, sizeof *p);
    memcpy(p, image, HEADER_SIZE);
    d->valid = 0;
    if (p->nCardCount > MAX_CARDS || p->nAccessoryCount > MAX_ACCESSORIES)
    {
        p->nCardCount = p->nAccessoryCount = 0;
        return 1;
    }
    nc = p->nCardCount * sizeof(Item);
    na = p->nAccessoryCount * sizeof(Item);
    memcpy(p->cards, image + n, nc);
    n += nc;
    memcpy(p->accessories, image + n, na);
    n += na;
    memcpy(&sum, image + n, sizeof sum);
    d->valid = (sum == checksum(n));
    return 1;
}

BOOL HWId_IsHWIdDataValid(HWIdData *d) { return d && d->valid; }

BOOL HWId_GetProduct(HWIdData *d, Product *p)
{
    if (!d)
        return 0;
    *p = d->product;
    return 1;
}

BOOL HWId_SetProduct(HWIdData *d, const Product *p)
{
    if (!d || p->nCardCount > MAX_CARDS || p->nAccessoryCount > MAX_ACCESSORIES)
        return 0;
    d->product = *p;
    d->valid = 1;
    return 1;
}

BOOL HWId_WriteHWIdData(HWIdData *d)
{
    const Product *p = &d->product;
    size_t n = HEADER_SIZE, nc, na;
    uint32_t sum;
    if (!d || !load())
        return 0;
    nc = p->nCardCount * sizeof(Item);
    na = p->nAccessoryCount * sizeof(Item);
    memcpy(image, p, n);
    memcpy(image + n, p->cards, nc);
    n += nc;
    memcpy(image + n, p->accessories, na);
    n += na;
    sum = checksum(n);
    memcpy(image + n, &sum, sizeof sum);
    return writeImage(imagePath);
}

/* ---- product catalogue ---- */

#define CFG_PRODUCTS 8
#define CFG_ITEMS 16

typedef struct { uint8_t value; char desc[64]; BOOL enabled; } Rev;
typedef struct
{
    uint32_t value;
    char name[64], desc[128];
    BOOL visible, readOnly, freeFormat;
    int nrev;
    Rev rev[26];
} Entry;
typedef struct { Entry entry; int ncard, nacc; Entry card[CFG_ITEMS], acc[CFG_ITEMS]; } CfgProduct;
typedef struct { int n; CfgProduct product[CFG_PRODUCTS]; } Cfg;

static Entry *parseEntry(Entry *e, char **f)
{
    e->value = strtoul(f[1], NULL, 0);
    snprintf(e->name, sizeof e->name, "%s", f[2]);
    snprintf(e->desc, sizeof e->desc, "%s", f[3]);
    e->visible = atoi(f[4]);
    e->readOnly = atoi(f[5]);
    e->freeFormat = atoi(f[6]);
    return e;
}

/* Line formats (';' separated, '#' starts a comment line), see the catalogue file. */
void *HWId_CreateHWIdCfgData(void)
{
    char path[4096], line[512], *f[8], *s, *slash;
    Dl_info info;
    FILE *file;
    Cfg *cfg;
    CfgProduct *p = NULL;
    Entry *last = NULL;
    Rev *r;
    int n;

    if (!dladdr((void *)HWId_CreateHWIdCfgData, &info) || !info.dli_fname)
        return NULL;
    snprintf(path, sizeof path, "%s", info.dli_fname);
    slash = strrchr(path, '/');
    snprintf(slash ? slash + 1 : path, sizeof path - (slash ? (size_t)(slash + 1 - path) : 0), "HWIdentificationCatalogue.txt");
    if (!(file = fopen(path, "r")))
        return NULL;
    cfg = calloc(1, sizeof *cfg);
    while (cfg && fgets(line, sizeof line, file))
    {
        line[strcspn(line, "\r\n")] = 0;
        if (line[0] == '#' || line[0] == 0)
            continue;
        for (s = line, n = 0; n < 8; n++)
            f[n] = s ? strsep(&s, ";") : "0";
        switch (f[0][0])
        {
        case 'P':
            if (cfg->n == CFG_PRODUCTS)
                goto bad;
            p = &cfg->product[cfg->n++];
            last = parseEntry(&p->entry, f);
            break;
        case 'C':
            if (!p || p->ncard == CFG_ITEMS)
                goto bad;
            last = parseEntry(&p->card[p->ncard++], f);
            break;
        case 'A':
            if (!p || p->nacc == CFG_ITEMS)
                goto bad;
            last = parseEntry(&p->acc[p->nacc++], f);
            break;
        case 'R':
            if (!last || last->nrev == 26)
                goto bad;
            r = &last->rev[last->nrev++];
            r->value = (uint8_t)atoi(f[1]);
            snprintf(r->desc, sizeof r->desc, "%s", f[2]);
            r->enabled = atoi(f[3]);
            break;
        default:
            goto bad;
        }
    }
    fclose(file);
    return cfg;
bad:
    fclose(file);
    free(cfg);
    return NULL;
}

void HWId_DeleteHwIdCfgData(Cfg *c) { free(c); }

static CfgProduct *product(Cfg *c, int p) { return (c && p >= 0 && p < c->n) ? &c->product[p] : NULL; }
static Entry *productEntry(Cfg *c, int p) { CfgProduct *pr = product(c, p); return pr ? &pr->entry : NULL; }
static Entry *card(Cfg *c, int p, int i) { CfgProduct *pr = product(c, p); return (pr && i >= 0 && i < pr->ncard) ? &pr->card[i] : NULL; }
static Entry *accessory(Cfg *c, int p, int i) { CfgProduct *pr = product(c, p); return (pr && i >= 0 && i < pr->nacc) ? &pr->acc[i] : NULL; }
static Rev *rev(Entry *e, int r) { return (e && r >= 0 && r < e->nrev) ? &e->rev[r] : NULL; }

static BOOL text(const char *src, char *dst, int max)
{
    if (!src || !dst || max <= 0)
        return 0;
    snprintf(dst, (size_t)max, "%s", src);
    return 1;
}
static BOOL flag(const BOOL *src, BOOL *dst) { if (!src) return 0; *dst = *src; return 1; }
static BOOL count(const int *src, int32_t *dst) { if (!src) return 0; *dst = *src; return 1; }
static BOOL value(Entry *e, uint32_t *v) { if (!e) return 0; *v = e->value; return 1; }
static BOOL revValue(Rev *r, uint8_t *v) { if (!r) return 0; *v = r->value; return 1; }

BOOL HWId_Cfg_GetProductCount(Cfg *c, int32_t *n) { return count(c ? &c->n : NULL, n); }
BOOL HWId_Cfg_GetProductValue(Cfg *c, int p, uint32_t *v) { return value(productEntry(c, p), v); }
BOOL HWId_Cfg_GetProductName(Cfg *c, int p, char *s, int max) { Entry *e = productEntry(c, p); return text(e ? e->name : NULL, s, max); }
BOOL HWId_Cfg_GetProductDescription(Cfg *c, int p, char *s, int max) { Entry *e = productEntry(c, p); return text(e ? e->desc : NULL, s, max); }
BOOL HWId_Cfg_GetProductRevisionCount(Cfg *c, int p, int32_t *n) { Entry *e = productEntry(c, p); return count(e ? &e->nrev : NULL, n); }
BOOL HWId_Cfg_GetProductRevisionValue(Cfg *c, int p, int r, uint8_t *v) { return revValue(rev(productEntry(c, p), r), v); }
BOOL HWId_Cfg_GetProductRevisionDescription(Cfg *c, int p, int r, char *s, int max) { Rev *rv = rev(productEntry(c, p), r); return text(rv ? rv->desc : NULL, s, max); }
BOOL HWId_Cfg_GetProductRevisionEnabled(Cfg *c, int p, int r, BOOL *en) { Rev *rv = rev(productEntry(c, p), r); return flag(rv ? &rv->enabled : NULL, en); }

BOOL HWId_Cfg_GetProductCardCount(Cfg *c, int p, int32_t *n) { CfgProduct *pr = product(c, p); return count(pr ? &pr->ncard : NULL, n); }
BOOL HWId_Cfg_GetProductCardValue(Cfg *c, int p, int i, uint32_t *v) { return value(card(c, p, i), v); }
BOOL HWId_Cfg_GetProductCardName(Cfg *c, int p, int i, char *s, int max) { Entry *e = card(c, p, i); return text(e ? e->name : NULL, s, max); }
BOOL HWId_Cfg_GetProductCardDescription(Cfg *c, int p, int i, char *s, int max) { Entry *e = card(c, p, i); return text(e ? e->desc : NULL, s, max); }
BOOL HWId_Cfg_IsProductCardVisible(Cfg *c, int p, int i, BOOL *b) { Entry *e = card(c, p, i); return flag(e ? &e->visible : NULL, b); }
BOOL HWId_Cfg_IsProductCardReadOnly(Cfg *c, int p, int i, BOOL *b) { Entry *e = card(c, p, i); return flag(e ? &e->readOnly : NULL, b); }
BOOL HWId_Cfg_GetProductCardRevisionCount(Cfg *c, int p, int i, int32_t *n, BOOL *freeFormat)
{
    Entry *e = card(c, p, i);
    return count(e ? &e->nrev : NULL, n) && flag(&e->freeFormat, freeFormat);
}
BOOL HWId_Cfg_GetProductCardRevisionValue(Cfg *c, int p, int i, int r, uint8_t *v) { return revValue(rev(card(c, p, i), r), v); }
BOOL HWId_Cfg_GetProductCardRevisionEnabled(Cfg *c, int p, int i, int r, BOOL *en) { Rev *rv = rev(card(c, p, i), r); return flag(rv ? &rv->enabled : NULL, en); }
BOOL HWId_Cfg_GetProductCardRevisionDescription(Cfg *c, int p, int i, int r, char *s, int max) { Rev *rv = rev(card(c, p, i), r); return text(rv ? rv->desc : NULL, s, max); }

BOOL HWId_Cfg_GetProductAccessoryCount(Cfg *c, int p, int32_t *n) { CfgProduct *pr = product(c, p); return count(pr ? &pr->nacc : NULL, n); }
BOOL HWId_Cfg_GetProductAccessoryValue(Cfg *c, int p, int i, uint32_t *v) { return value(accessory(c, p, i), v); }
BOOL HWId_Cfg_GetProductAccessoryName(Cfg *c, int p, int i, char *s, int max) { Entry *e = accessory(c, p, i); return text(e ? e->name : NULL, s, max); }
BOOL HWId_Cfg_GetProductAccessoryDescription(Cfg *c, int p, int i, char *s, int max) { Entry *e = accessory(c, p, i); return text(e ? e->desc : NULL, s, max); }
BOOL HWId_Cfg_IsProductAccessoryVisible(Cfg *c, int p, int i, BOOL *b) { Entry *e = accessory(c, p, i); return flag(e ? &e->visible : NULL, b); }
BOOL HWId_Cfg_IsProductAccessoryReadOnly(Cfg *c, int p, int i, BOOL *b) { Entry *e = accessory(c, p, i); return flag(e ? &e->readOnly : NULL, b); }
BOOL HWId_Cfg_GetProductAccessoryRevisionCount(Cfg *c, int p, int i, int32_t *n) { Entry *e = accessory(c, p, i); return count(e ? &e->nrev : NULL, n); }
BOOL HWId_Cfg_GetProductAccessoryRevisionValue(Cfg *c, int p, int i, int r, uint8_t *v) { return revValue(rev(accessory(c, p, i), r), v); }
BOOL HWId_Cfg_GetProductAccessoryRevisionEnabled(Cfg *c, int p, int i, int r, BOOL *en) { Rev *rv = rev(accessory(c, p, i), r); return flag(rv ? &rv->enabled : NULL, en); }
BOOL HWId_Cfg_GetProductAccessoryRevisionDescription(Cfg *c, int p, int i, int r, char *s, int max) { Rev *rv = rev(accessory(c, p, i), r); return text(rv ? rv->desc : NULL, s, max); }

/* ---- CSV export ---- */

static Entry *find(Entry *e, int n, uint32_t v)
{
    for (; n > 0; n--, e++)
        if (e->value == v)
            return e;
    return NULL;
}

static const char *revName(Entry *e, int v)
{
    int r;
    for (r = 0; e && r < e->nrev; r++)
        if (e->rev[r].value == v)
            return e->rev[r].desc;
    return "?";
}

static void date(FILE *f, const char *label, const DateTime *d)
{
    fprintf(f, "%s;%04u-%02u-%02u %02u:%02u:%02u\n", label, d->wYear, d->wMonth, d->wDay, d->wHour, d->wMinute, d->wSecond);
}

/* One line per item: kind;value;name;revision;serial, with the catalogue's names and revisions,
 * and the revision and serial texts for free-format cards. */
BOOL HWId_ExportProductToCSV(Cfg *c, const Product *p, const char *file)
{
    CfgProduct *pr = NULL;
    Entry *e;
    FILE *f;
    int i;

    for (i = 0; c && i < c->n; i++)
        if (c->product[i].entry.value == p->item.nType)
            pr = &c->product[i];
    if (!pr || p->nCardCount > MAX_CARDS || p->nAccessoryCount > MAX_ACCESSORIES || !(f = fopen(file, "w")))
        return 0;
    fprintf(f, "Item;Value;Name;Revision;SN\n");
    fprintf(f, "Product;%u;%s;%s;%d\n", p->item.nType, pr->entry.name, revName(&pr->entry, p->item.nRevision), p->item.nSN);
    date(f, "ProductionDate", &p->production);
    date(f, "CalibrationDate", &p->calibration);
    for (i = 0; i < p->nCardCount; i++)
    {
        const Item *it = &p->cards[i];
        e = find(pr->card, pr->ncard, it->nType);
        if (e && e->freeFormat)
            fprintf(f, "Card;%u;%s;%.3s;%.16s\n", it->nType, e->name, it->tcRevision, it->tcSN);
        else
            fprintf(f, "Card;%u;%s;%s;%d\n", it->nType, e ? e->name : "?", revName(e, it->nRevision), it->nSN);
    }
    for (i = 0; i < p->nAccessoryCount; i++)
    {
        const Item *it = &p->accessories[i];
        e = find(pr->acc, pr->nacc, it->nType);
        fprintf(f, "Accessory;%u;%s;%s;%d\n", it->nType, e ? e->name : "?", revName(e, it->nRevision), it->nSN);
    }
    return fclose(f) == 0;
}
