/* Stand-in for dngMSTsdk.dll (shared overlay / DVR status state between programs),
 * as called by src/DVCiHD/mstinfo.cs. The state is kept per token within this
 * process (not shared between processes): what the set calls store, the get calls
 * hand back; the send calls post the stored window's message id. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "postmsg.h"

#define NPROV 4        /* MST_MAXPROVIDER_TPS */
#define NPARAM 64      /* MST_MAXPROVIDER_PARAMS */
#define NAMELEN 65     /* MST_MAXPROVIDER_PARAMNAME + 1 */
#define VALLEN 496     /* MST_MAXPROVIDER_PARAMLEN */
#define STR 512
#define DNG_CB_DVR_SETEVENT 326

struct wnd { unsigned long hwnd; int msgId; int userData; };
struct param { int used; int issue; char name[NAMELEN]; char value[VALLEN]; };
struct provider { int used; int issue; char name[NAMELEN]; struct param p[NPARAM]; };

struct mst {
    struct mst *next;
    int refs;
    char token[256];
    struct wnd wnd[2], dvrWnd[2];   /* [0] = client, [1] = master */
    /* overlay settings and event */
    int isValid, enabled, showDate, showEvent, showLabel, showComment, eventDisplayMs, eventShowing;
    long long eventShownAt;
    char event[STR], label[STR], comment[STR];
    /* DVR */
    int dvrValid;
    int captureNumber, encoderNumber, displayMode;
    char captureConfig[STR], encoderList[STR], displayList[STR], encoderConfig[STR];
    int recFileDuration, recAddDate, recAddTime, recAddFileno;
    char recPath[STR], recTemplate[STR], recFirst[STR], clipPath[STR], clipTemplate[STR],
         clipFirst[STR], stillPath[STR], stillTemplate[STR], stillFirst[STR];
    int recState, recFileNo, recTimecode, clipState, clipFileNo, stillFileNo;
    double recFileTimecode, clipFileTimecode;
    char recFilename[STR], clipFilename[STR], stillFilename[STR];
    int cmdId, cmdStatus;
    char cmdMessage[STR];
    int insRemaining, insDisplayMs, insShowEvent, insShowComment;
    long long insShown;
    char insName[STR], insComment[STR];
    struct provider prov[NPROV];
};

static struct mst *all;

/* Copies src into dst of size bytes, always terminated. */
static void copy(char *dst, const char *src, int size)
{
    int i;

    if (!dst || size <= 0)
        return;
    for (i = 0; src && src[i] && i < size - 1; i++)
        dst[i] = src[i];
    dst[i] = 0;
}
#define KEEP(field, src) copy(field, src, sizeof(field))

/* ---- open / close / windows ---- */

struct mst *dngMST_Open(const char *pShmToken, int bOpenAsMaster, void *hWnd, int msgId)
{
    struct mst *m;
    const char *tok = pShmToken ? pShmToken : "";

    for (m = all; m; m = m->next)
        if (strcmp(m->token, tok) == 0)
            break;
    if (!m) {
        m = calloc(1, sizeof *m);
        if (!m)
            return NULL;
        KEEP(m->token, tok);
        m->next = all;
        all = m;
    }
    m->refs++;
    if (hWnd) {
        m->wnd[bOpenAsMaster ? 1 : 0].hwnd = (unsigned long)hWnd;
        m->wnd[bOpenAsMaster ? 1 : 0].msgId = msgId;
    }
    return m;
}

int dngMST_Close(struct mst *m)
{
    struct mst **pp;

    if (!m)
        return 0;
    if (--m->refs > 0)
        return 1;
    for (pp = &all; *pp; pp = &(*pp)->next)
        if (*pp == m) {
            *pp = m->next;
            break;
        }
    free(m);
    return 1;
}

static int set_wnd(struct wnd *w, void *hWnd, int msgId, int userData)
{
    w->hwnd = (unsigned long)hWnd;
    w->msgId = msgId;
    w->userData = userData;
    return 1;
}

