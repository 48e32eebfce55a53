/* Stand-in for dvrOSsdk.dll (the capture device SDK), as called by src/dvrOS_instance.cs.
 * One stand-in video device and one stand-in audio device; opening, starting and
 * stopping succeed; the input reports a 1920x1080 signal at 25 fps; there are no
 * media events and no still images. */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>

/* Return values the C# side compares against (src/dvrOS_events.cs:
 * dvrOS_errors.DVROS_OK and dvrOS_check_results.successful). */
#define DVROS_OK 0
#define DVROS_CHECK_SUCCESSFUL 0

struct list {
    int n;
    const char *name[1];
    const char *clsid[1];
};

/* The video name's first word makes the device scan (DVCi2HDmain.16.cs) give it an HD slot. */
static const struct list video_list = { 1, { "Blackmagic Stand-in Video Device" },
                                        { "{00000000-0000-0000-0000-000000000001}" } };
static const struct list audio_list = { 1, { "Stand-in Audio Device" },
                                        { "{00000000-0000-0000-0000-000000000002}" } };

struct dev { int channel; void *hWindow; };

struct sdk {
    void *hWnd;
    int msgId;
    int64_t titleLayer;
    struct dev dev;
};

const struct list *dvrOS_listVideoDevices(const char *regMatch) { (void)regMatch; return &video_list; }
const struct list *dvrOS_listAudioDevices(const char *regMatch) { (void)regMatch; return &audio_list; }

int dvrOS_listSize(const struct list *l) { return l ? l->n : 0; }

/* sName and sCLSid: the caller's buffers hold 64 characters. */
int dvrOS_listGetEntry(const struct list *l, int index, char *sName, char *sCLSid)
{
    if (!l || index < 0 || index >= l->n)
        return 0;
    if (sName) snprintf(sName, 64, "%s", l->name[index]);
    if (sCLSid) snprintf(sCLSid, 64, "%s", l->clsid[index]);
    return 1;
}

int dvrOS_listFree(const struct list *l) { return l != NULL; }  /* the lists are static */

struct sdk *dvrOS_init(void *hWnd, int msgId)
{
    struct sdk *s = calloc(1, sizeof *s);

    if (s) {
        s->hWnd = hWnd;
        s->msgId = msgId;
    }
    return s;
}

int dvrOS_shutdown(struct sdk *s)
{
    if (!s)
        return 0;
    free(s);
    return 1;
}

int dvrOS_dev_setOverlay(struct sdk *s, int bUseOverlay, const char *overlayClass,
                         void *pOverlayData, int szOverlayData)
{
    (void)bUseOverlay; (void)overlayClass; (void)pOverlayData; (void)szOverlayData;
    return s != NULL;
}

struct dev *dvrOS_dev_open(struct sdk *s, int channelNumber, const char *videoDevice,
                           const char *videoFormat, const char *colourSpace, const char *shmName,
                           int ringSize, const char *audioDevice, void *hWindow, int bMute)
{
    (void)videoDevice; (void)videoFormat; (void)colourSpace; (void)shmName;
    (void)ringSize; (void)audioDevice; (void)bMute;
    if (!s)
        return NULL;
    s->dev.channel = channelNumber;
    s->dev.hWindow = hWindow;
    return &s->dev;
}

int dvrOS_dev_close(struct sdk *s, int channelNumber)
{
    (void)channelNumber;
    return s ? DVROS_OK : -1;
}

int dvrOS_dev_getInputInfo(struct sdk *s, int channelNumber, int *iWidth, int *iHeight,
                           double *iFrameRate, int *oWidth, int *oHeight, double *oFrameRate,
                           char *szInputName, int nInputName)
{
    (void)channelNumber;
    if (!s)
        return -1;
    *iWidth = *oWidth = 1920;
    *iHeight = *oHeight = 1080;
    *iFrameRate = *oFrameRate = 25.0;
    if (szInputName && nInputName > 0)
        snprintf(szInputName, (size_t)nInputName, "1080p25");
    return DVROS_CHECK_SUCCESSFUL;
}

int dvrOS_dev_start(struct sdk *s, int channelNumber) { (void)channelNumber; return s != NULL; }
int dvrOS_dev_stop(struct sdk *s, int channelNumber) { (void)channelNumber; return s != NULL; }
int dvrOS_dev_showDialog(struct sdk *s, int channelNumber) { (void)channelNumber; return s != NULL; }

int dvrOS_dev_setWindow(struct sdk *s, int channelNumber, void *wHandle)
{
    (void)channelNumber;
    if (!s)
        return 0;
    s->dev.hWindow = wHandle;
    return 1;
}

int dvrOS_dev_IPsrcControl(struct sdk *s, int channelNumber, const char *szCommand,
                           const char *szArgument)
{
    (void)channelNumber; (void)szCommand; (void)szArgument;
    return s != NULL;
}

/* No events: always returns false. */
int dvrOS_dev_getMediaEvent(struct sdk *s, int channelNumber, int *pEvCode, int64_t *pParam1,
                            int64_t *pParam2)
{
    (void)s; (void)channelNumber; (void)pEvCode; (void)pParam1; (void)pParam2;
    return 0;
}

/* No image: 0 bytes. */
int dvrOS_grabStill_Persistance(struct sdk *s, const char *fileFormat, int bufferMaxSz,
                                void *imageBuffer)
{
    (void)s; (void)fileFormat; (void)bufferMaxSz; (void)imageBuffer;
    return 0;
}

int dvrOS_dev_setTitleLayer(struct sdk *s, int channelNumber, int titleLayer)
{
    (void)channelNumber;
    if (!s)
        return 0;
    s->titleLayer = titleLayer;
    return 1;
}

int64_t dvrOS_dev_getTitleLayer(struct sdk *s, int channelNumber)
{
    (void)channelNumber;
    return s ? s->titleLayer : 0;
}
