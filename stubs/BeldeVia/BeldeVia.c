/* Stand-in for BeldeVia.dll, the native driver of the BeldeVia (依时利) card terminals that
 * 001's BeldeViaConsumeControl (consumption terminal) and BeldeViaIssueControl (card issuer /
 * reader) call through DllImport: a plain in-memory device, built as a shared library
 * (stubs/BeldeVia/BeldeVia.csproj runs gcc) and copied to <bin>/dll/BeldeVia.dll.
 * The terminals stand on this machine's serial ports 1..8 (OpenCommPort refuses any other port).
 * IC cards keep their number, holder name and money (in tenths) in one pool for the whole run:
 * the issuer writes the card on its reader (WriteICCard) and reads it back (ReadICCard); a
 * consumption terminal keeps its allowed cards (SetAllowedCard / DeleteAllowedCard) and the
 * records of cards swiped at it (BeldeViaSwipe, a person paying at the terminal: refused for a
 * card that is not allowed there or holds too little money), which ReadAllRecordAsFile writes as
 * tab-separated lines (card, yyyyMMddHHmmss, clock, 0, 0, 0, 0, balance, amount; money in tenths).
 * People swipe at a terminal through the devices' file (README), $TMPDIR/hr-devices.txt (/tmp by
 * default), one swipe a line "COM<port> <card> <yyyy-MM-dd> <HH:mm:ss> <amount in yuan>": when the
 * program reads the terminal's records, it takes the lines for its port out of the file and pays
 * them as BeldeViaSwipe does.
 * Only the members the program calls, plus BeldeViaSwipe for tests. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

#define PORTS 9
#define MAXCARDS 512
#define MAXRECS 4096

typedef struct { char no[32]; char name[64]; int money; int times; int ver; int used; } Card;
typedef struct { char no[32]; char empno[32]; char name[64]; int used; } Allowed;
typedef struct { char no[32]; char stamp[16]; int amount; int balance; } Record;
typedef struct {
    int open, called, clockid, reader; /* reader: index of the card on the issuer's reader, -1 none */
    char manager[32];
    long timeoffset;
    Allowed allowed[MAXCARDS];
    Record recs[MAXRECS];
    int nrecs;
} Port;

static void take_swipes(int port);
static Card cards[MAXCARDS];
static Port ports[PORTS];
static int inited = 0;

static void init(void) {
    if (inited) return;
    memset(ports, 0, sizeof(ports));
    memset(cards, 0, sizeof(cards));
    for (int i = 0; i < PORTS; i++) ports[i].reader = -1;
    inited = 1;
}
static Port *port_of(long h) { init(); return (h >= 1 && h < PORTS && ports[h].open) ? &ports[h] : NULL; }
static void copy(char *dst, const char *src, size_t n) { if (!src) src = ""; strncpy(dst, src, n - 1); dst[n - 1] = 0; }
static int find_card(const char *no) {
    for (int i = 0; i < MAXCARDS; i++) if (cards[i].used && strcmp(cards[i].no, no) == 0) return i;
    return -1;
}
static Allowed *find_allowed(Port *p, const char *no) {
    for (int i = 0; i < MAXCARDS; i++) if (p->allowed[i].used && strcmp(p->allowed[i].no, no) == 0) return &p->allowed[i];
    return NULL;
}

long OpenCommPort(int port, int baudrate) {
    init();
    (void)baudrate;
    if (port < 1 || port >= PORTS) return 0;
    ports[port].open = 1;
    return port;
}
int ClosePortHandle(long h) { Port *p = port_of(h); if (!p) return 0; p->open = 0; p->called = 0; return 1; }
void SetCmdVerify(int b) { (void)b; }
int CallClock(long h, int clockid) {
    Port *p = port_of(h);
    if (!p) return 0;
    if (p->clockid == 0) p->clockid = clockid;
    if (p->clockid != clockid) return 0;
    p->called = 1;
    return 1;
}
int UnCallClock(long h) { Port *p = port_of(h); if (!p) return 0; p->called = 0; return 1; }
int SetClockID(long h, int clockid) { Port *p = port_of(h); if (!p || clockid < 1) return 0; p->clockid = clockid; return 1; }
int ReadClockSerialNo(long h, char *serial) { Port *p = port_of(h); if (!p) return 0; sprintf(serial, "STANDIN-COM%ld", h); return 1; }
int ReadClockTimeString(long h, char *s) {
    Port *p = port_of(h);
    if (!p) return 0;
    time_t t = time(NULL) + p->timeoffset;
    strftime(s, 15, "%y%m%d%H%M%S", localtime(&t));
    return 1;
}
int SetClockTimeString(long h, const char *s) {
    Port *p = port_of(h);
    struct tm tm;
    if (!p || !s || strlen(s) < 14) return 0;
    memset(&tm, 0, sizeof(tm));
    if (sscanf(s, "%4d%2d%2d%2d%2d%2d", &tm.tm_year, &tm.tm_mon, &tm.tm_mday, &tm.tm_hour, &tm.tm_min, &tm.tm_sec) != 6) return 0;
    tm.tm_year -= 1900; tm.tm_mon -= 1; tm.tm_isdst = -1;
    p->timeoffset = (long)(mktime(&tm) - time(NULL));
    return 1;
}
int GetClockModel(long h, int *model, double *ver, int *cls) {
    Port *p = port_of(h);
    if (!p) return 0;
    *model = 830; *ver = 1.0; *cls = p->clockid;
    return 1;
}
int SetManagerCard(long h, const char *no) { Port *p = port_of(h); if (!p) return 0; copy(p->manager, no, sizeof(p->manager)); return 1; }
int ReadManagerCard(long h, char *no) { Port *p = port_of(h); if (!p) return 0; strcpy(no, p->manager); return 1; }
int SetAllowedCard(long h, const char *no, const char *empno, const char *name) {
    Port *p = port_of(h);
    if (!p || !no || !*no) return 0;
    Allowed *a = find_allowed(p, no);
    for (int i = 0; !a && i < MAXCARDS; i++) if (!p->allowed[i].used) a = &p->allowed[i];
    if (!a) return 0;
    copy(a->no, no, sizeof(a->no)); copy(a->empno, empno, sizeof(a->empno)); copy(a->name, name, sizeof(a->name));
    a->used = 1;
    return 1;
}
int DeleteAllowedCard(long h, const char *no) {
    Port *p = port_of(h);
    if (!p) return 0;
    Allowed *a = find_allowed(p, no ? no : "");
    if (!a) return 0;
    a->used = 0;
    return 1;
}
int ReadClockRecordTotal(long h, int *count) { Port *p = port_of(h); if (!p) return 0; take_swipes(h); *count = p->nrecs; return 1; }
int ReadAllRecordAsFile(long h, int clockid, const char *file, int hwnd, int showprog, int progress) {
    Port *p = port_of(h);
    (void)hwnd; (void)showprog; (void)progress;
    if (p) take_swipes(h);
    if (!p || !p->called || clockid != p->clockid || p->nrecs == 0) return 0;
    FILE *f = fopen(file, "w");
    if (!f) return 0;
    for (int i = 0; i < p->nrecs; i++)
        fprintf(f, "%s\t%s\t%d\t0\t0\t0\t0\t%d\t%d\n", p->recs[i].no, p->recs[i].stamp, p->clockid, p->recs[i].balance, p->recs[i].amount);
    fclose(f);
    return p->nrecs;
}
int ClearAllReadCard(long h) { Port *p = port_of(h); if (!p) return 0; p->nrecs = 0; return 1; }