static int get_wnd(struct wnd *w, void **hWnd, int *msgId, int *userData)
{
    if (hWnd) *hWnd = (void *)w->hwnd;
    if (msgId) *msgId = w->msgId;
    if (userData) *userData = w->userData;
    return 1;
}

static int send_wnd(struct wnd *w, long long wParam, long long lParam)
{
    return post_window_message(w->hwnd, (unsigned int)w->msgId, (long)wParam, (long)lParam);
}

int dngMST_setHWnd(struct mst *m, int bMaster, void *hWnd, int msgId, int userData)
{
    return m ? set_wnd(&m->wnd[bMaster ? 1 : 0], hWnd, msgId, userData) : 0;
}

int dngMST_getHWnd(struct mst *m, int bMaster, void **hWnd, int *msgId, int *userData)
{
    return m ? get_wnd(&m->wnd[bMaster ? 1 : 0], hWnd, msgId, userData) : 0;
}

int dngMST_sendWndMsg(struct mst *m, int bMaster, long long wParam, long long lParam)
{
    return m ? send_wnd(&m->wnd[bMaster ? 1 : 0], wParam, lParam) : 0;
}

struct mst *dngMST_OpenDVR(struct mst *m, const char *dvrUrl, int bOpenAsMaster, void *hWnd,
                           int msgId, int ipPortNumber)
{
    (void)dvrUrl;
    if (!m)
        return NULL;
    set_wnd(&m->dvrWnd[bOpenAsMaster ? 1 : 0], hWnd, msgId, ipPortNumber);
    return m;
}

int dngMST_CloseDVR(struct mst *m, int bCloseAsMaster)
{
    return m ? set_wnd(&m->dvrWnd[bCloseAsMaster ? 1 : 0], NULL, 0, 0) : 0;
}

int dngMST_setDVRHWnd(struct mst *m, int bMaster, void *hWnd, int msgId, int userData)
{
    return m ? set_wnd(&m->dvrWnd[bMaster ? 1 : 0], hWnd, msgId, userData) : 0;
}

int dngMST_getDVRHWnd(struct mst *m, int bMaster, void **hWnd, int *msgId, int *userData)
{
    return m ? get_wnd(&m->dvrWnd[bMaster ? 1 : 0], hWnd, msgId, userData) : 0;
}

int dngMST_sendDVRWndMsg(struct mst *m, int bMaster, long long wParam, long long lParam)
{
    return m ? send_wnd(&m->dvrWnd[bMaster ? 1 : 0], wParam, lParam) : 0;
}

/* ---- overlay settings and event ---- */

int dngMST_getIsValid(struct mst *m) { return m ? m->isValid : 0; }
int dngMST_setIsValid(struct mst *m, int bIsValid) { if (!m) return 0; m->isValid = bIsValid; return 1; }

/* szEvent, szLabel, szComment: the caller's buffers hold 256 characters. */
int dngMST_getAll(struct mst *m, int *bEnabled, int *bShowDate, int *bShowEvent, int *bShowLabel,
                  int *bShowComment, int *iEventDisplayMs, int *bEventIsShowing,
                  long long *iEventDisplayedAt, char *szEvent, char *szLabel, char *szComment)
{
    if (!m)
        return 0;
    *bEnabled = m->enabled;
    *bShowDate = m->showDate;
    *bShowEvent = m->showEvent;
    *bShowLabel = m->showLabel;
    *bShowComment = m->showComment;
    *iEventDisplayMs = m->eventDisplayMs;
    *bEventIsShowing = m->eventShowing;
    *iEventDisplayedAt = m->eventShownAt;
    copy(szEvent, m->event, 256);
    copy(szLabel, m->label, 256);
    copy(szComment, m->comment, 256);
    return 1;
}

