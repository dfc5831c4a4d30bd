/*
 * Stand-in for the R5 boards on the serial bus (the boards are hardware; this is not a rebuild).
 * A console program that opens the board end of a pty pair and answers the frames of libR5's
 * CONNECTION for board numbers 0..7, with the state the program sees of each board: present,
 * number, hardware descriptor, flash and program length, frozen/defrosted, read protection,
 * master flag, clock, workload and live RAM values. It runs no program: the RAM values are
 * counters that advance while the board is defrosted.
 *
 *   board PTY DESCRIPTOR_FILE NUMBERS
 *     PTY              the board end of the pty pair (socat's second link)
 *     DESCRIPTOR_FILE  the hardware descriptor (profile name, firmware, date, ports...), the
 *                      same text as a hardware profile file
 *     NUMBERS          the board numbers present at start, e.g. "1,2"
 *
 * Frame, both ways: start (0xA5 to a board, 0x5A back), board number, command, payload length
 * (2 bytes, low first), payload, checksum (the bytes from the board number on sum to 0).
 * Commands: 'D' declaration and descriptor, 'F' flash block, 'K' control, 'R' flash read,
 * 'T' clock, 'M' RAM values; a refused read answers 'E'. A frame for an absent number gets
 * no answer. See libR5/CONNECTION.cs for the payloads.
 */
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define BOARDS 8
#define FLASH_SIZE (256 * 1024)
#define HEADER 8

#define ST_RUNNING 1
#define ST_PROTECTED 2
#define ST_MASTER 4

enum { RUN = 0x01, STOP_MASTER = 0x02, START_MASTER = 0x03, SET_READPROTECTION = 0x04, FREEZE = 0x05, SET_NUMBER = 0x80 };

struct board
{
    int present;
    int number;
    uint8_t flash[FLASH_SIZE];
    uint32_t length;            /* committed program length, 0 = no program */
    int defrosted, protected_, master;
    time_t clock_base;          /* clock value when set, and when (monotonic ms) */
    int64_t clock_set_at;
    int64_t run_ms, run_since;  /* running time, for the RAM counters */
};

static struct board boards[BOARDS];
static char *descriptor = "";
static int fd;

static int64_t now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (int64_t)t.tv_sec * 1000 + t.tv_nsec / 1000000;
}

static struct board *find(int number)
{
    for (int i = 0; i < BOARDS; i++)
        if (boards[i].present && boards[i].number == number) return &boards[i];
    return NULL;
}

static uint32_t u32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }

static int running(struct board *b) { return b->length != 0 && b->defrosted; }

static int64_t run_time(struct board *b) { return b->run_ms + (running(b) ? now_ms() - b->run_since : 0); }

static void set_running(struct board *b, int defrost)
{
    b->run_ms = run_time(b);
    b->defrosted = defrost;
    b->run_since = now_ms();
}

static uint8_t status(struct board *b)
{
    return (running(b) ? ST_RUNNING : 0) | (b->protected_ ? ST_PROTECTED : 0) | (b->master ? ST_MASTER : 0);
}

static void reply(int number, uint8_t cmd, const uint8_t *payload, int n)
{
    static uint8_t out[5 + 65536 + 1];
    uint8_t sum = 0;
    out[0] = 0x5A;
    out[1] = number;
    out[2] = cmd;
    out[3] = n & 0xFF;
    out[4] = n >> 8;
    memcpy(out + 5, payload, n);
    for (int i = 1; i < 5 + n; i++) sum += out[i];
    out[5 + n] = (uint8_t)-sum;
    int total = 6 + n, done = 0;
    while (done < total)
    {
        int w = write(fd, out + done, total - done);
        if (w < 0)
        {
            if (errno == EINTR || errno == EAGAIN) continue;
            return;
        }
        done += w;
    }
}

/* the board's clock as the 7 bytes: seconds, minutes, hours, weekday (0 = Sunday), date, month, year 0-99 */
static void clock_bytes(struct board *b, uint8_t *t)
{
    time_t now = b->clock_base + (now_ms() - b->clock_set_at) / 1000;
    struct tm tm;
    gmtime_r(&now, &tm);
    t[0] = tm.tm_sec;
    t[1] = tm.tm_min;
    t[2] = tm.tm_hour;
    t[3] = tm.tm_wday;
    t[4] = tm.tm_mday;
    t[5] = tm.tm_mon + 1;
    t[6] = tm.tm_year % 100;
}

static void answer_declaration(struct board *b)
{
    static uint8_t a[65536];
    int n = 0, workload = 0;
    if (running(b)) workload = 1 + b->length / 256 > 100 ? 100 : 1 + b->length / 256;
    a[n++] = status(b);
    a[n++] = b->length & 0xFF;
    a[n++] = b->length >> 8 & 0xFF;
    a[n++] = b->length >> 16 & 0xFF;
    a[n++] = b->length >> 24;
    a[n++] = workload;
    clock_bytes(b, a + n);
    n += 7;
    int len = strlen(descriptor);
    if (len > (int)sizeof a - n) len = sizeof a - n;
    memcpy(a + n, descriptor, len);
    reply(b->number, 'D', a, n + len);
}

/* the image in flash is kept when its header is sound: byte 0 is 0, bytes 1-4 the length */
static int commit(struct board *b)
{
    uint32_t len = u32(b->flash + 1);
    if (b->flash[0] != 0 || len < HEADER || len > FLASH_SIZE) return 0;
    b->length = len;
    b->protected_ = b->flash[5] != 0;
    set_running(b, 1);
    return 1;
}