/* Card issuer: the card on the reader. */
int ReadICCard(long h, char *no, char *name, int *money, int *times, int *ver) {
    Port *p = port_of(h);
    if (!p || p->reader < 0) return 0;
    Card *c = &cards[p->reader];
    strcpy(no, c->no); strcpy(name, c->name);
    *money = c->money; *times = c->times; *ver = c->ver;
    return 1;
}
int WriteICCard(long h, const char *no, const char *name, int money, int times, int ver) {
    Port *p = port_of(h);
    if (!p || money < 0) return 0;
    int i = (no && *no) ? find_card(no) : -1;
    if (i < 0 && p->reader >= 0 && (!no || !*no || !cards[p->reader].no[0])) i = p->reader; /* clearing / writing the card on the reader */
    for (int k = 0; i < 0 && k < MAXCARDS; k++) if (!cards[k].used) i = k;
    if (i < 0) return 0;
    copy(cards[i].no, no, sizeof(cards[i].no)); copy(cards[i].name, name, sizeof(cards[i].name));
    cards[i].money = money; cards[i].times = times; cards[i].ver = ver; cards[i].used = 1;
    p->reader = i;
    return 1;
}

/* Test hook (not in the vendor's driver): card `no` pays `amount` tenths at the terminal on `port`
 * at stamp yyyyMMddHHmmss. 1 = paid, 0 = refused (no terminal, card not allowed there, too little money). */
int BeldeViaSwipe(int port, const char *no, const char *stamp, int amount) {
    init();
    if (port < 1 || port >= PORTS || !no) return 0;
    Port *p = &ports[port];
    int i = find_card(no);
    if (!find_allowed(p, no) || i < 0 || amount < 0 || cards[i].money < amount || p->nrecs >= MAXRECS) return 0;
    cards[i].money -= amount;
    cards[i].times++;
    Record *r = &p->recs[p->nrecs++];
    copy(r->no, no, sizeof(r->no)); copy(r->stamp, stamp, sizeof(r->stamp));
    r->amount = amount; r->balance = cards[i].money;
    return 1;
}

/* The lines of the devices' file for the terminal on `port` are paid and taken out of the file. */
static void take_swipes(int port) {
    char path[512], tmp[520], line[256], dev[64], no[32], date[16], clock[16], stamp[16];
    const char *dir = getenv("TMPDIR");
    int y, mo, d, hh, mi, ss, taken = 0;
    double amount;
    snprintf(path, sizeof(path), "%s/hr-devices.txt", dir && *dir ? dir : "/tmp");
    snprintf(tmp, sizeof(tmp), "%s.%d", path, port);
    FILE *in = fopen(path, "r");
    if (!in) return;
    FILE *out = fopen(tmp, "w");
    if (!out) { fclose(in); return; }
    while (fgets(line, sizeof(line), in)) {
        ss = 0;
        if (sscanf(line, "%63s %31s %15s %15s %lf", dev, no, date, clock, &amount) == 5 && strncasecmp(dev, "COM", 3) == 0 && atoi(dev + 3) == port
            && sscanf(date, "%d-%d-%d", &y, &mo, &d) == 3 && sscanf(clock, "%d:%d:%d", &hh, &mi, &ss) >= 2) {
            snprintf(stamp, sizeof(stamp), "%04d%02d%02d%02d%02d%02d", y, mo, d, hh, mi, ss);
            BeldeViaSwipe(port, no, stamp, (int)(amount * 10 + 0.5));
            taken++;
        }
        else fputs(line, out);
    }
    fclose(in);
    fclose(out);
    if (taken) rename(tmp, path); else remove(tmp);
}