int dngMST_setSettings(struct mst *m, int bEnabled, int bShowDate, int bShowEvent, int bShowLabel,
                       int bShowComment, int iEventDisplayMs)
{
    if (!m)
        return 0;
    m->enabled = bEnabled;
    m->showDate = bShowDate;
    m->showEvent = bShowEvent;
    m->showLabel = bShowLabel;
    m->showComment = bShowComment;
    m->eventDisplayMs = iEventDisplayMs;
    return 1;
}

int dngMST_setEvent(struct mst *m, int bEventIsShowing, long long bEventShownAt,
                    const char *szEvent, const char *szLabel, const char *szComment)
{
    if (!m)
        return 0;
    m->eventShowing = bEventIsShowing;
    m->eventShownAt = bEventShownAt;
    KEEP(m->event, szEvent);
    KEEP(m->label, szLabel);
    KEEP(m->comment, szComment);
    return 1;
}

int dngMST_setAll(struct mst *m, int bEnabled, int bShowDate, int bShowEvent, int bShowLabel,
                  int bShowComment, int iEventDisplayMs, int bEventIsShowing,
                  long long iEventDisplayedAt, const char *szEvent, const char *szLabel,
                  const char *szComment)
{
    dngMST_setSettings(m, bEnabled, bShowDate, bShowEvent, bShowLabel, bShowComment, iEventDisplayMs);
    return dngMST_setEvent(m, bEventIsShowing, iEventDisplayedAt, szEvent, szLabel, szComment);
}

/* ---- DVR info (the caller's string buffers hold 512 characters) ---- */

int dngMST_getDVRIsValid(struct mst *m) { return m ? m->dvrValid : 0; }
int dngMST_setDVRIsValid(struct mst *m, int bIsValid) { if (!m) return 0; m->dvrValid = bIsValid; return 1; }

int dngMST_getDVRConfig(struct mst *m, int *dwCaptureNumber, char *sbCaptureConfig,
                        int *dwEncoderNumber, char *sbEncoderConfig, int *dwDisplayMode,
                        char *sbDisplayList)
{
    if (!m)
        return 0;
    *dwCaptureNumber = m->captureNumber;
    *dwEncoderNumber = m->encoderNumber;
    *dwDisplayMode = m->displayMode;
    copy(sbCaptureConfig, m->captureConfig, STR);
    copy(sbEncoderConfig, m->encoderList, STR);
    copy(sbDisplayList, m->displayList, STR);
    return 1;
}

int dngMST_setDVRConfig(struct mst *m, int dwCaptureNumber, const char *szCaptureConfig,
                        int dwEncoderNumber, const char *szEncoderConfig, int bSetMode,
                        int dwDisplayMode, const char *szDisplayList)
{
    if (!m)
        return 0;
    m->captureNumber = dwCaptureNumber;
    KEEP(m->captureConfig, szCaptureConfig);
    m->encoderNumber = dwEncoderNumber;
    KEEP(m->encoderList, szEncoderConfig);
    if (bSetMode) {
        m->displayMode = dwDisplayMode;
        KEEP(m->displayList, szDisplayList);
    }
    return 1;
}

/* Returns the length copied. */
int dngMST_getDVREncoderConfig(struct mst *m, char *sbEncoderConfig, int dwMaxLength)
{
    if (!m || !sbEncoderConfig || dwMaxLength <= 0)
        return 0;
    copy(sbEncoderConfig, m->encoderConfig, dwMaxLength);
    return (int)strlen(sbEncoderConfig);
}

int dngMST_setDVREncoderConfig(struct mst *m, const char *szEncoderConfig)
{
    if (!m)
        return 0;
    KEEP(m->encoderConfig, szEncoderConfig);
    return 1;
}

