/* Stand-in for dvrENCsdk.dll (the encoder SDK), as called by src/dvrENC_instance.cs.
 * It encodes nothing: a task creates its target file (empty) under the name that its
 * template gives, and posts DNG_WRITER_FILEOPEN then DNG_WRITER_RECORDSTART when it
 * starts, DNG_WRITER_FILECLOSE then DNG_WRITER_RECORDSTOP when it stops, to the window
 * and message id given at open (wParam the event code, lParam the task id). A still is
 * a blank 24-bit BMP of the asked size, whatever format is asked. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <time.h>
#include <unistd.h>
#include <pthread.h>
#include "postmsg.h"

/* Event codes (src/mpeg4set.cs: callbackType) and task states (taskState, recordType). */
#define DNG_WRITER_RECORDSTART 102
#define DNG_WRITER_RECORDSTOP 103
#define DNG_WRITER_FILEOPEN 104
#define DNG_WRITER_FILECLOSE 105

#define DVRENC_STATE_OPEN 2
#define DVRENC_STATE_ACTIVE 3
#define DVRENC_STATE_CLOSED 8

#define DVRENCSDK_FTYPE_BBOX 1
#define DVRENCSDK_FTYPE_CLIP 2
#define DVRENCSDK_FTYPE_ROUTINE 8

#define MAX_TASKS 64

/* Same layout as dvrENC_instance.dvrENC_task_t (1600 bytes). */
struct task_info {
    int taskID;
    int state;
    int filerType;
    int startUnixTimestamp;
    int endUnixTimestamp;
    int fileDuration;
    int fileMaxSize;
    int fileCount;
    int startFileNumber;
    int currentFileNumber;
    int channelNo;
    int sessionNo;
    double currentFileDuration;
    int64_t currentFileSize;
    char filenameTemplate[512];
    char filename[512];
    char token[512];
};

struct enc {
    unsigned long hWnd;
    unsigned int msgId;
    int channelNo;
    int width, height;
    char token[512];
};

struct task {
    struct enc *owner;
    FILE *fp;
    double fileStart;
    struct task_info info;
};

