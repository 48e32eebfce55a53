/* Stand-in for mnetsdk64.dll (UDP messaging SDK), as called by src/PelnoVoMNET.cs.
 * A queued UDP listener that posts a window message per datagram, a one-shot
 * UDP command/reply, and the time/version helpers. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <poll.h>
#include <pthread.h>
#include <netdb.h>
#include <netinet/in.h>
#include <sys/socket.h>
#include "postmsg.h"

#define MAX_LISTENERS 16
#define QSIZE 64
#define MAXDGRAM 65536

struct sdk { int unused; };

struct entry {
    char *text;
    struct sockaddr_storage from;
    socklen_t fromlen;
};

struct listener {
    int used;
    void *sdk;
    int fd;
    volatile int stop;
    pthread_t thread;
    unsigned long hwnd;
    int msg;
    pthread_mutex_t mu;
    struct entry q[QSIZE];
    int head, count;
    char *current;  /* text handed out by the last getdata */
};

static struct listener listeners[MAX_LISTENERS];
static pthread_mutex_t table_mu = PTHREAD_MUTEX_INITIALIZER;
static int next_dev = 1000;

static struct listener *get_listener(int h)
{
    if (h < 1 || h > MAX_LISTENERS || !listeners[h - 1].used)
        return NULL;
    return &listeners[h - 1];
}

/* Receives datagrams, queues each with its sender, posts msg (wParam = handle, lParam = queue index). */
static void *listen_thread(void *arg)
{
    struct listener *l = arg;
    int h = (int)(l - listeners) + 1;
    char *buf = malloc(MAXDGRAM + 1);

    while (!l->stop) {
        struct pollfd p = { l->fd, POLLIN, 0 };
        struct sockaddr_storage from;
        socklen_t fromlen = sizeof from;
        ssize_t n;
        int slot;

        if (poll(&p, 1, 200) <= 0)
            continue;
        n = recvfrom(l->fd, buf, MAXDGRAM, 0, (struct sockaddr *)&from, &fromlen);
        if (n <= 0)
            continue;   /* empty datagram (or error): nothing to queue */
        buf[n] = 0;

        pthread_mutex_lock(&l->mu);
        if (l->count == QSIZE) {   /* queue full: drop */
            pthread_mutex_unlock(&l->mu);
            continue;
        }
        slot = (l->head + l->count) % QSIZE;
        free(l->q[slot].text);
        l->q[slot].text = strdup(buf);
        l->q[slot].from = from;
        l->q[slot].fromlen = fromlen;
        l->count++;
        pthread_mutex_unlock(&l->mu);

        post_window_message(l->hwnd, (unsigned int)l->msg, h, slot);
    }
    free(buf);
    return NULL;
}

static void close_listener(struct listener *l)
{
    int i;

    l->stop = 1;
    pthread_join(l->thread, NULL);
    close(l->fd);
    for (i = 0; i < QSIZE; i++) {
        free(l->q[i].text);
        l->q[i].text = NULL;
    }
    free(l->current);
    l->current = NULL;
    pthread_mutex_destroy(&l->mu);
    pthread_mutex_lock(&table_mu);
    l->used = 0;
    pthread_mutex_unlock(&table_mu);
}

void *mnapi_init(void)
{
    return calloc(1, sizeof(struct sdk));
}

int mnapi_shutdown(void *pSdk, int bWait)
{
    int i;

    (void)bWait;
    for (i = 0; i < MAX_LISTENERS; i++)
        if (listeners[i].used && listeners[i].sdk == pSdk)
            close_listener(&listeners[i]);
    free(pSdk);
    return 1;
}

int mnapi_open_udpQlistener(void *pSdk, int port, void *hWnd, int msgId)
{
    struct sockaddr_in addr;
    struct listener *l = NULL;
    int i, fd;

    fd = socket(AF_INET, SOCK_DGRAM, 0);
    if (fd < 0)
        return 0;
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_addr.s_addr = htonl(INADDR_ANY);
    addr.sin_port = htons((unsigned short)port);
    if (bind(fd, (struct sockaddr *)&addr, sizeof addr) < 0) {
        close(fd);
        return 0;
    }

    pthread_mutex_lock(&table_mu);
    for (i = 0; i < MAX_LISTENERS; i++)
        if (!listeners[i].used) {
            l = &listeners[i];
            memset(l, 0, sizeof *l);
            l->used = 1;
            break;
        }
    pthread_mutex_unlock(&table_mu);
    if (!l) {
        close(fd);
        return 0;
    }

    l->sdk = pSdk;
    l->fd = fd;
    l->hwnd = (unsigned long)hWnd;
    l->msg = msgId;
    pthread_mutex_init(&l->mu, NULL);
    if (pthread_create(&l->thread, NULL, listen_thread, l) != 0) {
        close(fd);
        l->used = 0;
        return 0;
    }
    return i + 1;
}