int dngMST_getDVRSettings(struct mst *m, int *dwRecFileDuration, int *bRecAddDate, int *bRecAddTime,
                          int *bRecAddFileno, char *sbRecPath, char *sbRecTemplate,
                          char *sbRecFirstFile, char *sbClipPath, char *sbClipTemplate,
                          char *sbClipFirstFile, char *sbStillPath, char *sbStillTemplate,
                          char *sbStillFirstFile)
{
    if (!m)
        return 0;
    *dwRecFileDuration = m->recFileDuration;
    *bRecAddDate = m->recAddDate;
    *bRecAddTime = m->recAddTime;
    *bRecAddFileno = m->recAddFileno;
    copy(sbRecPath, m->recPath, STR);
    copy(sbRecTemplate, m->recTemplate, STR);
    copy(sbRecFirstFile, m->recFirst, STR);
    copy(sbClipPath, m->clipPath, STR);
    copy(sbClipTemplate, m->clipTemplate, STR);
    copy(sbClipFirstFile, m->clipFirst, STR);
    copy(sbStillPath, m->stillPath, STR);
    copy(sbStillTemplate, m->stillTemplate, STR);
    copy(sbStillFirstFile, m->stillFirst, STR);
    return 1;
}

int dngMST_setDVRSettings(struct mst *m, int dwRecFileDuration, int bRecAddDate, int bRecAddTime,
                          int bRecAddFileno, const char *sbRecPath, const char *sbRecTemplate,
                          const char *sbRecFirstFile, const char *sbClipPath,
                          const char *sbClipTemplate, const char *sbClipFirstFile,
                          const char *sbStillPath, const char *sbStillTemplate,
                          const char *sbStillFirstFile)
{
    if (!m)
        return 0;
    m->recFileDuration = dwRecFileDuration;
    m->recAddDate = bRecAddDate;
    m->recAddTime = bRecAddTime;
    m->recAddFileno = bRecAddFileno;
    KEEP(m->recPath, sbRecPath);
    KEEP(m->recTemplate, sbRecTemplate);
    KEEP(m->recFirst, sbRecFirstFile);
    KEEP(m->clipPath, sbClipPath);
    KEEP(m->clipTemplate, sbClipTemplate);
    KEEP(m->clipFirst, sbClipFirstFile);
    KEEP(m->stillPath, sbStillPath);
    KEEP(m->stillTemplate, sbStillTemplate);
    KEEP(m->stillFirst, sbStillFirstFile);
    return 1;
}

int dngMST_getDVRState(struct mst *m, int *bRecState, int *iRecFileNo, int *dwRecTimecode,
                       char *sbRecFilename, double *dRecFileTimecode, int *bClipState,
                       int *iClipFileNo, char *sbClipFilename, double *dClipFileTimecode,
                       int *iStillFileNo, char *sbStillFile)
{
    if (!m)
        return 0;
    *bRecState = m->recState;
    *iRecFileNo = m->recFileNo;
    *dwRecTimecode = m->recTimecode;
    copy(sbRecFilename, m->recFilename, STR);
    *dRecFileTimecode = m->recFileTimecode;
    *bClipState = m->clipState;
    *iClipFileNo = m->clipFileNo;
    copy(sbClipFilename, m->clipFilename, STR);
    *dClipFileTimecode = m->clipFileTimecode;
    *iStillFileNo = m->stillFileNo;
    copy(sbStillFile, m->stillFilename, STR);
    return 1;
}

int dngMST_setDVRState(struct mst *m, int bRecState, int iRecFileNo, int dwRecTimecode,
                       const char *sbRecFilename, double dRecFileTimecode, int bClipState,
                       int iClipFileNo, const char *sbClipFilename, double dClipFileTimecode,
                       int iStillFileNo, const char *sbStillFile)
{
    if (!m)
        return 0;
    m->recState = bRecState;
    m->recFileNo = iRecFileNo;
    m->recTimecode = dwRecTimecode;
    KEEP(m->recFilename, sbRecFilename);
    m->recFileTimecode = dRecFileTimecode;
    m->clipState = bClipState;
    m->clipFileNo = iClipFileNo;
    KEEP(m->clipFilename, sbClipFilename);
    m->clipFileTimecode = dClipFileTimecode;
    m->stillFileNo = iStillFileNo;
    KEEP(m->stillFilename, sbStillFile);
    return 1;
}