static void handle(struct board *b, uint8_t cmd, const uint8_t *p, int n)
{
    uint8_t s;
    switch (cmd)
    {
    case 'D':
        answer_declaration(b);
        break;
    case 'F':
        if (n != 1025) return;
        memcpy(b->flash + p[0] * 1024, p + 1, 1024);
        if (p[0] == 0)
        {
            /* a new block 0 ends the old program; 0xFF in byte 0 is a cleared board */
            set_running(b, 0);
            b->length = 0;
            b->protected_ = 0;
        }
        reply(b->number, 'F', NULL, 0);
        break;
    case 'K':
    {
        if (n != 1) return;
        int old = b->number;
        if ((p[0] & 0xF8) == SET_NUMBER) b->number = p[0] & 7;
        else if (p[0] == SET_READPROTECTION) commit(b);
        else if (p[0] == FREEZE) set_running(b, 0);
        else if (p[0] == START_MASTER) b->master = 1;
        else if (p[0] == STOP_MASTER) b->master = 0;
        s = status(b);
        reply(old, 'K', &s, 1);
        break;
    }
    case 'R':
    {
        if (n != 6) return;
        uint32_t at = u32(p);
        int count = p[4] | p[5] << 8;
        if (b->protected_ || at > FLASH_SIZE || count > FLASH_SIZE - at)
        {
            reply(b->number, 'E', NULL, 0);
            break;
        }
        reply(b->number, 'R', b->flash + at, count);
        break;
    }
    case 'T':
    {
        if (n != 7) return;
        struct tm tm = { 0 };
        tm.tm_sec = p[0];
        tm.tm_min = p[1];
        tm.tm_hour = p[2];
        tm.tm_mday = p[4];
        tm.tm_mon = p[5] - 1;
        tm.tm_year = 100 + p[6];
        b->clock_base = timegm(&tm);
        b->clock_set_at = now_ms();
        reply(b->number, 'T', NULL, 0);
        break;
    }
    case 'M':
    {
        static uint8_t a[4 * 16384];
        if (n != 2) return;
        int count = p[0] | p[1] << 8;
        if (count > 16384) count = 16384;
        int64_t t = run_time(b) / 100;
        for (int i = 0; i < count; i++)
        {
            int32_t v = (int32_t)((t + 10 * i) % 1000);
            a[4 * i] = v & 0xFF;
            a[4 * i + 1] = v >> 8 & 0xFF;
            a[4 * i + 2] = v >> 16 & 0xFF;
            a[4 * i + 3] = (uint32_t)v >> 24;
        }
        reply(b->number, 'M', a, 4 * count);
        break;
    }
    }
}

/* the next byte, or -1 when none comes within the wait (-1 ms = forever) */
static int next_byte(int wait)
{
    uint8_t c;
    struct pollfd pf = { fd, POLLIN, 0 };
    for (;;)
    {
        int r = poll(&pf, 1, wait);
        if (r < 0 && errno == EINTR) continue;
        if (r <= 0) return -1;
        if (pf.revents & (POLLHUP | POLLERR) && !(pf.revents & POLLIN))
        {
            /* no program holds the other end: wait for one */
            usleep(20000);
            if (wait >= 0) return -1;
            continue;
        }
        int n = read(fd, &c, 1);
        if (n == 1) return c;
        if (n < 0 && (errno == EINTR || errno == EAGAIN)) continue;
        if (n < 0 && errno != EIO) { perror("read"); exit(1); }
        usleep(20000);
        if (wait >= 0) return -1;
    }
}

static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) { perror(path); exit(1); }
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *s = malloc(n + 1);
    if (fread(s, 1, n, f) != (size_t)n) { perror(path); exit(1); }
    s[n] = 0;
    fclose(f);
    return s;
}

int main(int argc, char **argv)
{
    if (argc < 4)
    {
        fprintf(stderr, "usage: board PTY DESCRIPTOR_FILE NUMBERS\n");
        return 2;
    }
    descriptor = read_file(argv[2]);

    for (char *s = argv[3]; *s; s++)
    {
        if (*s < '0' || *s > '7') continue;
        struct board *b = &boards[*s - '0'];
        b->present = 1;
        b->number = *s - '0';
        b->flash[0] = 0xFF;
        b->flash[7] = b->number;
        b->clock_set_at = now_ms();
        b->clock_base = 946684800;  /* an unset clock starts at 2000-01-01 */
    }

    fd = open(argv[1], O_RDWR | O_NOCTTY);
    if (fd < 0) { perror(argv[1]); return 1; }
    struct termios tio;
    if (tcgetattr(fd, &tio) == 0)
    {
        cfmakeraw(&tio);
        tcsetattr(fd, TCSANOW, &tio);
    }
    printf("board: %s, descriptor %s, numbers %s\n", argv[1], argv[2], argv[3]);
    fflush(stdout);

    static uint8_t payload[65536];
    for (;;)
    {
        int c = next_byte(-1);
        if (c != 0xA5) continue;
        uint8_t h[4];
        int i, ok = 1;
        for (i = 0; i < 4 && ok; i++)
        {
            int x = next_byte(50);
            if (x < 0) ok = 0; else h[i] = x;
        }
        if (!ok) continue;
        int n = h[2] | h[3] << 8;
        uint8_t sum = h[0] + h[1] + h[2] + h[3];
        for (i = 0; i <= n && ok; i++)
        {
            int x = next_byte(50);
            if (x < 0) ok = 0;
            else
            {
                sum += x;
                if (i < n) payload[i] = x;
            }
        }
        if (!ok || sum != 0) continue;
        struct board *b = find(h[0]);
        if (b) handle(b, h[1], payload, n);
    }
}