/* Tasks of all encoders, found by their id; a delayed stop looks its task up again. */
static struct task tasks[MAX_TASKS];
static int lastTaskId;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static double now(void)
{
    struct timespec ts;

    clock_gettime(CLOCK_REALTIME, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

static struct task *find_task(struct enc *e, int id)
{
    int i;

    for (i = 0; i < MAX_TASKS; i++)
        if (tasks[i].owner && tasks[i].owner == e && tasks[i].info.taskID == id)
            return &tasks[i];
    return NULL;
}

static void post(struct task *t, int code)
{
    post_window_message(t->owner->hWnd, t->owner->msgId, code, t->info.taskID);
}

/* Expands ${name} and ${name:Zn} (n digits, zero padded): fileno and ssnno give number,
 * date (dd-MM-yyyy), time (HH-mm-ss), year, mon, day, yday, hr, min and sec give the
 * local time now; other names give nothing. */
static void parse_template(const char *tpl, int number, char *out, int size)
{
    time_t t = time(NULL);
    struct tm tm;
    int n = 0;

    localtime_r(&t, &tm);
    out[0] = 0;
    while (*tpl && n < size - 1) {
        const char *end = strchr(tpl, '}');
        char name[64], val[64] = "";
        int width = 0, value = -1;

        if (tpl[0] != '$' || tpl[1] != '{' || !end || end - tpl - 2 >= (int)sizeof name) {
            out[n++] = *tpl++;
            continue;
        }
        memcpy(name, tpl + 2, end - tpl - 2);
        name[end - tpl - 2] = 0;
        tpl = end + 1;
        if (strchr(name, ':')) {
            char *fmt = strchr(name, ':');
            *fmt = 0;
            if (fmt[1] == 'Z')
                width = atoi(fmt + 2);
        }
        if (!strcmp(name, "fileno") || !strcmp(name, "ssnno")) value = number;
        else if (!strcmp(name, "year")) value = tm.tm_year + 1900;
        else if (!strcmp(name, "mon")) value = tm.tm_mon + 1;
        else if (!strcmp(name, "day")) value = tm.tm_mday;
        else if (!strcmp(name, "yday")) value = tm.tm_yday + 1;
        else if (!strcmp(name, "hr")) value = tm.tm_hour;
        else if (!strcmp(name, "min")) value = tm.tm_min;
        else if (!strcmp(name, "sec")) value = tm.tm_sec;
        else if (!strcmp(name, "date")) strftime(val, sizeof val, "%d-%m-%Y", &tm);
        else if (!strcmp(name, "time")) strftime(val, sizeof val, "%H-%M-%S", &tm);
        if (value >= 0)
            snprintf(val, sizeof val, "%0*d", width, value);
        n += snprintf(out + n, size - n, "%s", val);
        if (n > size - 1)
            n = size - 1;
    }
    out[n] = 0;
}

/* Opens the task's current file: its template with the current file number. */
static int open_file(struct task *t)
{
    parse_template(t->info.filenameTemplate, t->info.currentFileNumber,
                   t->info.filename, sizeof t->info.filename);
    t->fp = fopen(t->info.filename, "wb");
    if (!t->fp)
        return 0;
    t->fileStart = now();
    t->info.currentFileDuration = 0;
    t->info.currentFileSize = 0;
    t->info.fileCount++;
    post(t, DNG_WRITER_FILEOPEN);
    return 1;
}

static void close_file(struct task *t)
{
    if (!t->fp)
        return;
    fclose(t->fp);
    t->fp = NULL;
    t->info.currentFileDuration = now() - t->fileStart;
    post(t, DNG_WRITER_FILECLOSE);
}

static void stop_task(struct task *t)
{
    if (t->info.state != DVRENC_STATE_ACTIVE && t->info.state != DVRENC_STATE_OPEN)
        return;
    close_file(t);
    t->info.state = DVRENC_STATE_CLOSED;
    t->info.endUnixTimestamp = (int)time(NULL);
    post(t, DNG_WRITER_RECORDSTOP);
}

/* target: e.g. "V h264_qsv 1920x1080 6000000 0 veryfast A disable AAC 192000";
 * its WxH word is the target size (1920x1080 when there is none). */
struct enc *dvrENC_open(void *hWnd, int msgId, const char *shmName, int bPreview,
                        int channelNo, const char *target, const char *ident)
{
    struct enc *e = calloc(1, sizeof *e);
    const char *p;

    (void)shmName; (void)bPreview;
    if (!e)
        return NULL;
    e->hWnd = (unsigned long)hWnd;
    e->msgId = msgId;
    e->channelNo = channelNo;
    e->width = 1920;
    e->height = 1080;
    for (p = target ? target : ""; *p; p++)
        if ((p == target || p[-1] == ' ') && sscanf(p, "%dx%d", &e->width, &e->height) == 2)
            break;
    snprintf(e->token, sizeof e->token, "%s", ident ? ident : "");
    return e;
}

/* Closes the encoder's open files and forgets its tasks, without posting. */
int dvrENC_close(struct enc *e, int bWait)
{
    int i;

    (void)bWait;
    if (!e)
        return 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_TASKS; i++)
        if (tasks[i].owner == e) {
            if (tasks[i].fp)
                fclose(tasks[i].fp);
            memset(&tasks[i], 0, sizeof tasks[i]);
        }
    pthread_mutex_unlock(&lock);
    free(e);
    return 1;
}

int dvrENC_getTargetSize(struct enc *e, int *width, int *height)
{
    if (!e)
        return 0;
    *width = e->width;
    *height = e->height;
    return 1;
}

/* taskType "R" record, "C" clip, "B" black box. fileTemplate is the file name, with
 * ${...} fields that fileNumber and the clock fill in; duration is kept in the task's
 * info; the other arguments are not used. Returns the new task id, or -1. */
int dvrENC_addTask(struct enc *e, const char *taskType, int taskMode, int duration, int fileNumber,
                   int postRoll, int arg5, const char *fileTemplate, const char *targetFile)
{
    struct task *t = NULL;
    int i, id = -1;

    (void)taskMode; (void)postRoll; (void)arg5; (void)targetFile;
    if (!e || !taskType || !fileTemplate)
        return -1;
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAX_TASKS && !t; i++)
        if (!tasks[i].owner)
            t = &tasks[i];
    if (t) {
        memset(t, 0, sizeof *t);
        t->owner = e;
        t->info.taskID = ++lastTaskId;
        t->info.state = DVRENC_STATE_ACTIVE;
        t->info.filerType = taskType[0] == 'C' ? DVRENCSDK_FTYPE_CLIP
                          : taskType[0] == 'B' ? DVRENCSDK_FTYPE_BBOX : DVRENCSDK_FTYPE_ROUTINE;
        t->info.startUnixTimestamp = (int)time(NULL);
        t->info.fileDuration = duration;
        t->info.startFileNumber = fileNumber;
        t->info.currentFileNumber = fileNumber;
        t->info.channelNo = e->channelNo;
        snprintf(t->info.filenameTemplate, sizeof t->info.filenameTemplate, "%s", fileTemplate);
        snprintf(t->info.token, sizeof t->info.token, "%s", e->token);
        if (open_file(t)) {
            id = t->info.taskID;
            post(t, DNG_WRITER_RECORDSTART);
        } else {
            memset(t, 0, sizeof *t);
        }
    }
    pthread_mutex_unlock(&lock);
    return id;
}

struct delayed_stop { struct enc *e; int id; int delayMs; };

static void *stop_later(void *arg)
{
    struct delayed_stop *d = arg;
    struct task *t;

    usleep(d->delayMs * 1000);
    pthread_mutex_lock(&lock);
    t = find_task(d->e, d->id);
    if (t)
        stop_task(t);
    pthread_mutex_unlock(&lock);
    free(d);
    return NULL;
}