int dngMST_getDVRCmdReturn(struct mst *m, int *iCommandId, int *iCommandStatus, char *sbReturnMessage)
{
    if (!m)
        return 0;
    *iCommandId = m->cmdId;
    *iCommandStatus = m->cmdStatus;
    copy(sbReturnMessage, m->cmdMessage, STR);
    return 1;
}

int dngMST_setDVRCmdReturn(struct mst *m, int iCommandId, int iCommandStatus, const char *sbReturnMessage)
{
    if (!m)
        return 0;
    m->cmdId = iCommandId;
    m->cmdStatus = iCommandStatus;
    KEEP(m->cmdMessage, sbReturnMessage);
    return 1;
}

/* Inspection event: zero or NULL arguments leave the stored value unchanged.
 * bSignalDVR posts DNG_CB_DVR_SETEVENT (lParam 1 = set, 0 = cleared) to the master DVR window. */
int dngMST_setDVRInspectionEvent(struct mst *m, int iDuration, long long lTimeShown, int iDisplayMs,
                                 int bShowEvent, const char *sbEventName, int bShowEventComment,
                                 const char *sbEventComment, int bSignalDVR)
{
    if (!m)
        return 0;
    if (iDuration) m->insRemaining = iDuration;
    if (lTimeShown) m->insShown = lTimeShown;
    if (iDisplayMs) m->insDisplayMs = iDisplayMs;
    if (bShowEvent) m->insShowEvent = bShowEvent;
    if (sbEventName) KEEP(m->insName, sbEventName);
    if (bShowEventComment) m->insShowComment = bShowEventComment;
    if (sbEventComment) KEEP(m->insComment, sbEventComment);
    if (bSignalDVR)
        send_wnd(&m->dvrWnd[1], DNG_CB_DVR_SETEVENT, 1);
    return 1;
}

int dngMST_clrDVRInspectionEvent(struct mst *m, int bSignalDVR)
{
    if (!m)
        return 0;
    m->insRemaining = 0;
    m->insShowEvent = 0;
    m->insShowComment = 0;
    if (bSignalDVR)
        send_wnd(&m->dvrWnd[1], DNG_CB_DVR_SETEVENT, 0);
    return 1;
}

int dngMST_getDVRInspectionEvent(struct mst *m, int *iTimeRemainingMs, long long *lTimeShown,
                                 int *iDisplayMs, int *bShowEvent, char *sbEventName,
                                 int *bShowComment, char *sbEventComment)
{
    if (!m)
        return 0;
    *iTimeRemainingMs = m->insRemaining;
    *lTimeShown = m->insShown;
    *iDisplayMs = m->insDisplayMs;
    *bShowEvent = m->insShowEvent;
    copy(sbEventName, m->insName, STR);
    *bShowComment = m->insShowComment;
    copy(sbEventComment, m->insComment, STR);
    return 1;
}

/* No live image in the stand-in. */
int dngDVR_getLiveImage(const char *szSource, void *pBuffer, int bufferMaxSz, const char *szImageFormat)
{
    (void)szSource; (void)pBuffer; (void)bufferMaxSz; (void)szImageFormat;
    return 0;
}

/* ---- TPS providers and parameters ----
 * Ids are 1-based; an id of 0 means "look up by name". Every change to a parameter
 * raises its provider's issue number and gives the parameter that number. */

static struct provider *find_prov(struct mst *m, int id, const char *name)
{
    int i;

    if (!m)
        return NULL;
    if (id > 0 && id <= NPROV)
        return m->prov[id - 1].used ? &m->prov[id - 1] : NULL;
    for (i = 0; name && *name && i < NPROV; i++)
        if (m->prov[i].used && strcmp(m->prov[i].name, name) == 0)
            return &m->prov[i];
    return NULL;
}

static struct param *find_param(struct provider *pv, int id, const char *name)
{
    int i;

    if (!pv)
        return NULL;
    if (id > 0 && id <= NPARAM)
        return pv->p[id - 1].used ? &pv->p[id - 1] : NULL;
    for (i = 0; name && *name && i < NPARAM; i++)
        if (pv->p[i].used && strcmp(pv->p[i].name, name) == 0)
            return &pv->p[i];
    return NULL;
}

