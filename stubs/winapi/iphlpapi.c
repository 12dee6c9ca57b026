/* Replaces: iphlpapi.dll's GetTcpTable, read from /proc/net/tcp and /proc/net/tcp6. The table
   has the MIB_TCPTABLE layout: a DWORD count, then rows of state (MIB_TCP_STATE numbering),
   local address, local port, remote address, remote port; addresses as in_addr, ports in network
   byte order in the low 16 bits. The table is IPv4: from tcp6 come the sockets bound to :: (they
   take the IPv4 port too) and IPv4-mapped addresses; other IPv6 sockets have no row. */
#include <arpa/inet.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "winapi.h"

typedef struct { uint32_t state, laddr, lport, raddr, rport; } TCPROW;

/* Linux TCP states 1..12 as MIB_TCP_STATE: ESTABLISHED 5, SYN_SENT 3, SYN_RECV 4, FIN_WAIT1 6,
   FIN_WAIT2 7, TIME_WAIT 11, CLOSE 1, CLOSE_WAIT 8, LAST_ACK 10, LISTEN 2, CLOSING 9, NEW_SYN_RECV 4. */
static const uint32_t states[] = { 0, 5, 3, 4, 6, 7, 11, 1, 8, 10, 2, 9, 4 };

/* The IPv4 address of a hex address from /proc (8 digits, or 32 for tcp6); 0 when it has none. */
static int to_v4(const char *hex, uint32_t *addr)
{
    uint32_t word[4];
    char part[9] = { 0 };
    int i;
    if (strlen(hex) == 8) { *addr = strtoul(hex, NULL, 16); return 1; }
    if (strlen(hex) != 32) return 0;
    for (i = 0; i < 4; i++) { memcpy(part, hex + i * 8, 8); word[i] = strtoul(part, NULL, 16); }
    if (word[0] || word[1]) return 0;
    if (!word[2] && !word[3]) { *addr = 0; return 1; }
    if (ntohl(word[2]) != 0xFFFF) return 0;
    *addr = word[3];
    return 1;
}

static void read_rows(const char *path, TCPROW **rows, size_t *n, size_t *cap)
{
    FILE *f = fopen(path, "r");
    char line[512], la[33], ra[33];
    unsigned int lp, rp, st;
    TCPROW r;
    if (!f) return;
    while (fgets(line, sizeof line, f)) {
        if (sscanf(line, " %*d: %32[0-9A-Fa-f]:%x %32[0-9A-Fa-f]:%x %x", la, &lp, ra, &rp, &st) != 5) continue;
        if (!to_v4(la, &r.laddr) || !to_v4(ra, &r.raddr)) continue;
        r.state = st < sizeof states / sizeof *states ? states[st] : 0;
        r.lport = htons(lp);
        r.rport = htons(rp);
        if (*n == *cap) *rows = realloc(*rows, (*cap = *cap * 2 + 16) * sizeof r);
        (*rows)[(*n)++] = r;
    }
    fclose(f);
}

static int cmp_row(const void *x, const void *y)
{
    const TCPROW *a = x, *b = y;
    uint32_t k[8] = { ntohl(a->laddr), ntohl(b->laddr), ntohs(a->lport), ntohs(b->lport),
                      ntohl(a->raddr), ntohl(b->raddr), ntohs(a->rport), ntohs(b->rport) };
    int i;
    for (i = 0; i < 8; i += 2) if (k[i] != k[i + 1]) return k[i] < k[i + 1] ? -1 : 1;
    return 0;
}

/* 0 with the table filled; ERROR_INSUFFICIENT_BUFFER with *pdwSize set to the size needed when
   the buffer is missing or too small; bOrder sorts by local then remote address and port. */
int GetTcpTable(void *pTcpTable, uint32_t *pdwSize, int bOrder)
{
    TCPROW *rows = NULL;
    size_t n = 0, cap = 0, need;
    if (!pdwSize) return ERROR_INVALID_PARAMETER;
    read_rows("/proc/net/tcp", &rows, &n, &cap);
    read_rows("/proc/net/tcp6", &rows, &n, &cap);
    need = 4 + n * sizeof(TCPROW);
    if (!pTcpTable || *pdwSize < need) {
        *pdwSize = need;
        free(rows);
        return ERROR_INSUFFICIENT_BUFFER;
    }
    if (bOrder && n) qsort(rows, n, sizeof *rows, cmp_row);
    *(uint32_t *)pTcpTable = n;
    if (n) memcpy((char *)pTcpTable + 4, rows, n * sizeof *rows);
    free(rows);
    return 0;
}