/* Oldest queued text, valid until the next call; NULL when the queue is empty. */
char *mnapi_udpQlisten_getdata(void *pSdk, int hTcp, int *pQindex)
{
    struct listener *l = get_listener(hTcp);
    char *text = NULL;

    (void)pSdk;
    if (!l)
        return NULL;
    pthread_mutex_lock(&l->mu);
    free(l->current);
    l->current = NULL;
    if (l->count > 0) {
        text = l->current = l->q[l->head].text;
        l->q[l->head].text = NULL;
        if (pQindex)
            *pQindex = l->head;
        l->head = (l->head + 1) % QSIZE;
        l->count--;
    }
    pthread_mutex_unlock(&l->mu);
    return text;
}

int mnapi_udpQlisten_reply(void *pSdk, int hTcp, int qIndex, const char *szMsg)
{
    struct listener *l = get_listener(hTcp);
    ssize_t n = -1;

    (void)pSdk;
    if (!l || qIndex < 0 || qIndex >= QSIZE || !szMsg)
        return 0;
    pthread_mutex_lock(&l->mu);
    if (l->q[qIndex].fromlen > 0)
        n = sendto(l->fd, szMsg, strlen(szMsg), 0,
                   (struct sockaddr *)&l->q[qIndex].from, l->q[qIndex].fromlen);
    pthread_mutex_unlock(&l->mu);
    return n >= 0 ? 1 : 0;
}

int mnapi_udp_close(void *pSdk, int hSdk)
{
    struct listener *l = get_listener(hSdk);

    (void)pSdk;
    if (!l)
        return 0;
    close_listener(l);
    return 1;
}

int mnapi_udp_openEx(void *pSdk, const char *HostName, int PortNo)
{
    int h;

    (void)pSdk; (void)HostName; (void)PortNo;
    pthread_mutex_lock(&table_mu);
    h = ++next_dev;
    pthread_mutex_unlock(&table_mu);
    return h;
}

/* Sends szCmd to HostName:PortNo and waits up to wTimeOut seconds for one reply,
 * copied into szRval (4096 bytes). Returns the reply length, 0 on timeout, -1 on error. */
int mnapi_send_udpcmdEx(void *pSdk, const char *HostName, int PortNo, const char *szCmd,
                        int wTimeOut, char *szRval)
{
    struct addrinfo hints, *ai = NULL;
    struct pollfd p;
    char port[16];
    int fd, rc = -1;
    ssize_t n;

    (void)pSdk;
    if (!HostName || !szCmd || !szRval)
        return -1;
    szRval[0] = 0;
    memset(&hints, 0, sizeof hints);
    hints.ai_family = AF_INET;
    hints.ai_socktype = SOCK_DGRAM;
    snprintf(port, sizeof port, "%d", PortNo);
    if (getaddrinfo(HostName, port, &hints, &ai) != 0)
        return -1;
    fd = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
    if (fd >= 0 && sendto(fd, szCmd, strlen(szCmd), 0, ai->ai_addr, ai->ai_addrlen) >= 0) {
        p.fd = fd;
        p.events = POLLIN;
        rc = 0;
        if (poll(&p, 1, (wTimeOut > 0 ? wTimeOut : 1) * 1000) > 0) {
            n = recv(fd, szRval, 4095, 0);
            if (n >= 0) {
                szRval[n] = 0;
                rc = (int)n;
            }
        }
    }
    if (fd >= 0)
        close(fd);
    freeaddrinfo(ai);
    return rc;
}

int mnapi_gettime(void)
{
    return (int)time(NULL);
}

const char *mnapi_version(void)
{
    return "mnetsdk64 stand-in 1.0";
}