static void touch(struct provider *pv, struct param *p)
{
    pv->issue++;
    if (p)
        p->issue = pv->issue;
}

/* Adds (or updates) a parameter; returns its id, 0 on failure. */
static int add_param(struct provider *pv, const char *name, const char *value)
{
    struct param *p = find_param(pv, 0, name);
    int i;

    if (!pv || !name || !*name)
        return 0;
    for (i = 0; !p && i < NPARAM; i++)
        if (!pv->p[i].used) {
            p = &pv->p[i];
            p->used = 1;
            KEEP(p->name, name);
        }
    if (!p)
        return 0;
    KEEP(p->value, value);
    touch(pv, p);
    return (int)(p - pv->p) + 1;
}

/* Adds up to max-1 characters: entries separated by '\n'. */
static void append(char *buf, int max, int *len, const char *s)
{
    if (*len > 0 && *len < max - 1)
        buf[(*len)++] = '\n';
    while (*s && *len < max - 1)
        buf[(*len)++] = *s++;
    buf[*len] = 0;
}

int dngMST_TPS_registerProvider(struct mst *m, const char *ProviderName, int nParams,
                                const char *pParamList)
{
    struct provider *pv = find_prov(m, 0, ProviderName);
    char name[NAMELEN];
    const char *s, *e;
    int i;

    (void)nParams;
    if (!m || !ProviderName || !*ProviderName)
        return 0;
    for (i = 0; !pv && i < NPROV; i++)
        if (!m->prov[i].used) {
            pv = &m->prov[i];
            memset(pv, 0, sizeof *pv);
            pv->used = 1;
            KEEP(pv->name, ProviderName);
        }
    if (!pv)
        return 0;
    /* pParamList: '\n' separated parameter names */
    for (s = pParamList; s && *s; s = *e ? e + 1 : e) {
        e = strchr(s, '\n');
        if (!e)
            e = s + strlen(s);
        snprintf(name, sizeof name, "%.*s", (int)(e - s), s);
        if (*name)
            add_param(pv, name, "");
    }
    return (int)(pv - m->prov) + 1;
}

int dngMST_TPS_unRegisterProvider(struct mst *m, int providerId, const char *ProviderName)
{
    struct provider *pv = find_prov(m, providerId, ProviderName);

    if (!pv)
        return 0;
    memset(pv, 0, sizeof *pv);
    return 1;
}

int dngMST_TPS_listProviders(struct mst *m, int maxListSize, char *pProviderList)
{
    int i, n = 0, len = 0;

    if (!m || !pProviderList || maxListSize <= 0)
        return 0;
    pProviderList[0] = 0;
    for (i = 0; i < NPROV; i++)
        if (m->prov[i].used) {
            append(pProviderList, maxListSize, &len, m->prov[i].name);
            n++;
        }
    return n;
}

int dngMST_TPS_getProviderIssueNumber(struct mst *m, int providerId, const char *ProviderName)
{
    struct provider *pv = find_prov(m, providerId, ProviderName);

    return pv ? pv->issue : 0;
}

int dngMST_TPS_setProviderIssueNumber(struct mst *m, int providerId, const char *ProviderName,
                                      int issueNumber, int bResetAllParams)
{
    struct provider *pv = find_prov(m, providerId, ProviderName);
    int i;

    if (!pv)
        return 0;
    pv->issue = issueNumber;
    for (i = 0; bResetAllParams && i < NPARAM; i++)
        if (pv->p[i].used)
            pv->p[i].issue = issueNumber;
    return 1;
}

int dngMST_TPS_registerParam(struct mst *m, int providerId, const char *ProviderName,
                             const char *pParam, const char *pValue)
{
    return add_param(find_prov(m, providerId, ProviderName), pParam, pValue);
}