/* delayMs > 0 stops the task that many milliseconds later; a later stop with 0 stops it now. */
int dvrENC_stopTask(struct enc *e, int id, int delayMs)
{
    struct task *t;
    int ok;

    pthread_mutex_lock(&lock);
    t = find_task(e, id);
    ok = t != NULL;
    if (t && delayMs <= 0)
        stop_task(t);
    pthread_mutex_unlock(&lock);
    if (ok && delayMs > 0) {
        struct delayed_stop *d = malloc(sizeof *d);
        pthread_t th;

        d->e = e;
        d->id = id;
        d->delayMs = delayMs;
        if (pthread_create(&th, NULL, stop_later, d) == 0)
            pthread_detach(th);
        else
            free(d);
    }
    return ok;
}

int dvrENC_pauseTask(struct enc *e, int id)
{
    struct task *t;

    pthread_mutex_lock(&lock);
    t = find_task(e, id);
    if (t && t->info.state == DVRENC_STATE_ACTIVE)
        t->info.state = DVRENC_STATE_OPEN;
    pthread_mutex_unlock(&lock);
    return t != NULL;
}

int dvrENC_resumeTask(struct enc *e, int id)
{
    struct task *t;

    pthread_mutex_lock(&lock);
    t = find_task(e, id);
    if (t && t->info.state == DVRENC_STATE_OPEN)
        t->info.state = DVRENC_STATE_ACTIVE;
    pthread_mutex_unlock(&lock);
    return t != NULL;
}

/* Closes the task's current file and goes on in the next one (file number + 1). */
int dvrENC_endSegment(struct enc *e, int id)
{
    struct task *t;
    int ok = 0;

    pthread_mutex_lock(&lock);
    t = find_task(e, id);
    if (t && t->fp) {
        close_file(t);
        t->info.currentFileNumber++;
        ok = open_file(t);
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* Forgets the task; an open file is closed without posting. */
int dvrENC_deleteTask(struct enc *e, int id)
{
    struct task *t;

    pthread_mutex_lock(&lock);
    t = find_task(e, id);
    if (t) {
        if (t->fp)
            fclose(t->fp);
        memset(t, 0, sizeof *t);
    }
    pthread_mutex_unlock(&lock);
    return t != NULL;
}

/* Returns 0 and fills info, or -1 for an unknown task. */
int dvrENC_getTaskInfo(struct enc *e, int id, struct task_info *info)
{
    struct task *t;

    pthread_mutex_lock(&lock);
    t = find_task(e, id);
    if (t) {
        if (t->fp)
            t->info.currentFileDuration = now() - t->fileStart;
        *info = t->info;
    }
    pthread_mutex_unlock(&lock);
    return t ? 0 : -1;
}

int dvrENC_isInError(struct enc *e)
{
    (void)e;
    return 0;
}

static void put16(unsigned char *p, int v) { p[0] = v; p[1] = v >> 8; }
static void put32(unsigned char *p, int v) { put16(p, v); put16(p + 2, v >> 16); }

/* Writes a black 24-bit BMP of width x height (the target size for 0 x 0, one side
 * from the other by the target's aspect). Returns the file name written (malloc'd),
 * or "" when it could not be written. */
char *dvrENC_stillSaveEx(struct enc *e, const char *filename, const char *format, int flags,
                         int width, int height, int quality)
{
    unsigned char hdr[54] = { 'B', 'M' };
    unsigned char *row;
    int stride, y, ok = 0;
    FILE *fp;

    (void)format; (void)flags; (void)quality;
    if (e && filename) {
        if (width <= 0 && height <= 0) {
            width = e->width;
            height = e->height;
        } else if (width <= 0) {
            width = height * e->width / e->height;
        } else if (height <= 0) {
            height = width * e->height / e->width;
        }
        stride = (width * 3 + 3) & ~3;
        put32(hdr + 2, 54 + stride * height);
        put32(hdr + 10, 54);
        put32(hdr + 14, 40);
        put32(hdr + 18, width);
        put32(hdr + 22, height);
        put16(hdr + 26, 1);
        put16(hdr + 28, 24);
        put32(hdr + 34, stride * height);
        row = calloc(1, stride);
        fp = fopen(filename, "wb");
        if (fp && row) {
            ok = fwrite(hdr, sizeof hdr, 1, fp) == 1;
            for (y = 0; y < height && ok; y++)
                ok = fwrite(row, stride, 1, fp) == 1;
        }
        if (fp && fclose(fp) != 0)
            ok = 0;
        free(row);
    }
    return strdup(ok ? filename : "");
}

int dvrENC_parseTemplate(struct enc *e, const char *tpl, int number, char *out, int outSize)
{
    (void)e;
    if (!tpl || !out || outSize <= 0)
        return 0;
    parse_template(tpl, number, out, outSize);
    return 1;
}