int dngMST_TPS_unRegisterParam(struct mst *m, int providerId, const char *ProviderName,
                               int paramId, const char *pParamName)
{
    struct provider *pv = find_prov(m, providerId, ProviderName);
    struct param *p = find_param(pv, paramId, pParamName);

    if (!p)
        return 0;
    memset(p, 0, sizeof *p);
    touch(pv, NULL);
    return 1;
}

int dngMST_TPS_updateParam(struct mst *m, int providerId, const char *ProviderName, int paramId,
                           const char *pParamName, const char *pParamValue)
{
    struct provider *pv = find_prov(m, providerId, ProviderName);
    struct param *p;

    /* a value set by name is kept even when nobody registered its provider or parameter */
    if (!pv && providerId <= 0 && dngMST_TPS_registerProvider(m, ProviderName, 0, ""))
        pv = find_prov(m, 0, ProviderName);
    p = find_param(pv, paramId, pParamName);
    if (!p && paramId <= 0 && add_param(pv, pParamName, ""))
        p = find_param(pv, 0, pParamName);
    if (!p)
        return 0;
    KEEP(p->value, pParamValue);
    touch(pv, p);
    return 1;
}

int dngMST_TPS_getParamValue(struct mst *m, int providerId, const char *ProviderName, int paramId,
                             const char *pParamName, int maxSize, char *pValue)
{
    struct param *p = find_param(find_prov(m, providerId, ProviderName), paramId, pParamName);

    if (!p)
        return 0;
    copy(pValue, p->value, maxSize);
    return 1;
}

int dngMST_TPS_getParamIssueNumber(struct mst *m, int providerId, const char *ProviderName,
                                   int paramId, const char *paramName)
{
    struct param *p = find_param(find_prov(m, providerId, ProviderName), paramId, paramName);

    return p ? p->issue : 0;
}

int dngMST_TPS_setParamIssueNumber(struct mst *m, int providerId, const char *ProviderName,
                                   int paramId, const char *paramName, int issueNumber)
{
    struct param *p = find_param(find_prov(m, providerId, ProviderName), paramId, paramName);

    if (!p)
        return 0;
    p->issue = issueNumber;
    return 1;
}

/* Names of the parameters (in id order) whose issue number is above lastIssue. */
static int list_params(struct mst *m, int providerId, const char *ProviderName, int lastIssue,
                       int max, char *list)
{
    struct provider *pv = find_prov(m, providerId, ProviderName);
    int i, n = 0, len = 0;

    if (!list || max <= 0)
        return 0;
    list[0] = 0;
    for (i = 0; pv && i < NPARAM; i++)
        if (pv->p[i].used && pv->p[i].issue > lastIssue) {
            append(list, max, &len, pv->p[i].name);
            n++;
        }
    return n;
}

int dngMST_TPS_listParams(struct mst *m, int providerId, const char *ProviderName,
                          int maxParamListSize, char *pParamList)
{
    return list_params(m, providerId, ProviderName, -2147483647 - 1, maxParamListSize, pParamList);
}

int dngMST_TPS_listUpdatedParams(struct mst *m, int providerId, const char *ProviderName,
                                 int lastIssueNumber, int maxParamListSize, char *pParamList)
{
    return list_params(m, providerId, ProviderName, lastIssueNumber, maxParamListSize, pParamList);
}

/* One character per updated parameter, whose code is the parameter id (1..64). */
int dngMST_TPS_listUpdatedParamsById(struct mst *m, int providerId, const char *ProviderName,
                                     int lastIssueNumber, int maxParamListSize, char *ParamIdList)
{
    struct provider *pv = find_prov(m, providerId, ProviderName);
    int i, n = 0;

    if (!ParamIdList || maxParamListSize <= 0)
        return 0;
    for (i = 0; pv && i < NPARAM && n < maxParamListSize - 1; i++)
        if (pv->p[i].used && pv->p[i].issue > lastIssueNumber)
            ParamIdList[n++] = (char)(i + 1);
    ParamIdList[n] = 0;
    return n;
}
